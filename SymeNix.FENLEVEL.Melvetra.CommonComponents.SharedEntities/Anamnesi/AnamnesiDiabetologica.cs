/*
 * Holds one record as private fields, each exposed through a property. Each setter stores the
 * value and then calls the inherited OnPropertyChanged with the property's own name. Setters
 * neither validate nor compare with the previous value, so assigning the same value again still
 * makes the call. Nothing here converts or derives values; the object only carries the data that
 * callers set.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class AnamnesiDiabetologica : BaseModel
    {
        #region Private Member

        private int m_IdAna;
        /// <summary>
        /// Data is a non-nullable DateTime, so a new instance reads DateTime.MinValue until it is
        /// set, unlike DataInizioIns and DataCreazione, which stay null.
        /// </summary>
        private DateTime m_Data;
        /// <summary>
        /// TipoDiabete is non-nullable here, so an unset type reads 0; AnamnesiFamiliare keeps its
        /// TipoDiabete as short? instead.
        /// </summary>
        private short m_TipoDiabete;
        private string m_Nota;
        private DateTime? m_DataInizioIns;
        private bool m_IsDataPrimaVisita;
        private int? m_IdEvento;
        private bool m_IsDeleted;
        private DateTime? m_DataCreazione;
        
        #endregion

        /// <summary>
        /// Costruttore
        /// </summary>
        public AnamnesiDiabetologica() 
        { 
            // The assignment goes through the property rather than the field, so construction
            // already makes one OnPropertyChanged call for Nota, even though the field was null
            // anyway.
            Nota = null;
        }

        #region Public Property

        public int IdAna
        {
            get { return this.m_IdAna; }
            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public DateTime Data
        {
            get { return this.m_Data; }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        public short TipoDiabete
        {
            get { return this.m_TipoDiabete; }
            set
            {
                this.m_TipoDiabete = value;
                OnPropertyChanged("TipoDiabete");
            }
        }

        public string Nota
        {
            get { return this.m_Nota; }
            set
            {
                this.m_Nota = value;
                OnPropertyChanged("Nota");
            }
        }

        public DateTime? DataInizioIns
        {
            get { return this.m_DataInizioIns; }
            set
            {
                this.m_DataInizioIns = value;
                OnPropertyChanged("DataInizioIns");
            }
        }

        public bool IsDataPrimaVisita
        {
            get { return this.m_IsDataPrimaVisita; }
            set
            {
                this.m_IsDataPrimaVisita = value;
                OnPropertyChanged("IsDataPrimaVisita");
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
