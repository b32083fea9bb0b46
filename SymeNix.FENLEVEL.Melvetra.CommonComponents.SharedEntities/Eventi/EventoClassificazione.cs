using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    /// <summary>
    /// Plain data object without change notification, so a bound view does not see later
    /// assignments.
    /// </summary>
    public class EventoClassificazione
    {

        public string DescrCompleta { get; set; }
        /// <summary>
        /// La data è quella registrata sulla CartellaClinica Notizie/Strumentali: è la dataInizio/fine se la classificazione non è permanente,
        /// altrimenti è la data in cui è stata registrata la CC (DataOra)
        /// </summary>
        public DateTime Data { get; set; }
        /// <summary>
        /// La data di inizio è utilizzata solo in caso di classificazioni periodiche, rappresenta la data inizio della classificazione
        /// </summary>
        public DateTime? DataInizio { get; set; }
        /// <summary>
        /// La data di fine è utilizzata solo in caso di classificazioni periodiche, rappresenta la data fine della classificazione
        /// </summary>
        public DateTime? DataFine { get; set; }
        public short IdScheda { get; set; }
        public float? Valore { get; set; }
        /// <summary>
        /// Indica se la classificazione è permanente oppure periodica
        /// </summary>
        public short? Permanente { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// restituisce la data visuale per le classificazioni periodiche
        /// </summary>
        public string DataInizioFine
        {
            get 
            {
               
                if (DataFine.HasValue) 
                {
                    // Only DataFine decides the layout. A null DataInizio formats as empty, so the
                    // text then starts with " - ". Dates use the current culture's short date
                    // pattern.
                    return string.Format("{0:d} - {1:d}",DataInizio, DataFine);
                }

                // If both dates are null, the result is an empty string.
                return string.Format("{0:d}", DataInizio); 
            }

        }
        
    }
}
