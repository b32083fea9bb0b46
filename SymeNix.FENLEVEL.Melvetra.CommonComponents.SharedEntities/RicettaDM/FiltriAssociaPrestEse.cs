/*
 * Bindable holder for six filter values: CatalogoSelected, Branca, Cod1, Cod2, Descrizione and
 * TipologiaEsenzione. Each setter stores the value as given, with no trimming or validation, and
 * then raises PropertyChanged with the property name, so null and empty strings pass through
 * unchanged and every assignment notifies, even when the value is the same.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FiltriAssociaPrestEse : INotifyPropertyChanged
    {
        private string m_CatalogoSelected;

        public string CatalogoSelected
        {
            get { return m_CatalogoSelected; }
            set { m_CatalogoSelected = value; OnPropertyChanged(nameof(CatalogoSelected)); }
        }

        private string m_Branca;

        public string Branca
        {
            get { return m_Branca; }
            set { m_Branca = value; OnPropertyChanged(nameof(Branca)); }
        }

        private string m_Cod1;

        public string Cod1
        {
            get { return m_Cod1; }
            set { m_Cod1 = value; OnPropertyChanged(nameof(Cod1)); }
        }
        private string m_Cod2;

        public string Cod2
        {
            get { return m_Cod2; }
            set { m_Cod2 = value; OnPropertyChanged(nameof(Cod2)); }
        }
        private string m_Descrizione;

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged(nameof(Descrizione)); }
        }

        private int? m_TipologiaEsenzione;

        public int? TipologiaEsenzione
        {
            get { return m_TipologiaEsenzione; }
            set { m_TipologiaEsenzione = value; OnPropertyChanged(nameof(TipologiaEsenzione)); }
        }

        /// <summary>
        /// Leaves every filter null.
        /// </summary>
        public FiltriAssociaPrestEse()
        {
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers the call does nothing.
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
