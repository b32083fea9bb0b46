using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Import result made of a count and error messages. ListaErrori is not created by the
    /// constructor, so it is null until assigned.
    /// </summary>
    public class EsitoImportEsamiCorrelati
    {
        public EsitoImportEsamiCorrelati()
        {
        }
        /// <summary>
        /// Numeri esami importati
        /// </summary>
        /// <value>
        /// The nume esami importati.
        /// </value>
        public int NumeEsamiImportati { get; set; }

        /// <summary>
        /// Gets or sets the lista errori.
        /// </summary>
        public List<string> ListaErrori { get; set; }
    }
}
