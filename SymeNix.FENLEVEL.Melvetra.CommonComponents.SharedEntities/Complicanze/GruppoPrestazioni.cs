/*
 * A named group of Prestazione entries that also implements NodoAlbero. It holds its own id, a
 * description, the child collection and two view-state flags, editing and expanded. Each setter
 * calls OnPropertyChanged with its property name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;
using System;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class GruppoPrestazioni : BaseModel, NodoAlbero
    {
        public GruppoPrestazioni()
        {
            // The constructor creates an empty collection, so Prestazioni is non-null until a
            // caller assigns another one. Items added later raise the ObservableCollection's own
            // CollectionChanged event; only replacing the whole collection goes through the
            // setter.
            Prestazioni = new ObservableCollection<Prestazione>();
        }

        #region Members

        private Int32 m_IdSPR;

        private String m_Descrizione;

        private ObservableCollection<Prestazione> m_Prestazioni;

        private Boolean m_IsEditing;

        private Boolean m_IsExpanded;

       
        #endregion

        #region Properties
        /// <summary>
        /// IdSPR is Int32 here, while Prestazione.IdSPR is Nullable&lt;Int32&gt;, so matching the
        /// two needs a HasValue check on the Prestazione side.
        /// </summary>
        public Int32 IdSPR
        {
            get { return m_IdSPR; }
            set { m_IdSPR = value; OnPropertyChanged("IdSPR"); }
        }
       
        public String Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        
        /// <summary>
        /// Collezione delle prestazioni del gruppo
        /// </summary>
        public ObservableCollection<Prestazione> Prestazioni
        {
            get { return m_Prestazioni; }
            set { m_Prestazioni = value; OnPropertyChanged("Prestazioni");}
        }

        public Boolean IsEditing
        {
            get { return m_IsEditing; }
            set { m_IsEditing = value; OnPropertyChanged("IsEditing"); }
        }

        public Boolean IsExpanded
        {
            get { return m_IsExpanded; }
            set { m_IsExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        #endregion
    }
}
