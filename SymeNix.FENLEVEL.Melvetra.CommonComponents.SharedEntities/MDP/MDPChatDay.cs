/*
 * Groups the MDPMessaggio items of one day under Data and notifies bindings when the whole
 * Messaggi list is replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPChatDay
    public class MDPChatDay : INotifyPropertyChanged
    {
        public DateTime Data { get; set; }

        private List<MDPMessaggio> m_Messaggi;
        public List<MDPMessaggio> Messaggi 
        {
            get
            {
                return m_Messaggi;
            }
            set
            {               
                // Only replacing the list raises PropertyChanged. Adding items to or removing
                // items from the existing List<T> raises nothing, and Data never notifies.
                m_Messaggi = value;
                this.OnPropertyChanged("Messaggi");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            // Copying the delegate to a local first means that a handler unsubscribing between the
            // null check and the call cannot turn the call into a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    #endregion
}
