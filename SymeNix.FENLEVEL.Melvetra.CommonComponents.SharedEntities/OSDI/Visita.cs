/*
 * Holds one visit on a Percorso: its ids, date and notes, the Sezioni collection, a separate Esito
 * section, the path's start and end dates, and several boolean flags. Setters store the value and
 * then pass the property name to OnPropertyChanged. The three computed flags at the end are
 * read-only, excluded from JSON, and derived only from DataFine, IsUltimaData and IsFinePercorso.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Mapping;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Visita : BaseModel
    {
        #region Variabili Private

        private int m_IdVisitaPercorso;
        private int m_IdPercorsoDato;
        private Int16 m_IdPercorso;
        private DateTime m_DataVisita;
        private ObservableCollection<Sezione> m_Sezioni;
        private Sezione m_Esito;
        private string m_Note;
        private DateTime m_DataInizio;
        private DateTime m_DataFine;
        private bool m_IsInizioPercorso;
        private bool m_IsFinePercorso;
        private bool m_IsUltimaData;
        private short? m_Stato;
        private bool m_Flags;
        private string m_NomePercorso;
        
        #endregion

        #region Ctor

        /// <summary>
        /// Sezioni and Note start as an empty collection and an empty string, so bindings and
        /// string operations work on a fresh instance. Esito stays null until assigned.
        /// </summary>
        public Visita()
        {
            Sezioni = new ObservableCollection<Sezione>();
            Note = "";
        }

        #endregion

        #region Proprietà Default

        public int IdVisitaPercorso
        {
            get { return m_IdVisitaPercorso; }
            set { m_IdVisitaPercorso = value; OnPropertyChanged("IdVisitaPercorso"); }
        }

        public int IdPercorsoDato
        {
            get { return m_IdPercorsoDato; }
            set { m_IdPercorsoDato = value; OnPropertyChanged("IdPercorsoDato"); }
        }

        /// <summary>
        /// This is Int16, while Percorso.IdPercorso is int, so copying a Percorso id into it needs
        /// an explicit conversion.
        /// </summary>
        public Int16 IdPercorso
        {
            get { return m_IdPercorso; }
            set { m_IdPercorso = value; OnPropertyChanged("IdPercorso"); }
        }

        public DateTime DataVisita
        {
            get { return m_DataVisita; }
            set { m_DataVisita = value; OnPropertyChanged("DataVisita"); }
        }

        public ObservableCollection<Sezione> Sezioni
        {
            get { return m_Sezioni; }
            set { m_Sezioni = value; OnPropertyChanged("Sezioni"); }
        }

        public Sezione Esito
        {
            get { return m_Esito; }
            set { m_Esito = value; OnPropertyChanged("Esito"); }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }

        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set { m_DataInizio = value; OnPropertyChanged("DataInizio"); }
        }

        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue, which IsPercorsoChiuso reads as
        /// open.
        /// </summary>
        public DateTime DataFine
        {
            get { return m_DataFine; }
            set { m_DataFine = value; OnPropertyChanged("DataFine"); }
        }

        public bool IsInizioPercorso
        {
            get { return m_IsInizioPercorso; }
            set { m_IsInizioPercorso = value; OnPropertyChanged("IsInizioPercorso"); }
        }

        public bool IsFinePercorso
        {
            get { return m_IsFinePercorso; }
            set { m_IsFinePercorso = value; OnPropertyChanged("IsFinePercorso"); }
        }

        public bool IsUltimaData
        {
            get { return m_IsUltimaData; }
            set { m_IsUltimaData = value; OnPropertyChanged("IsUltimaData"); }
        }

        public short? Stato
        {
            get { return m_Stato; }
            set { m_Stato = value; OnPropertyChanged("Stato"); }
        }

        /// <summary>
        /// A bool here, unlike the int Flags of Percorso.
        /// </summary>
        public bool Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; OnPropertyChanged("Flags"); }
        }

        public string NomePercorso
        {
            get { return m_NomePercorso; }
            set { m_NomePercorso = value; OnPropertyChanged("NomePercorso"); }
        }

        /// <summary>
        /// True only for a visit flagged IsUltimaData while IsFinePercorso is still false. Neither
        /// input setter passes this name to OnPropertyChanged.
        /// </summary>
        [JsonIgnore]
        public bool IsChiudibile { get { return (IsUltimaData) && (!IsFinePercorso); } }

        /// <summary>
        /// Any DataFine on or after the year-1900 cutoff counts as closed. The default
        /// DateTime.MinValue of an unset DataFine falls before it, so IsPercorsoChiuso is false and
        /// IsPercorsoAperto is true.
        /// </summary>
        [JsonIgnore]
        public bool IsPercorsoChiuso { get { return (DataFine >= new DateTime(1900, 1, 1)); } }

        [JsonIgnore]
        public bool IsPercorsoAperto { get { return (!IsPercorsoChiuso); } }

        #endregion
    }
}
