/*
 * Holds a diagnostic question text with an optional diagnosis id and a default flag; only
 * Descrizione raises PropertyChanged, while IdDiagnosi and IsDefault change silently.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{    
    public class QuesitoDiagnosticoDM : INotifyPropertyChanged
    {
        public QuesitoDiagnosticoDM()
        {
            IsDefault = false;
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

        public int? IdDiagnosi { get; set; }

        public bool IsDefault { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
