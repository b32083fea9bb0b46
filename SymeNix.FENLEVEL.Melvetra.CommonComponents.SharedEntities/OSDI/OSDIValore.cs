/*
 * Holds the state of one answered item: the ids tying it to a section, a question and a visit, the
 * chosen IdRispostaMultipla, a collection of RispostaMultipla options, and two display settings,
 * CanCheck and FontWeight. Each setter writes its field and then passes its own name to
 * OnPropertyChanged. No property is derived from another.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Interfaces;
using System.Windows;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class OSDIValore : BaseModel 
    {
        #region Variabili Private

        private int m_IdSezione;
        private string m_DescrDomanda;
        private int m_IdVisitaPercorso;        
        private int m_IdDomanda;
        private int? m_IdRispostaMultipla;
        private ObservableCollection<RispostaMultipla> m_Risposte;
        private bool m_RisposteMultiple;
        private bool m_CanCheck;
        private FontWeight m_FontWeight;        

        #endregion

        /// <summary>
        /// CanCheck is set through the property rather than the field, so a new instance starts
        /// with it true and OnPropertyChanged is already called once during construction. Risposte
        /// stays null until assigned.
        /// </summary>
        public OSDIValore()
        {
            CanCheck = true;
        }

        #region Proprietà Pubbliche

        public int IdSezione
        {
            get { return m_IdSezione; }
            set { m_IdSezione = value;  OnPropertyChanged("IdSezione"); }
        }
        public string DescrDomanda
        {
            get { return m_DescrDomanda; }
            set { m_DescrDomanda = value; OnPropertyChanged("DescrDomanda"); }
        }

        public int IdVisitaPercorso
        {
            get { return m_IdVisitaPercorso; }
            set { m_IdVisitaPercorso = value; OnPropertyChanged("IdVisitaPercorso"); }
        }
        public int IdDomanda
        {
            get { return m_IdDomanda; }
            set { m_IdDomanda = value; OnPropertyChanged("IdDomanda"); }
        }
        public int? IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set { m_IdRispostaMultipla = value; OnPropertyChanged("IdRispostaMultipla"); }
        }
        /// <summary>
        /// Replacing the whole collection passes "Risposte" to OnPropertyChanged. Adding or
        /// removing items goes through the ObservableCollection's own change events instead.
        /// </summary>
        public ObservableCollection<RispostaMultipla> Risposte
        {
            get { return m_Risposte; }
            set { m_Risposte = value; OnPropertyChanged("Risposte"); }
        }
        public bool RisposteMultiple
        {
            get { return m_RisposteMultiple; }
            set { m_RisposteMultiple = value; OnPropertyChanged("RisposteMultiple"); }
        }
        
        public bool CanCheck
        {
            get { return m_CanCheck;  }
            set { m_CanCheck = value; OnPropertyChanged("CanCheck"); }
        }

        public FontWeight FontWeight
        {
            get { return m_FontWeight; }
            set { m_FontWeight = value; OnPropertyChanged("FontWeight"); }
        }

        #endregion
    }
}
