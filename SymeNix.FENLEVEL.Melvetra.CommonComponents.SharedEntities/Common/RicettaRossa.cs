/*
 * Holds one bindable record keyed by IdAna and IdRicetta, carrying a TipoRicettaRossa kind, a
 * date, text fields, an optional DurataPiano and a collection of RicettaRossaDato rows. Each
 * setter stores its value and passes the literal property name to OnPropertyChanged from
 * BaseModel.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class RicettaRossa : BaseModel
    { 
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// RicettaRossaDato has its own IdAna and IdRicetta, and nothing in this class copies these
        /// values into the items of Dati.
        /// </summary>
        private int m_IdRicetta;
        public int IdRicetta
        {
            get { return m_IdRicetta; }
            set
            {
                m_IdRicetta = value;
                this.OnPropertyChanged("IdRicetta");
            }
        }

        private TipoRicettaRossa m_IdModulo;
        public TipoRicettaRossa IdModulo
        {
            get { return m_IdModulo; }
            set
            {
                m_IdModulo = value;
                this.OnPropertyChanged("IdModulo");
            }
        }

        /// <summary>
        /// A DateTime that is never assigned stays at DateTime.MinValue, since the field has no
        /// initializer.
        /// </summary>
        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        private Nullable<int> m_DurataPiano;
        public Nullable<int> DurataPiano
        {
            get { return m_DurataPiano; }
            set
            {
                m_DurataPiano = value;
                this.OnPropertyChanged("DurataPiano");
            }
        }

        private string m_Diagnosi;
        public string Diagnosi
        {
            get { return m_Diagnosi; }
            set
            {
                m_Diagnosi = value;
                this.OnPropertyChanged("Diagnosi");
            }
        }

        /// <summary>
        /// The setter notifies only when the whole collection is replaced; adds and removes inside
        /// it are reported by ObservableCollection itself, and the setter accepts null.
        /// </summary>
        private ObservableCollection<RicettaRossaDato> m_Dati;
        public ObservableCollection<RicettaRossaDato> Dati
        {
            get { return m_Dati; }
            set
            {
                m_Dati = value;
                this.OnPropertyChanged("Dati");
            }
        }

        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set
            {
                m_IsEditing = value;
                this.OnPropertyChanged("IsEditing");
            }
        }

        /// <summary>
        /// Starts Dati as an empty collection so rows can be added to a new instance without a null
        /// check; the assignment goes through the setter and so also notifies Dati.
        /// </summary>
        public RicettaRossa()
        {
            Dati = new ObservableCollection<RicettaRossaDato>();
        }
    }
}
