/*
 * Models a Laboratorio entry with an id, a description, a code and an IsDefault flag, plus an
 * IsEditing flag and a computed display label. Setters store the value and call OnPropertyChanged
 * with the property's name. IsEditing and DescrizioneCompleta carry [JsonIgnore], so Json.NET
 * neither writes nor reads them.
 */
using Newtonsoft.Json;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class Laboratorio : BaseModel
    {
        /// <summary>
        /// Descrizione and Codice start empty, so DescrizioneCompleta returns an empty string
        /// rather than null on a new instance.
        /// </summary>
        public Laboratorio()
        {
            Descrizione = string.Empty;
            Codice = string.Empty;
            IsDefault = false;
        }

        private int m_IdLab;
        public int IdLab
        {
            get
            {
                return this.m_IdLab;
            }

            set
            {
                this.m_IdLab = value;
                OnPropertyChanged("IdLab");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }

            set
            {
                this.m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_Codice;
        public string Codice
        {
            get
            {
                return this.m_Codice;
            }

            set
            {
                this.m_Codice = value;
                OnPropertyChanged("Codice");
            }
        }

        private bool m_IsDefault;
        public bool IsDefault
        {
            get
            {
                return this.m_IsDefault;
            }

            set
            {
                this.m_IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }

        private bool m_IsEditing;
        [JsonIgnore]
        public bool IsEditing
        {
            get
            {
                return this.m_IsEditing;
            }

            set
            {
                this.m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        [JsonIgnore]
        public string DescrizioneCompleta
        {
            get
            {
                // The code prefix is added only when Codice is neither null nor empty: Codice "L1"
                // with Descrizione "Main" gives "L1 - Main", while an empty Codice gives "Main".
                // Changing either part raises no notification for this property.
                if (!string.IsNullOrEmpty(Codice))
                {
                    return string.Format("{0} - {1}", Codice, Descrizione);
                }
                return Descrizione;
            }
        }
    }
}
