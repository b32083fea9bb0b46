/*
 * Holds one dashboard row: an IdFarm with its Descrizione, amounts for seven named slots plus
 * Totale, and a TipoIns code. Each amount setter stores the raw value, but each getter returns
 * null when the stored value is null or exactly 0.0, so a zero shows as an empty cell rather than
 * as 0. Totale is stored like the other amounts and is not computed from the slots here.
 */
using System;
using _Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

using _D = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class PrescrizioneDashBord : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IdFarm;
        public Int32 IdFarm
        {
            get { return m_IdFarm; }
            set
            { 
                m_IdFarm = value;
                this.OnPropertyChanged("IdFarm");
            }
        }

        private String m_Descrizione;
        public String Descrizione
        {
            get { return m_Descrizione; }
            set
            { 
                m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        private Double? m_Colazione;
        public Double? Colazione
        {
            // Example: setting 0.0 reads back as null, while 2.5 reads back as 2.5. The setter
            // keeps 0.0, so zero does not survive a write-then-read, and the notification is still
            // raised even though the value a reader sees stays null.
            get { return (m_Colazione == 0.0 || m_Colazione == null) ? null : m_Colazione; }
            set
            { 
                m_Colazione  = value;
                this.OnPropertyChanged("Colazione");
            }
        }

        private Double? m_SPMattutino;
        public Double? SPMattutino
        {
            get { return (m_SPMattutino == 0.0 || m_SPMattutino == null) ? null : m_SPMattutino; }
            set
            { 
                m_SPMattutino = value;
                this.OnPropertyChanged("SPMattutino");
            }
        }

        private Double? m_Pranzo;
        public Double? Pranzo
        {
            get { return (m_Pranzo == 0.0 || m_Pranzo == null) ? null : m_Pranzo; }
            set
            { 
                m_Pranzo = value;
                this.OnPropertyChanged("Pranzo");
            }
        }

        private Double? m_Merenda;
        public Double? Merenda
        {
            get { return (m_Merenda == 0.0 || m_Merenda == null) ? null : m_Merenda; }
            set
            { 
                m_Merenda = value;
                this.OnPropertyChanged("Merenda");
            }
        }

        private Double? m_Cena;
        public Double? Cena
        {
            get { return (m_Cena == 0.0 || m_Cena == null) ? null : m_Cena; }
            set
            { 
                m_Cena = value;
                this.OnPropertyChanged("Cena");
            }
        }

        private Double? m_PrimaDiCoricarsi;
        public Double? PrimaDiCoricarsi
        {
            get { return (m_PrimaDiCoricarsi == 0.0 || m_PrimaDiCoricarsi == null) ? null : m_PrimaDiCoricarsi; }
            set
            { 
                m_PrimaDiCoricarsi = value;
                this.OnPropertyChanged("PrimaDiCoricarsi");
            }
        }

        private Double? m_Notte;
        public Double? Notte
        {
            get { return (m_Notte == 0.0 || m_Notte == null) ? null : m_Notte; }
            set
            { 
                m_Notte = value;
                this.OnPropertyChanged("Notte");
            }
        }

        private Double? m_Totale;
        public Double? Totale
        {
            // Not summed from the slots here. It follows the same zero-to-null rule, so a total of
            // 0.0 also reads as null.
            get { return (m_Totale == 0.0 || m_Totale == null) ? null : m_Totale; }
            set
            { 
                m_Totale = value;
                this.OnPropertyChanged("Totale");
            }
        }

        /// <summary>
        /// The backing field is public, so code that writes m_TipoIns directly changes the value
        /// without raising the TipoIns notification. TipoIns has no zero-to-null mapping, so 0
        /// reads back as 0.
        /// </summary>
        public Int16? m_TipoIns;
        public Int16? TipoIns
        {
            get { return m_TipoIns; }
            set
            {
                m_TipoIns = value;
                OnPropertyChanged("TipoIns");
            }
        }


        #endregion
    }
}
