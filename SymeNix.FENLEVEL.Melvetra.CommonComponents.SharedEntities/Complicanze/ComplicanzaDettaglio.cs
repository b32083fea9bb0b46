using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// Stati di una scheda di complicanza/visita.
    /// </summary>
    public enum StatoComplicanza : short
    {
        InCorso = 0
    }

    /// <summary>
    /// A filled form (scheda) of a complication or visit: its form id, title, text and state.
    /// </summary>
    public class ComplicanzaDettaglio : BaseModel
    {
        private int m_IdScheda;
        private string m_Descrizione;
        private string m_Testo;
        private short? m_Stato;

        public int IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        public string Testo
        {
            get { return m_Testo; }
            set { m_Testo = value; OnPropertyChanged("Testo"); }
        }

        public short? Stato
        {
            get { return m_Stato; }
            set { m_Stato = value; OnPropertyChanged("Stato"); }
        }
    }
}
