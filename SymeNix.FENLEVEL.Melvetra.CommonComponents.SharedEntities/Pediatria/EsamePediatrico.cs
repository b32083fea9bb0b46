/*
 * Holds one measured value for an IdAna: the exam's Descrizione and UM, an optional IdLab and
 * IdEvento, an IdValore, the Data and a nullable Valore. Setters store and then pass their own
 * names to OnPropertyChanged. DescrCompleta is the only derived member and is excluded from JSON.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class EsamePediatrico : BaseModel
    {
        #region Variabili Private

        private string m_Descrizione;
        private int? m_IdLab;
        private string m_UM;
        private int m_IdAna;
        private int m_IdValore;
        private DateTime m_Data;
        private double? m_Valore;
        private int? m_IdEvento;

        #endregion

        #region Proprietà Pubbliche

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        public int? IdLab
        {
            get { return m_IdLab; }
            set { m_IdLab = value; OnPropertyChanged("IdLab"); }
        }

        /// <summary>
        /// Built on each read: a null or empty UM gives Descrizione alone; otherwise the
        /// description is followed by the unit in brackets, so UM "cm" adds " [cm]". The UM and
        /// Descrizione setters do not pass this name to OnPropertyChanged.
        /// </summary>
        [JsonIgnore]
        public string DescrCompleta 
        { 
            get
            {
                return string.IsNullOrEmpty(UM) ? Descrizione : string.Format("{0} [{1}]", Descrizione, UM);
            }
        }

        public string UM
        {
            get { return m_UM; }
            set { m_UM = value; OnPropertyChanged("UM"); }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public int IdValore
        {
            get { return m_IdValore; }
            set { m_IdValore = value; OnPropertyChanged("IdValore"); }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        /// <summary>
        /// Nullable, so a record with no reading keeps null rather than 0.
        /// </summary>
        public double? Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        #endregion
    }
}
