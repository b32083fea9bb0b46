namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// E' il modello rappresentate il contenuto di una singola ricetta elettronica
    /// </summary>
    public class RicettaExtPrescritta
    {
        /// <summary>
        /// Nothing is initialised here. ListaRicettaDatiExt stays null until set, so code walking
        /// the prestazioni must check for null. The exemption flags are strings holding "0" or "1",
        /// not booleans, and Priorita is a one-letter string. Neither is checked by this class.
        /// </summary>
        public RicettaExtPrescritta()
        {
        }

        /// <summary>
        /// Identificativo univoco della prescrizione
        /// </summary>
        public string NRE { get; set; }

        /// <summary>
        /// Identificativo dell’utente prescrittore sul repository ACN
        /// </summary>
        public string RUR { get; set; }
        /// <summary>
        /// Il codice anagrafica del sistema esterno
        /// </summary>
        public string EstCodAna { get; set; }
        /// <summary>
        /// Il codice di metadata del tipo di quesito diagnostico
        /// </summary>
        public string CodQuesitoDiagnostico { get; set; }
        /// <summary>
        /// Il quesito diagnostico
        /// </summary>
        public string QuesitoDiagnostico { get; set; }

        /// <summary>
        /// La priorita: U (Urgente), B (Breve), D (Differibile), O (Ordinario)
        /// </summary>
        public string Priorita { get; set; }
        /// <summary>
        /// Nome del prescittore
        /// </summary>
        public string MedicoNome { get; set; }
        /// <summary>
        /// Cognome del prescittore
        /// </summary>
        public string MedicoCognome { get; set; }
        /// <summary>
        /// Il Codice Fiscale del prescittore
        /// </summary>
        public string MedicoCodFiscale { get; set; }
        /// <summary>
        /// Codice del prescittore nel sistema regionale (valido per medicina convenzionata)
        /// </summary>
        public string MedicoCodice { get; set; }
        /// <summary>
        /// Codice Esenzione (TK For AnnoRilascio)
        /// </summary>
        public string CodEsenzione { get; set; }
        /// <summary>
        /// Flag Esenzione per reddito o categoria di indenne (0=non esente, 1=esente) 
        /// </summary>
        public string FlagEsenzioneReddito { get; set; }
        /// <summary>
        /// Flag Esenzione per patologia (0=non esente, 1=esente)  
        /// </summary>
        public string FlagEsenzionePatologia { get; set; }   
        /// <summary>
        /// La lista delle prestazioni associate
        /// </summary>
        public List<RicettaDatiExtPrescritta> ListaRicettaDatiExt { get; set; }
        /// <summary>
        /// La data di compilazione della ricetta di testata
        /// </summary>
        public DateTime? DataCompilazione { get; set; }
    }
}
