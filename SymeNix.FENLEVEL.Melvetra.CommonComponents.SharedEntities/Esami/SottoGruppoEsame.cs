/*
 * Pairs a key and a name with an optional parent key, each kept in a backing field and announced
 * through OnPropertyChanged on every set.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class SottoGruppoEsame : BaseModel
    {
        #region Column Mapped

        /// <summary>
        /// Plain int, so an unset key reads 0 rather than null, unlike IdGruppo.
        /// </summary>
        private int m_IdSottoGruppo;
        private string m_SottoGruppo;
        private int? m_IdGruppo;

        public SottoGruppoEsame()
        {
            // Goes through the setter, so the name starts as an empty string rather than null, and
            // a notification is already raised during construction.
            SottoGruppo = string.Empty;
        }

        public int IdSottoGruppo
        {
            get
            {
                return m_IdSottoGruppo;
            }
            set
            {
                m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }

        public string SottoGruppo
        {
            get
            {
                return m_SottoGruppo;
            }
            set
            {
                m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }

        public int? IdGruppo
        {
            get
            {
                return m_IdGruppo;
            }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }
        #endregion
    }
}
