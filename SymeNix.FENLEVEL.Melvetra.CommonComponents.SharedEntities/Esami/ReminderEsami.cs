/*
 * Holds an integer IdGruppo, a Descrizione text, an optional Ordine, an EsamiCorrelati text, an
 * integer IdPrest and an optional IsDefault, with each setter raising a notification under its own
 * property name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class ReminderEsami : BaseModel
    {
        private int m_IdGruppo;
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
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

        /// <summary>
        /// Nullable; Nullable.Compare ranks null below any value, so an ascending sort on Ordine
        /// puts entries without an order first.
        /// </summary>
        private short? m_Ordine;
        public short? Ordine
        {
            get { return m_Ordine; }
            set
            {
                m_Ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        private string m_EsamiCorrelati;
        public string EsamiCorrelati
        {
            get { return m_EsamiCorrelati; }
            set
            {
                m_EsamiCorrelati = value;
                OnPropertyChanged("EsamiCorrelati");
            }
        }
        
        private int m_IdPrest;
        public int IdPrest
        {
            get { return m_IdPrest; }
            set
            {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        /// <summary>
        /// A nullable short rather than a bool, so a test on it must handle null as well as
        /// whatever short values are stored.
        /// </summary>
        private short? m_IsDefault;
        public short? IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                m_IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }
    }
}
