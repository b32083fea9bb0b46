using System.Collections.Generic;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    /// <summary>
    /// Contiene le informazioni sull'esecuzione del ServerManager
    /// </summary>
    public class StatoAggiornamento
    {
        /// <summary>
        /// Percentuale di completamento dell'aggiornamento.
        /// </summary>
        public double StatusPercentage { get; set; }
        /// <summary>
        /// Percentuale di completamento dell'azione in corso.
        /// </summary>
        public double SubStatusPercentage { get; set; }
        /// <summary>
        /// Descrizione dalla percentuale di completamento dell'azione in corso.
        /// </summary>
        public string SubStatusPercentageDescription { get; set; }
        /// <summary>
        /// Status del server manager.
        /// </summary>
        public StatusProgresso StatusProgresso { get; set; }
        /// <summary>
        /// Elenco dei messaggi emessi durante l'esecuzione dell'aggiornamento.
        /// </summary>
        public List<string> Messaggi { get; set; }
        /// <summary>
        /// Descrizione dell'errore in caso di errore nell'aggiornamento.
        /// </summary>
        public string Errore { get; set; }
        /// <summary>
        /// The constructor fills Messaggi with an empty list, so callers can add messages at once
        /// without a null check; setting the property to null later undoes this.
        /// </summary>
        public StatoAggiornamento()
        {
            // This starts with no messages; Errore stays null until an error is set, and a null
            // Errore is how a caller can tell that no error was recorded.
            Messaggi = new List<string>();
        }
    }
    /// <summary>
    /// The values start at 1, so a TipoLog left at its default of 0 matches neither Info nor Error.
    /// </summary>
    public enum TipoLog { Info = 1, Error = 2 }
    /// <summary>
    /// Lo stato di avanzamento dell'aggiornamento farmaci.
    /// </summary>
    public enum StatusProgresso
    {
        /// <summary>
        /// Status di errore.
        /// </summary>
        Errore = -1,
        /// <summary>
        /// Nessuna operazione è in esecuzione.
        /// </summary>
        NessunaAzione = 0,
        /// <summary>
        /// Operazioni in esecuzione.
        /// </summary>
        InEsecuzione = 1,
        /// <summary>
        /// Esecuzione terminata.
        /// </summary>
        EsecuzioneTerminata = 2,
        /// <summary>
        /// Nomi con cui il client legge gli stessi stati.
        /// </summary>
        Error = Errore,
        Ready = NessunaAzione,
        Start = InEsecuzione,
        Running = InEsecuzione,
        End = EsecuzioneTerminata
    }
}
