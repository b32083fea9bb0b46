/*
 * Holds a nullable integer id and a description text as bindable properties; each setter stores
 * the value and then calls the inherited OnPropertyChanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    public class EnteSanitario : BaseModel
    {
        /// <summary>
        /// Nullable, so a new instance reports null, not 0, until an id is assigned.
        /// </summary>
        private int? m_IdEnteSanitario;
        public int? IdEnteSanitario
        {
            get { return m_IdEnteSanitario; }
            set
            {
                m_IdEnteSanitario = value;
                OnPropertyChanged("IdEnteSanitario");
            }
        }

        /// <summary>
        /// The literal passed to OnPropertyChanged must match the property name for listeners to
        /// recognize the change.
        /// </summary>
        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

    }
}
