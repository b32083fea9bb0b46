/*
 * Holds one bindable record with an integer id, a text, a TipoRicettaRossa value and an editing
 * flag. Each setter stores the value and then passes the property's name as a literal string to
 * OnPropertyChanged from BaseModel, so renaming a property means renaming that string too.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class DiagnosiRicetta : BaseModel
    {
        private int m_IdDiagnosi;
        public int IdDiagnosi
        {
            get { return m_IdDiagnosi; }
            set
            {
                m_IdDiagnosi = value;
                this.OnPropertyChanged("IdDiagnosi");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        private TipoRicettaRossa m_Tipo;
        public TipoRicettaRossa Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                this.OnPropertyChanged("Tipo");
            }
        }

        /// <summary>
        /// Defaults to false because the field has no initializer; nothing in this class sets it,
        /// so callers decide when editing starts and ends.
        /// </summary>
        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set
            {
                m_IsEditing = value;
                this.OnPropertyChanged("IsEditing");
            }
        }
    }
}
