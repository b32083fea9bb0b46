/*
 * Holds one dynamic field's descriptive settings plus a current Value, and tells subscribers
 * through INotifyPropertyChanged whenever that Value is assigned.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Classes
{
    public class AnagCampoDinamico : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for Value, which is the only property that raises PropertyChanged.
        /// </summary>
        private object m_Value;

        public int IdCampo
        {
            get;
            set;
        }

        public string Nome
        {
            get;
            set;
        }

        public string Tipo
        {
            get;
            set;
        }

        public int Grandezza
        {
            get;
            set;
        }

        public bool Obbligatorio
        {
            get;
            set;
        }
        public bool Codificato
        {
            get;
            set;
        }

        public bool? SolaLettura
        {
            get;
            set;
        }

        public bool? Criptato
        {
            get;
            set;
        }

        /// <summary>
        /// The other properties are plain auto-properties, so changing them later notifies no one.
        /// </summary>
        public object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // Stored before notifying so handlers reading Value see the new content; the event
                // fires even when the same value is assigned again.
                m_Value = value;
                OnPropertyChanged("Value");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
