/*
 * Holds one IdAna-keyed record with a required DataInizio, an optional DataFine and an optional
 * short GesIntegrata; each setter stores the value and then calls OnPropertyChanged with the
 * property's own name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class GestioneIntegrata : BaseModel
    {
        private int m_IdAna;
        private DateTime m_DataInizio;
        /// <summary>
        /// Null means DataFine is not set. DataInizio cannot be null and reads DateTime.MinValue
        /// until it is assigned.
        /// </summary>
        private DateTime? m_DataFine;
        private short? m_GesIntegrata;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set { m_DataInizio = value; OnPropertyChanged("DataInizio"); }
        }
        public DateTime? DataFine
        {
            get { return m_DataFine; }
            set { m_DataFine = value; OnPropertyChanged("DataFine"); }
        }
        public short? GesIntegrata
        {
            get { return m_GesIntegrata; }
            set { m_GesIntegrata = value; OnPropertyChanged("GesIntegrata"); }
        }
    }
}
