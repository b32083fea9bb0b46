/*
 * Holds one record of mostly nullable values, each kept in a private field and exposed through a
 * property. Each setter stores the value and then calls the inherited OnPropertyChanged with that
 * property's name. Setters neither validate nor compare with the old value, so every assignment,
 * repeated or not, produces a call. The constructor gives three string members an empty starting
 * value and leaves the rest at their defaults. Like AnamnesiDiabetologica, it carries IdAna as an
 * int, IdEvento as int?, an IsDeleted flag and a nullable DataCreazione.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class AnamnesiFamiliare : BaseModel
    {
        #region Private Member
        /// <summary>
        /// IDRec, IdAna and IdFarm are plain ints that read 0 on a new instance, so 0 cannot be
        /// told apart from a value that was never set.
        /// </summary>
        private int m_IDRec;
        /// <summary>
        /// The short fields here are nullable, so null stays distinct from 0; Soggetto,
        /// TipoDiabete, Patologia and IdGemello all start as null.
        /// </summary>
        private short? m_Soggetto;
        private int m_IdAna;
        private short? m_TipoDiabete;
        private short? m_Patologia;
        private string m_Seriale; 
        private string m_Origine;
        private int m_IdFarm;
        private int? m_IdEvento;
        /// <summary>
        /// CodComuneNascitaSoggetto and Origine get no starting value, so they begin as null.
        /// Seriale, CodStatoNascitaSoggetto and ComuneNascitaSoggetto begin as empty strings, so
        /// code that reads these strings must handle both null and empty.
        /// </summary>
        private string m_CodComuneNascitaSoggetto;
        private string m_CodStatoNascitaSoggetto;
        private string m_ComuneNascitaSoggetto;
        /// <summary>
        /// Both dates are nullable and are not checked against each other, so a diagnosis date
        /// earlier than the birth date is accepted.
        /// </summary>
        private DateTime? m_DDNSoggetto;
        private DateTime? m_DataDiagnosiSoggetto;
        private short? m_IdGemello;
        private bool m_IsDeleted;
        private DateTime? m_DataCreazione;
        #endregion

        /// <summary>
        /// Costruttore
        /// </summary>
        public AnamnesiFamiliare()
        {
            // The assignment goes through the property, so construction makes a change call for
            // Seriale.
            this.Seriale = string.Empty;
            // The chained assignment runs right to left: the setter of ComuneNascitaSoggetto runs
            // first with the empty string, then the setter of CodStatoNascitaSoggetto receives
            // that same value, giving two calls in that order.
            this.CodStatoNascitaSoggetto = ComuneNascitaSoggetto = string.Empty;
        }

        #region Public Property
        public int IDRec
        {
            get { return this.m_IDRec; }
            set
            {
                this.m_IDRec = value;
                OnPropertyChanged("IDRec");
            }
        }

        public short? Soggetto
        {
            get { return this.m_Soggetto; }
            set
            {
                this.m_Soggetto = value;
                OnPropertyChanged("Soggetto");
            }
        }

        /// <summary>
        /// IdAna has the same name and int type as IdAna in AnamnesiDiabetologica; nothing here
        /// checks that the value matches an existing record.
        /// </summary>
        public int IdAna
        {
            get { return this.m_IdAna; }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public short? TipoDiabete
        {
            get { return this.m_TipoDiabete; }
            set
            {
                this.m_TipoDiabete = value;
                OnPropertyChanged("TipoDiabete");
            }
        }

        public short? Patologia
        {
            get { return this.m_Patologia; }
            set
            {
                this.m_Patologia = value;
                OnPropertyChanged("Patologia");
            }
        }

        public string Seriale
        {
            get { return this.m_Seriale; }
            set
            {
                this.m_Seriale = value;
                OnPropertyChanged("Seriale");
            }
        }

        public string Origine
        {
            get { return this.m_Origine; }
            set
            {
                this.m_Origine = value;
                OnPropertyChanged("Origine");
            }
        }

        public int IdFarm
        {
            get { return this.m_IdFarm; }
            set
            {
                this.m_IdFarm = value;
                OnPropertyChanged("IdFarm");
            }
        }

        public int? IdEvento
        {
            get { return this.m_IdEvento; }
            set
            {
                this.m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        public string CodComuneNascitaSoggetto
        {
            get { return this.m_CodComuneNascitaSoggetto; }
            set
            {
                this.m_CodComuneNascitaSoggetto = value;
                OnPropertyChanged("CodComuneNascitaSoggetto");
            }
        }

        public string CodStatoNascitaSoggetto
        {
            get { return this.m_CodStatoNascitaSoggetto; }
            set
            {
                this.m_CodStatoNascitaSoggetto = value;
                OnPropertyChanged("CodStatoNascitaSoggetto");
            }
        }

        public string ComuneNascitaSoggetto
        {
            get { return this.m_ComuneNascitaSoggetto; }
            set
            {
                this.m_ComuneNascitaSoggetto = value;
                OnPropertyChanged("ComuneNascitaSoggetto");
            }
        }

        public DateTime? DDNSoggetto
        {
            get { return this.m_DDNSoggetto; }
            set
            {
                this.m_DDNSoggetto = value;
                OnPropertyChanged("DDNSoggetto");
            }
        }

        public DateTime? DataDiagnosiSoggetto
        {
            get { return this.m_DataDiagnosiSoggetto; }
            set
            {
                this.m_DataDiagnosiSoggetto = value;
                OnPropertyChanged("DataDiagnosiSoggetto");
            }
        }

        public short? IdGemello
        {
            get { return this.m_IdGemello; }
            set
            {
                this.m_IdGemello = value;
                OnPropertyChanged("IdGemello");
            }
        }

        public bool IsDeleted
        {
            get { return this.m_IsDeleted; }
            set
            {
                this.m_IsDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }

        public DateTime? DataCreazione
        {
            get { return this.m_DataCreazione; }
            set
            {
                this.m_DataCreazione = value;
                OnPropertyChanged("DataCreazione");
            }
        }
        #endregion
    }
}
