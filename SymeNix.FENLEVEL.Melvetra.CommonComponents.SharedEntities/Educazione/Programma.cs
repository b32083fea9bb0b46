/*
 * Describes the schedule of an educational programme: appointment count, cadence, attendance
 * count, a note and free-text details, each raising a change notification when set. The
 * constructor fills in defaults, so a new programme starts with one appointment, a cadence of 1
 * and a fill-in template for the details text.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

    #region Programma
    public class Programma : BaseModel
    {
        #region member variables
        int m_numeroAppuntamenti;
        int m_IdEPP;
        int m_IdEPD;
        int m_IdEP;
        /// <summary>
        /// Nullable, so an attendance count can be absent, unlike the appointment count.
        /// </summary>
        int? m_numeroPrezenze;
        int m_cadenza;
        string m_nota;
        string m_dettaglio;
        string m_dettagliopresenze;

        #endregion

        #region public properties

        public int numeroAppuntamenti
        {
            get { return m_numeroAppuntamenti; }
            set
            {
                m_numeroAppuntamenti = value;
                OnPropertyChanged("numeroAppuntamenti");
            }
        }

        public int IdEPP
        {
            get { return m_IdEPP; }
            set
            {
                m_IdEPP = value;
                OnPropertyChanged("IdEPP");
            }
        }

        public int IdEPD
        {
            get { return m_IdEPD; }
            set
            {
                m_IdEPD = value;
                OnPropertyChanged("IdEPD");
            }
        }

        public int IdEP
        {
            get { return m_IdEP; }
            set
            {
                m_IdEP = value;
                OnPropertyChanged("IdEP");
            }
        }

        public int? numeroPrezenze
        {
            get { return m_numeroPrezenze; }
            set
            {
                m_numeroPrezenze = value;
                OnPropertyChanged("numeroPrezenze");
            }
        }

        /// <summary>
        /// Defaults to 1 in the constructor; its unit is not defined here.
        /// </summary>
        public int cadenza
        {
            get { return m_cadenza; }
            set
            {
                m_cadenza = value;
                OnPropertyChanged("cadenza");
            }
        }

        public string nota
        {
            get { return m_nota; }
            set
            {
                m_nota = value;
                OnPropertyChanged("nota");
            }
        }

        public string dettaglio
        {
            get { return m_dettaglio; }
            set
            {
                m_dettaglio = value;
                OnPropertyChanged("dettaglio");
            }
        }

        public string dettaglioPresenze
        {
            get { return m_dettagliopresenze; }
            set
            {
                m_dettagliopresenze = value;
                OnPropertyChanged("dettaglioPresenze");
            }
        }
        #endregion

        public Programma()
        {
            // Defaults are assigned through the setters, so notifications fire even though nothing
            // is bound yet.
            numeroAppuntamenti = 1;
            cadenza = 1;
            // Template text with underscore blanks for date, time and place, then a blank line and
            // a closing paragraph; Environment.NewLine supplies the platform's line break.
            dettaglio = "Gli incontri avranno inizio il giorno __/__/____ alle ore __:__ presso __________________" + Environment.NewLine + Environment.NewLine + "Al termine del percorso educativo è previsto un incontro di verifica che si ripeterà a tre/sei/nove/dodici mesi";
        }
    }
    #endregion
}
