/*
 * Holds a locally stored person record as plain nullable or reference properties. It also carries
 * a list of AltroCampo entries, each giving a column name, a type name, a value, an optional size
 * and an encryption flag. AnagraficaLocale can be duplicated through ICloneable, while AltroCampo
 * is a plain carrier with no behaviour.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AnagraficaLocale : ICloneable
    {
        /// <summary>
        /// Implementazione di <see cref="ICloneable.Clone()"/>. <para/>
        /// Clona l'oggetto
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. Strings and nullable values end up equal in
            // both objects, but ListaAltriCampi refers to the same List and the same AltroCampo
            // objects. Adding an entry through the clone therefore also changes the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// No property is initialised, so a new instance starts with every member null,
        /// ListaAltriCampi included; check the list for null before iterating it.
        /// </summary>
        public int? IdAna { get; set; }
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
        public int? IdCentro { get; set; }
        public int? IdMMG { get; set; }
        public string CodCart { get; set; }
        public string CodComuneD { get; set; }
        public string IndirizzoD { get; set; }
        public string LocalitaD { get; set; }
        public short? StatoCart { get; set; }
        public DateTime? DataStatoCart { get; set; }
        public short? ANStatoCivile { get; set; }
        public short? ANProfessione { get; set; }
        public short? ANScolarita { get; set; }
        public string Esenzioni { get; set; }
        public string Omonimo { get; set; }
        public short? StatoAss { get; set; }
        public short? ANRazza { get; set; }
        public short? AssDom { get; set; }
        public short? GesMultiCentro { get; set; }
        public int? IdLoginInputGesMultiCentro { get; set; }
        public DateTime? DataInputGesMultiCentro { get; set; }
        public short? Consenso { get; set; }
        public DateTime? DataConsenso { get; set; }
        public int? IdLoginInput { get; set; }
        public int? IdLoginConsenso { get; set; }
        public DateTime? DataInput { get; set; }
        public short? GesIntegrata { get; set; }
        public int? IdLoginInputGesIntegrata { get; set; }
        public DateTime? DataInputGesIntegrata { get; set; }
        public List<AltroCampo> ListaAltriCampi { get; set; }
    }
    /// <summary>
    /// AltroCampo lets a record carry fields beyond the fixed properties, each described by its own
    /// column name and type string.
    /// </summary>
    public class AltroCampo
    {
        public AltroCampo()
        {
            Grandezza = null;
        }
        public string TipoCampoDb { get; set; }
        public string NomeCampoDb { get; set; }
        /// <summary>
        /// Valore is typed object, so value types such as int or DateTime are boxed and must be
        /// cast back by whoever reads them.
        /// </summary>
        public object Valore { get; set; }
        public int? Grandezza { get; set; }
        public bool Criptato { get; set; }//indica se il campo sarà trascritto nel DB in chiaro o meno.
    }
}
