/*
 * Detailed person record, with MMG and Esenzione as supporting types. Compared with
 * AnagraficaLocale, it adds CapRes and CapDom and replaces IdMMG with a nested MMG object. It also
 * replaces the Esenzioni string with a list of Esenzione. It lacks IdAna, IdCentro, Omonimo and
 * the input audit fields such as IdLoginInput, DataInput and GesIntegrata. Those members cannot be
 * matched by name alone when copying between the two types.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AnagraficaRemotaDettaglio
    {
        public string EstCodAna { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public DateTime? DDN { get; set; }

        public string Sesso { get; set; }
        public string CodComuneNascita { get; set; }
        public string LuogoNascita { get; set; }
        public short? StatoNascita { get; set; }

        public string CodComune { get; set; }
        public string Indirizzo { get; set; }
        public string Localita { get; set; }
        public string CapRes { get; set; }

        public string Tel { get; set; }
        public string TelPers { get; set; }
        public string TelLav { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string CodFiscale { get; set; }
        public string CodiceSTP { get; set; }
        public string CodiceENI { get; set; }
        public string TesseraTEAM { get; set; }
        public string SiglaNazioneTEAM { get; set; }
        public string CodSanitario { get; set; }

        public string CodUSL { get; set; }
        public string CodUSLD { get; set; }

        public string CodCart { get; set; }
        public string CodComuneD { get; set; }
        public string IndirizzoD { get; set; }
        public string LocalitaD { get; set; }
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
        /// MMG is null unless assigned, so test it before reading IdMMG or any other member.
        /// </summary>
        public MMG MMG { get; set; }
        /// <summary>
        /// The class creates neither list, so both stay null until assigned.
        /// </summary>
        public List<Esenzione> ListaEsenzioni { get; set; }
        public List<AltroCampo> ListaAltriCampi { get; set; }

    }
        
        
    #region Classi di supporto

    /// <summary>
    /// MMG keeps a single Nominativo string alongside separate Cognome and Nome. It also holds a
    /// nullable numeric IdMMG next to the string codes CodiceMed and EstCodMMG. Nothing in this
    /// type keeps these values consistent with each other.
    /// </summary>
    public class MMG
    {
        public string Nominativo { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string CodFiscale { get; set; }
        public string CodiceMed { get; set; }
        public string EstCodMMG { get; set; }
        public string Telefono { get; set; }
        public string Localita { get; set; }
        public string Indirizzo { get; set; }
        public string Email { get; set; }

        public int? IdMMG { get; set; }
        public List<AltroCampo> ListaAltriCampi { get; set; }
    }

    public class Esenzione
    {
        public string CodiceEsenzione { get; set; }
        public string CodiceICD9CM { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// DataFine and DataInizio are both nullable, so an Esenzione may lack either date;
        /// IdEsenzione is optional too.
        /// </summary>
        public DateTime? DataFine { get; set; }
        public DateTime? DataInizio { get; set; }
        public int? IdEsenzione { get; set; }
    }



    #endregion
}
