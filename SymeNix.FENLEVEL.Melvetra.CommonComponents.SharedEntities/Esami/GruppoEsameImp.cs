/*
 * Describes one item inside a GruppoEsame: its IdValore, NomeEsame, DescrizioneNoUM, a
 * non-nullable Posizione, the nullable chkprtric value, an optional sub-group id and name, and a
 * selection flag. Every setter stores the value and calls OnPropertyChanged with the property's
 * name. There is no constructor, so the strings start null, Posizione and IdValore start at 0, and
 * the nullable fields start null. IsSelected is left out of JSON, so only the other properties are
 * serialized.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class GruppoEsameImp: BaseModel
    {
        private int m_IdValore;
        public int IdValore
        {
            get
            {
                return this.m_IdValore;
            }

            set
            {
                this.m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        private string m_NomeEsame;
        public string NomeEsame
        {
            get
            {
                return this.m_NomeEsame;
            }

            set
            {
                this.m_NomeEsame = value;
                OnPropertyChanged("NomeEsame");
            }
        }

        private string m_DescrizioneNoUM;
        public string DescrizioneNoUM
        {
            get
            {
                return this.m_DescrizioneNoUM;
            }

            set
            {
                this.m_DescrizioneNoUM = value;
                OnPropertyChanged("DescrizioneNoUM");
            }
        }

        private short m_Posizione;
        /// <summary>
        /// Unlike EsameImpostazione.Posizione, this is a plain short, so a position that was never
        /// set reads as 0 rather than null.
        /// </summary>
        public short Posizione
        {
            get
            {
                return this.m_Posizione;
            }

            set
            {
                this.m_Posizione = value;
                OnPropertyChanged("Posizione");
            }
        }

        private short? m_chkprtric;
        public short? chkprtric
        {
            get
            {
                return this.m_chkprtric;
            }

            set
            {
                this.m_chkprtric = value;
                OnPropertyChanged("chkprtric");
            }
        }

        private int? m_IdSottoGruppo;
        public int? IdSottoGruppo
        {
            get
            {
                return this.m_IdSottoGruppo;
            }

            set
            {
                this.m_IdSottoGruppo = value;
                OnPropertyChanged("IdSottoGruppo");
            }
        }

        private string m_SottoGruppo;
        public string SottoGruppo
        {
            get
            {
                return this.m_SottoGruppo;
            }

            set
            {
                this.m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }

        private bool m_isSelected;
        /// <summary>
        /// The backing field is m_isSelected, with a lowercase i unlike the other fields.
        /// JsonIgnore keeps the value out of serialized JSON and leaves it false after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                return this.m_isSelected;
            }

            set
            {
                this.m_isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
