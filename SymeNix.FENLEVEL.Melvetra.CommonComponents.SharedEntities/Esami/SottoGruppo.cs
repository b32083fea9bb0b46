/*
 * Holds one named entry with an optional numeric key, three independent state flags and a list of
 * GruppoEsameImp items. Each mapped property stores its value in a backing field and then calls
 * OnPropertyChanged with its own name. The setters do not compare the old and new values, so every
 * assignment notifies, even when the value is unchanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class SottoGruppo : BaseModel
    {
        #region Column Mapped

        /// <summary>
        /// Nullable, so an entry can exist without a key, and null stays distinct from 0.
        /// </summary>
        private int? m_IdSottoGruppo;
        private string m_Nome;
        private bool m_IsSelected;
        /// <summary>
        /// IsSelected, IsEditing and IsFixed are independent: setting one never changes the others
        /// here.
        /// </summary>
        private bool m_IsEditing;
        private bool m_IsFixed;

        public int? IdSottoGruppo
        {
            get
            {
                return m_IdSottoGruppo;
            }
            set
            {
                m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }

        public string Nome
        {
            get
            {
                return m_Nome;
            }
            set
            {
                m_Nome = value;
                OnPropertyChanged("Nome");
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public bool IsEditing
        {
            get
            {
                return m_IsEditing;
            }
            set
            {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        public bool IsFixed
        {
            get
            {
                return m_IsFixed;
            }
            set
            {
                m_IsFixed = value;
                OnPropertyChanged("IsFixed");
            }
        }
        #endregion

        /// <summary>
        /// Auto-property: replacing the whole collection raises no notification, unlike the mapped
        /// properties above. Only changes inside the collection are reported, through
        /// ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<GruppoEsameImp> Esami { get; set; }

        public SottoGruppo()
        {
            // Created here so that Esami is not null on a freshly built object and items can be
            // added at once.
            Esami = new ObservableCollection<GruppoEsameImp>();
        }
    }
}
