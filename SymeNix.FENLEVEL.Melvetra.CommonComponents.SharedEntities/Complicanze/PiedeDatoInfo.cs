/*
 * Carries a reduced foot record and reports through IsRischioPiedeValorizzato whether RISCHIO
 * holds a non-zero value alongside at least one of three text fields. The four setters that feed
 * that flag raise both their own name and IsRischioPiedeValorizzato, so listeners see the computed
 * flag change. The auto-properties raise nothing.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class PiedeDatoInfo : BaseModel
    {
        public int IdPiede { get; set; }
        public System.DateTime Data { get; set; }
        private int? m_RISCHIO;
        private string m_Orientamento;
        private string m_Approfondimenti;
        public string m_Suggerimento;
       
        public int? RISCHIO
        {
            get { return m_RISCHIO; }
            set
            {
                m_RISCHIO = value;
                OnPropertyChanged("RISCHIO");
                // IsRischioPiedeValorizzato has no setter and reads m_RISCHIO, so its notification
                // has to be raised here by hand.
                OnPropertyChanged("IsRischioPiedeValorizzato");
            }
        }

        /// <summary>
        /// These auto-properties do not call OnPropertyChanged, and none of them feeds
        /// IsRischioPiedeValorizzato.
        /// </summary>
        public string RISULTATI { get; set; }
        public int? TOT_QUESTMNSI { get; set; }
        public int? TOT_POLPER { get; set; }
        public int? IWNONATT_DX { get; set; }
        public int? IWNONATT_SX { get; set; }
        public int? claudicatio_Dx { get; set; }
        public int? claudicatio_Sx { get; set; }

        public string Orientamento
        {
            get { return m_Orientamento; }
            set
            {
                m_Orientamento = value;
                OnPropertyChanged("Orientamento");
                OnPropertyChanged("IsRischioPiedeValorizzato");
            }
        }

        public string Approfondimenti
        {
            get { return m_Approfondimenti; }
            set
            {
                m_Approfondimenti = value;
                OnPropertyChanged("Approfondimenti");               
                OnPropertyChanged("IsRischioPiedeValorizzato");
            }
        }

        public string Suggerimento
        {
            get { return m_Suggerimento; }
            set
            {
                m_Suggerimento = value;
                OnPropertyChanged("Suggerimento");             
                OnPropertyChanged("IsRischioPiedeValorizzato");
            }
        }

        /// <summary>
        /// An auto-property that raises no notification and defaults to false.
        /// </summary>
        public bool IschemiaCritica { get; set; }

        public bool IsRischioPiedeValorizzato
        {
            get
            {
                // RISCHIO 2 with Suggerimento "x" gives true. RISCHIO 0 or null gives false
                // whatever the text. Whitespace-only text counts as non-empty, because
                // IsNullOrEmpty does not trim.
                if (m_RISCHIO != null && m_RISCHIO != 0 &&
                    (!string.IsNullOrEmpty(m_Orientamento) ||
                    !string.IsNullOrEmpty(m_Approfondimenti) ||
                    !string.IsNullOrEmpty(m_Suggerimento)))
                { return true; }
                else
                { return false; }
            }
        }
    }
}
