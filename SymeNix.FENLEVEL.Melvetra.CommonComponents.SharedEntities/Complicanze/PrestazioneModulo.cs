/*
 * Extends EsameStrumentale with a ModuliApplicazione value, its description text and a selection
 * flag. Each setter stores the value, then raises its own property name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class PrestazioneModulo : EsameStrumentale
    {
        private ModuliApplicazione m_IdModulo;
        private string m_DescrModulo;

        public ModuliApplicazione IdModulo
        {
            get { return m_IdModulo; }
            set
            {
                m_IdModulo = value;
                OnPropertyChanged("IdModulo");
            }
        }
        public string DescrModulo
        {
            get { return m_DescrModulo; }
            set
            {
                m_DescrModulo = value;
                OnPropertyChanged("DescrModulo");
            }
        }
        
        private bool m_IsSelected;
        /// <summary>
        /// Plain state with no side effects: setting it does not clear the flag on other instances,
        /// so any one-at-a-time rule must be kept by the caller.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

       
    }
}
