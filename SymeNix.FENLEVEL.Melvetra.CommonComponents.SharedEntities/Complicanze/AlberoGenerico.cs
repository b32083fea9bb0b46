/*
 * Wraps a value of type T as a tree node with two flags and a child collection of the same node
 * type, so nodes nest to any depth. Every property assignment is reported through the class's own
 * PropertyChanged event.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    //classe agenerica per i nodi di un albero che contiene definizioni sullo stato del nodo
    public class AlberoGenerico<T> : INotifyPropertyChanged 
    {
     
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached, and
        /// does nothing when none is.
        /// </summary>
        private void OnPropertyChanged(string info)
            {
            if (this.PropertyChanged != null)
                {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }

        private T m_Nodo;
        private Boolean m_IsPreferita;
        private Boolean m_IsExpanded;
        private ObservableCollection<AlberoGenerico<T>> m_Figli;

        /// <summary>
        /// Every node starts with an empty, non-null Figli, and with IsPreferita and IsExpanded
        /// false.
        /// </summary>
        public AlberoGenerico(T nodo)
            {
            Nodo = nodo;
            Figli = new ObservableCollection<AlberoGenerico<T>>();
            }

        #region Properties

        public T Nodo
            {
            get { return m_Nodo; }
            set
            {
                m_Nodo = value;
                OnPropertyChanged("Nodo");
            }
            }
        
        public Boolean IsPreferita
            {
            get { return m_IsPreferita; }
            set
            {
                m_IsPreferita = value;
                OnPropertyChanged("IsPreferita");
            }
            }
     
        public Boolean IsExpanded
            {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
            }
        
        
        /// <summary>
        /// Replacing the collection raises Figli; adding or removing children is reported by the
        /// ObservableCollection's own events instead.
        /// </summary>
        public ObservableCollection<AlberoGenerico<T>> Figli
            {
            get { return m_Figli; }
            set
            {
                m_Figli = value;
                OnPropertyChanged("Figli");
            }
            }

     
            
    
        #endregion
    }
}
