using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Patient exam result: adds the value, ranges, notes and import data to the lab row.
    /// </summary>
    public class ValoriNumCorDati : ValoriNumCor
    {
        /// <summary>
        /// Importato defaults to 0, not imported. IdLab is a separate nullable short with no
        /// fallback, unlike the inherited IdLIS, which reads 1 when unset.
        /// </summary>
        public ValoriNumCorDati()
        {
        }
        /// <summary>
        /// Id paziente
        /// </summary>
        public int? IdAna { get; set; }
        /// <summary>
        /// Data esame
        /// </summary>
        public DateTime? Data { get; set; }
        /// <summary>
        /// Nota esame
        /// </summary>
        public string Nota { get; set; }
        /// <summary>
        /// Valore risultato esame
        /// </summary>
        public double? Valore { get; set; }
        /// <summary>
        /// Range minimo risultato, dipendono da anagrafica esami correlati PZ
        /// </summary>
        public double? RangeMin { get; set; }
        /// <summary>
        /// Range massimo risultato, dipendono da anagrafica esami correlati PZ
        /// </summary>
        public double? RangeMax { get; set; }

        /// <summary>
        /// Id Laboratorio dal quale recuperare i risultati di laboratorio correlati
        /// </summary>
        public short? IdLab { get; set; }
        /// <summary>
        /// Indica se l'esame l'esame è stato importato:
        ///  - 0 Non importato
        ///  - 1 Importato
        /// </summary>
        public int Importato { get; set; }
        /// <summary>
        /// Id evento dottore
        /// </summary>
        public int? IdEvento { get; set; }

        /// <summary>
        /// Errore is the only property added here that raises a change notification.
        /// </summary>
        private string errore;
        /// <summary>
        /// Errore esame
        /// </summary>
        public string Errore { get { return errore; } set { errore = value; OnPropertyChanged("Errore"); } }

        /// <summary>
        /// Id paziente che rappresenta lo SlaveUser
        /// </summary>
        /// <value>
        /// The identifier ana slave.
        /// </value>
        public int? IdAnaSlave { get; set; }
    }
}
