/*
 * Models a named group of exam items: its id, its Gruppo name, the strings CampiSql and
 * ListaCampi, the nullable shorts Standard and Cancellabile, an optional IdReparto and a
 * collection of GruppoEsameImp items. Each setter stores the value and calls OnPropertyChanged
 * with the property's name. The constructor gives Gruppo an empty string and Esami an empty
 * collection, so neither is null on a new instance. IsSelected is left out of Json.NET
 * serialization, so selection state lives only on the in-memory object.
 */
using System.Collections.ObjectModel;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class GruppoEsame : BaseModel
    {
        public GruppoEsame()
        {
            Gruppo = string.Empty;
            Esami = new ObservableCollection<GruppoEsameImp>();
        }

        private int m_IdGruppo;
        public int IdGruppo
        {
            get
            {
                return this.m_IdGruppo;
            }

            set
            {
                this.m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        private string m_Gruppo;
        public string Gruppo
        {
            get
            {
                return this.m_Gruppo;
            }

            set
            {
                this.m_Gruppo = value;
                OnPropertyChanged("Gruppo");
            }
        }

        private string m_CampiSql;
        public string CampiSql
        {
            get
            {
                return this.m_CampiSql;
            }

            set
            {
                this.m_CampiSql = value;
                OnPropertyChanged("CampiSql");
            }
        }

        private string m_ListaCampi;
        public string ListaCampi
        {
            get
            {
                return this.m_ListaCampi;
            }

            set
            {
                this.m_ListaCampi = value;
                OnPropertyChanged("ListaCampi");
            }
        }

        private short? m_Standard;
        public short? Standard
        {
            get
            {
                return this.m_Standard;
            }

            set
            {
                this.m_Standard = value;
                OnPropertyChanged("Standard");
            }
        }

        private short? m_Cancellabile;
        public short? Cancellabile
        {
            get
            {
                return this.m_Cancellabile;
            }

            set
            {
                this.m_Cancellabile = value;
                OnPropertyChanged("Cancellabile");
            }
        }

        private int? m_IdReparto;
        public int? IdReparto
        {
            get
            {
                return this.m_IdReparto;
            }

            set
            {
                this.m_IdReparto = value;
                OnPropertyChanged("IdReparto");
            }
        }

        /// <summary>
        /// Replacing the collection through this auto-property raises no notification, while
        /// changes inside the ObservableCollection do. The items are GruppoEsameImp, not the Esame
        /// type held by EsameImpostazione.
        /// </summary>
        public ObservableCollection<GruppoEsameImp> Esami { get; set; }

        private bool m_IsSelected;
        /// <summary>
        /// [JsonIgnore] leaves IsSelected out of both Json.NET output and input, so a deserialized
        /// group starts with it false.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }

            set
            {
                this.m_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
