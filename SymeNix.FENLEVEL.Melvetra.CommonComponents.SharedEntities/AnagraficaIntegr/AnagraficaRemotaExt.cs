/*
 * Extends AnagraficaRemota with contact, address, code, consent and status fields like those in
 * AnagraficaRemotaDettaglio. It also adds a nested MMG, an Esenzione list and an AltroCampo list.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AnagraficaRemotaExt : AnagraficaRemota
    {
        /// <summary>
        /// Unlike AnagraficaRemotaDettaglio, this class declares no Localita, LocalitaD,
        /// CodSanitario or EstCodAna. Instead it inherits Identificativo, TesseraSanitaria,
        /// LuogoResidenza and LuogoDomicilio from the base.
        /// </summary>
        public string CodComuneNascita { get; set; }
        public short? StatoNascita { get; set; }
        
        public string CodComune { get; set; }
        public string Indirizzo { get; set; }
        public string CapRes { get; set; }

        public string Tel { get; set; }
        public string TelPers { get; set; }
        public string TelLav { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string CodiceSTP { get; set; }
        public string CodiceENI { get; set; }
        public string TesseraTEAM { get; set; }
        public string SiglaNazioneTEAM { get; set; }

        public string CodUSL { get; set; }
        public string CodUSLD { get; set; }


        public string CodCart { get; set; }
        public string CodComuneD { get; set; }
        public string IndirizzoD { get; set; }
        public string CapDom { get; set; }
        public short? StatoCart { get; set; }
        public DateTime? DataStatoCart { get; set; }
        public short? ANStatoCivile { get; set; }
        public short? ANProfessione { get; set; }
        public short? ANScolarita { get; set; }
        public short? StatoAss { get; set; }
        public short? ANRazza { get; set; }
        public short? AssDom { get; set; }
        public short? Consenso { get; set; }
        public short? GesMultiCentro { get; set; }
        public int? IdLoginInputGesMultiCentro { get; set; }
        public DateTime? DataInputGesMultiCentro { get; set; }
        public DateTime? DataConsenso { get; set; }
        public int? IdLoginConsenso { get; set; }


        /// <summary>
        /// MMG and both lists start null; nothing in this class creates them.
        /// </summary>
        public MMG MMG { get; set; }
        public List<Esenzione> ListaEsenzioni { get; set; }
        public List<AltroCampo> ListaAltriCampi { get; set; }

    }
}
