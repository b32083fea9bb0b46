namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{    
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;    
    using System.Collections.Generic;

    /// <summary>
    /// Entità che rappresenta la stampa PDF parametrizzata da utilizzare poi in combinazione con TreeView degli esami
    /// </summary>
    public class DataToPrintInput : BaseModel
    {
        /// <summary>
        /// L'assistito di cui fare la stampa
        /// </summary>
        private int m_IdAna;
        public int IdAna { get { return m_IdAna; } set { m_IdAna = value; OnPropertyChanged("IdAna"); } }

        /// <summary>
        /// A public field with no PropertyChanged. The nullable ids let an inner list hold nulls,
        /// and duplicate keys are possible.
        /// </summary>
        public List<KeyValuePair<int, List<int?>>> GruppiEsami;

        /// <summary>
        /// Le date da stampare
        /// </summary>                
        private EnumPeriodo m_DateDaStampare;
        public EnumPeriodo DateDaStampare { get { return m_DateDaStampare; } set { m_DateDaStampare = value; OnPropertyChanged("DateDaStampare"); } }
        /// <summary>
        /// Le eventuali date selezionate
        /// solo nel caso di EnumPeriodo.D_Selezioanta
        /// </summary>      
        private DateRange m_DateRange;
        /// <summary>
        /// Not cleared when DateDaStampare changes, so a stale range can remain set.
        /// </summary>
        public DateRange DateRange { get { return m_DateRange; } set { m_DateRange = value; OnPropertyChanged("DateRange"); } }

        /// <summary>
        /// Se bisogna stampare l'Anagrafica dell'Assistito
        /// </summary>
        private bool m_StampaAnagrafica;
        /// <summary>
        /// Invariant: StampaAnagraficaCampiVuoti implies StampaAnagrafica. Turning this off also
        /// clears StampaAnagraficaCampiVuoti and raises its change after this one. The other setter
        /// only reacts to true, so there is no loop.
        /// </summary>
        public bool StampaAnagrafica { get { return m_StampaAnagrafica; } set { m_StampaAnagrafica = value; OnPropertyChanged("StampaAnagrafica"); if (!value) this.StampaAnagraficaCampiVuoti = false; } }
        /// <summary>
        /// Se Bisogna stampare anche i campi vuoti
        /// </summary>
        private bool m_StampaAnagraficaCampiVuoti;
        /// <summary>
        /// Turning on blank fields forces StampaAnagrafica on. StampaAnagrafica only reacts to
        /// false, so this cannot loop back.
        /// </summary>
        public bool StampaAnagraficaCampiVuoti { get { return m_StampaAnagraficaCampiVuoti; } set { m_StampaAnagraficaCampiVuoti = value; OnPropertyChanged("StampaAnagraficaCampiVuoti"); if (value) this.StampaAnagrafica = true; } }

        /// <summary>
        /// Il tipo di stampa prescrizioni
        /// </summary>
        private List<StampePrescrizioni> m_StampePrescrizioni;
        /// <summary>
        /// Only replacing the list raises PropertyChanged. Adding to or removing from it raises
        /// nothing. The same holds for StampeAnamnesi.
        /// </summary>
        public List<StampePrescrizioni> StampePrescrizioni { get { return m_StampePrescrizioni; } set { m_StampePrescrizioni = value; OnPropertyChanged("StampePrescrizioni"); } }
        /// <summary>
        /// Il tipo di stampa anamnesi
        /// </summary>
        private List<StampeAnamnesi> m_StampeAnamnesi;
        public List<StampeAnamnesi> StampeAnamnesi { get { return m_StampeAnamnesi; } set { m_StampeAnamnesi = value; OnPropertyChanged("StampeAnamnesi"); } }

        /// <summary>
        /// Se stampare ogni visita su pagine diverse a seconda del preservizio
        /// </summary>
        private bool m_NuovaPaginaAdOgniVisita;
        /// <summary>
        /// Invariant: NuovaPaginaAdOgniVisita implies NuovaPaginaAdOgniSezione, so a new page per
        /// visit also forces a new page per section.
        /// </summary>
        public bool NuovaPaginaAdOgniVisita { get { return m_NuovaPaginaAdOgniVisita; } set { m_NuovaPaginaAdOgniVisita = value; OnPropertyChanged("NuovaPaginaAdOgniVisita"); if (value) this.NuovaPaginaAdOgniSezione = true; } }
        /// <summary>
        /// Se stampare ogni sezione (anamnesi, file, complicanze, esami, .....) su pagine diverse a seconda del preservizio
        /// </summary>
        private bool m_NuovaPaginaAdOgniSezione;
        /// <summary>
        /// Turning off the new page per section also turns off the new page per visit. Each setter
        /// reacts to only one value, so the pair never loops.
        /// </summary>
        public bool NuovaPaginaAdOgniSezione { get { return m_NuovaPaginaAdOgniSezione; } set { m_NuovaPaginaAdOgniSezione = value; OnPropertyChanged("NuovaPaginaAdOgniSezione"); if (!value) this.NuovaPaginaAdOgniVisita = false; } }

        /// <summary>
        /// Se escludere nella stampa lo storico dei preservizi precedenti e visualizzare soltanto il primo preservizio visibile
        /// </summary>
        private bool m_EscludiStorico;
        public bool EscludiStorico { get { return m_EscludiStorico; } set { m_EscludiStorico = value; OnPropertyChanged("EscludiStorico"); } }

        /// <summary>
        /// A public field with no notification, null until set.
        /// </summary>
        public List<short> IdSchede;               
    }
}
