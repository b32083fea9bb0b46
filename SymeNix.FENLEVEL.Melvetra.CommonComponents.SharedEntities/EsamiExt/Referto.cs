using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// One report: its identifier at the source structure and its attributes. The list is null
    /// until assigned.
    /// </summary>
    public class Referto
    {
        public Referto()
        {
        }
        /// <summary>
        /// Gets or sets the lista attributi.
        /// </summary>
        /// <value>
        /// The lista attributi.
        /// </value>
        public List<Attributo> ListaAttributi { get; set; }
        /// <summary>
        /// Campo identificativo referto su struttura
        /// </summary>
        /// <value>
        /// The identificativo.
        /// </value>
        public string Identificativo { get; set; }
    }
}
