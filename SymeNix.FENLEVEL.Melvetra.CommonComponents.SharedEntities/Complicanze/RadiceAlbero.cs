/*
 * The top level of a hierarchy. It holds an Id, a Descrizione, its NodoAlbero children in Figli,
 * and IsExpanded and IsSelected flags; every setter stores the value, then notifies.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class RadiceAlbero: BaseModel
    {
        public RadiceAlbero()
        {
            // Figli starts as an empty collection, assigned through the setter, so callers can add
            // children straight away without a null check.
            Figli = new ObservableCollection<NodoAlbero>();
            
        }

        private int m_Id;
        public int Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                OnPropertyChanged("Id");
            }
        }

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

        private ObservableCollection<NodoAlbero> m_Figli;
        public ObservableCollection<NodoAlbero> Figli
        {
            get { return m_Figli; }
            set
            {
                // Replacing the collection raises "Figli". Adding or removing children raises only
                // the ObservableCollection's own CollectionChanged, not this property change.
                m_Figli = value;
                OnPropertyChanged("Figli");
            }
        }

        private bool m_IsExpanded;
        /// <summary>
        /// IsExpanded and IsSelected are independent; setting one never changes the other or any
        /// child node.
        /// </summary>
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        private bool m_IsSelected;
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
