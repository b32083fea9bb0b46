namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    using Newtonsoft.Json;

    /// <summary>
    /// E' il modello rappresentate le prestazioni presenti all'interno della ricetta elettronica dell'assistito scelto
    /// </summary>
    public class RicettaDatiExtPrescritta
    {
        /// <summary>
        /// Json.NET calls this constructor before it fills the members found in the payload, so the
        /// defaults below survive for any field that is missing.
        /// </summary>
        public RicettaDatiExtPrescritta()
        {
            // Defaults to 1, not 0, so an item deserialized without a Quantita field counts as
            // one.
            Quantita = 1;
            // IsInsert carries JsonIgnore, so it is never written out and is false after
            // deserialization. It only has meaning within this process.
            IsInsert = false;
        }

        /// <summary>
        /// Il codice prestazione di ricetta del sistema esterno
        /// </summary>
        public string EstCodPrest { get; set; }
        /// <summary>
        /// Il descrittore della una specifica branca di specialistica 
        /// </summary>
        public string Branca { get; set; }
        /// <summary>
        /// Il nuovo tariffario nazionale di prestazione sanitaria (obbligatorio).
        /// </summary>
        public string PrestCodNTR { get; set; }
        /// <summary>
        /// Descrizione dell'NTR
        /// </summary>
        public string PrestDescrNTR { get; set; }
        /// <summary>
        /// il codice di specialistica della prestazione di Catalogo Regionale
        /// </summary>
        public string PrestCodCatReg { get; set; }
        /// <summary>
        /// Descrizione della prestazione di catalogo regionale
        /// </summary>
        public string PrestDescrReg { get; set; }

        /// <summary>
        /// La quantità prescritta
        /// </summary>
        public int Quantita { get; set; }
        /// <summary>
        /// Il testo libero presente sulla ricetta         
        /// </summary>
        public string DescrTestoLiberoNote { get; set; }
        /// <summary>
        /// Il tipo di accesso
        /// </summary>
        public int? TipoAccesso { get; set; }
        /// <summary>
        /// E' la chiave PK della prestazione in SPEDAL contenuta in  SPEDAL_DATI
        /// </summary>
        public int? IdSPD{ get; set; }
        /// <summary>
        /// E' la chiave PK della prestazione in SPEDAL contenuta in  SPEDAL_PRESTAZIONI
        /// </summary>       
        public int? IdPrestSPD { get; set; }
        /// <summary>
        /// E' la chiave PK della prestazione a livello di CENTRO PRESCRIZIONE
        /// </summary>       
        public int? IdPrestCP { get; set; }
        /// <summary>
        /// Se la prestazione corrente è stata mandata in inserimento in SymeNix
        /// Non è utilizzato da Spedal e non viene salvato a database, ma solo passato dalla web app REST
        /// </summary>
        [JsonIgnore]
        public bool IsInsert { get; set; }
    }
}
