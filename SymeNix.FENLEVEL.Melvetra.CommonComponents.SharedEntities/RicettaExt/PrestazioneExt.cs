namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    using Newtonsoft.Json;

    /// <summary>
    /// E' il modello rappresentate le prestazioni presenti all'interno della ricetta elettronica dell'assistito scelto
    /// </summary>
    public class PrestazioneExt
    {
        /// <summary>
        /// EstCodPrest repeats across items in a list, so it cannot identify a single prestazione.
        /// IdPrestCP is the key marked as mandatory.
        /// </summary>
        public PrestazioneExt()
        {
            // This matches the bool default. The flag carries JsonIgnore, so Json.NET never writes
            // it and every deserialized instance has false here.
            IsRitornataRicetta = false;
        }

        /// <summary>
        /// La chiave univoca che identifica la prestazione a livello di CENTRO PRESCRIZIONE
        /// Obbligatorio
        /// </summary>
        public int? IdPrestCP { get; set; }
        /// <summary>
        /// La chiave univoca che identifica la prestazione a livello di BACKOFFICE SPEDAL
        /// In genere un Numero progressivo
        /// </summary>
        public int? IdPrestSPD { get; set; }
        /// <summary>
        /// La chiave univoca che identifica il record SPD del particolare utente 
        /// che ha chiamato la funzionalità verso il BackOffice SPEDAL
        /// </summary>
        public int? IdSPD { get; set; }
        /// <summary>
        /// Il codice prestazione di ricetta del sistema esterno
        /// E' ripetuto di frequente nella lista di prestazioni
        /// </summary>
        public string EstCodPrest { get; set; }
        /// <summary>
        /// Il campo libero Codice dal database di SPEDAL      
        /// </summary>
        public string AltroCodice { get; set; }
        /// <summary>
        /// Il codice di prestazione SYMENIX che comunque proviene dal dizionario di PRESTAZIONI_REGIONALI
        /// </summary>
        public string CodRegPrest { get; set; }
        /// <summary>
        /// Il campo libero DESCR dal database di SPEDAL                 
        /// </summary>
        public string Descrizione { get; set; }
        /// <summary>
        /// E' il flag di supporto a verso il sistema esterno per capire quale prestazione 
        /// ricetta ed era stata creata facendo riferimeno ad una ricetta recuperata
        /// Non è utilizzato da Spedal e non viene salvato a database, ma solo passato dalla web app REST
        /// </summary>
        [JsonIgnore]
        public bool IsRitornataRicetta { get; set; }
    }
}
