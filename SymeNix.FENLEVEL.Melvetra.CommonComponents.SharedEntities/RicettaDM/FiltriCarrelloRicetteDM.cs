/*
 * Bindable holder for filter values: Cognome, Nome and IdLoginOperatore raise PropertyChanged when
 * set, while IdCentro and IdLoginPrescrittore are plain properties without notification, so a view
 * bound to those two does not refresh when code changes them.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FiltriCarrelloRicetteDM : INotifyPropertyChanged
    {
        public int? IdCentro { get; set; }
        public int? IdLoginPrescrittore { get; set; }
        private string m_Cognome;

        public string Cognome
        {
            get { return m_Cognome; }
            set { m_Cognome = value; OnPropertyChanged(nameof(Cognome)); }
        }
        private string m_Nome;

        public string Nome
        {
            get { return m_Nome; }
            set { m_Nome = value; OnPropertyChanged(nameof(Nome)); }
        }
        private int? m_IdLoginOperatore;

        public int? IdLoginOperatore
        {
            get { return m_IdLoginOperatore; }
            set { m_IdLoginOperatore = value; OnPropertyChanged(nameof(IdLoginOperatore)); }
        }



        public FiltriCarrelloRicetteDM()
        {
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
