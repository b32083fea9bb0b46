using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Spirometria
{
    /// <summary>
    /// Valori relativi a un gruppo SpirometriaGruppo
    /// </summary>
    public class SpirometriaValori : BaseModel
    {
        #region Properties

        /// <summary>
        /// Every setter stores the value and then raises OnPropertyChanged with the property's own
        /// name. The string must be renamed together with the property, or bindings stop updating.
        /// </summary>
        private int m_IdValore;
        /// <summary>
        /// Id valore spirometria
        /// </summary>
        public int IdValore
        {
            get { return m_IdValore; }
            set
            {
                m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        private string m_Descrizione;
        /// <summary>
        /// Descrizione parametro es "Forced vital capacity (FVC)"
        /// </summary>
        public string Descrizione
        {
            get { return m_Descrizione; }
            set {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_UnitaMisura;
        /// <summary>
        /// Unità di misura del parametro
        /// </summary>
        public string UnitaMisura
        {
            get { return m_UnitaMisura; }
            set { 
                m_UnitaMisura = value;
                OnPropertyChanged("UnitaMisura");
            }
        }

        private int m_IdGruppo;
        /// <summary>
        /// Id del gruppo di appartenenza
        /// </summary>
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        /// <summary>
        /// All measured values are nullable. Null means the value was not recorded, which is
        /// different from a measured 0.
        /// </summary>
        private Double? m_ValoreRef;
        /// <summary>
        /// Valore di forced vita capacity di riferimento età e sesso specifico
        /// </summary>
        public Double? ValoreRef
        {
            get { return m_ValoreRef; }
            set { 
                m_ValoreRef = value; 
                OnPropertyChanged("ValoreRef");
            }
        }

        private Double? m_ValorePre;
        /// <summary>
        /// Valore di forced vita capacity del paziente, prima dell'aerosol
        /// </summary>
        public Double? ValorePre
        {
            get { return m_ValorePre; }
            set { 
                m_ValorePre = value;
                OnPropertyChanged("ValorePre");
            }
        }

        /// <summary>
        /// This percentage is stored, not computed, so changing ValorePre or ValoreRef leaves it as
        /// it was until it is set again. Example: ValoreRef 4.0 and ValorePre 3.0 give 75.
        /// </summary>
        private Double? m_ValorePreRef;
        /// <summary>
        /// Percentuale del ValorePre sul ValoreRef
        /// </summary>
        public Double? ValorePreRef
        {
            get { return m_ValorePreRef; }
            set { 
                m_ValorePreRef = value;
                OnPropertyChanged("ValorePreRef");
            }
        }

        private Double? m_ValorePost;
        /// <summary>
        /// Valore di forced vita capacity del paziente, post aerosol
        /// </summary>
        public Double? ValorePost
        {
            get { return m_ValorePost; }
            set { 
                m_ValorePost = value;
                OnPropertyChanged("ValorePost");
            }
        }

        /// <summary>
        /// Same rule as ValorePreRef, using ValorePost. Example: ValoreRef 4.0 and ValorePost 3.4
        /// give 85.
        /// </summary>
        private Double? m_ValorePostRef;
        /// <summary>
        /// Percentuale del ValorePost sul ValoreRef
        /// </summary>
        public Double? ValorePostRef
        {
            get { return m_ValorePostRef; }
            set { 
                m_ValorePostRef = value;
                OnPropertyChanged("ValorePostRef");
            }
        }

        private Double? m_ValorePost2;
        /// <summary>
        /// Valore di forced vita capacity del paziente, post aerosol (dopo il test d'inversione)
        /// </summary>
        public Double? ValorePost2
        {
            get { return m_ValorePost2; }
            set { 
                m_ValorePost2 = value;
                OnPropertyChanged("ValorePost2");
            }
        }

        /// <summary>
        /// This is a copy of the group text. Setting IdGruppo does not refresh it, so both must be
        /// set together.
        /// </summary>
        private string m_DescrizioneGruppo;
        /// <summary>
        /// Descrizione del Gruppo. Caricato in modo da non dover caricare anche la lista di gruppi
        /// </summary>
        public string DescrizioneGruppo
        {
            get { return m_DescrizioneGruppo; }
            set { 
                m_DescrizioneGruppo = value;
                OnPropertyChanged("DescrizioneGruppo");
            }
        }

        /// <summary>
        /// IdAna and IdSPD are plain ints, so an id that was never set reads as 0.
        /// </summary>
        private int m_IdAna;
        /// <summary>
        /// Id dell'anagrafica del paziente di cui sono stati registrati i valori
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdSPD;
        /// <summary>
        /// Id della prestazione di medicina del territorio a cui si riferiscono i valori registrati
        /// </summary>
        public int IdSPD
        {
            get { return m_IdSPD; }
            set
            {
                m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }
        #endregion
    }
}
