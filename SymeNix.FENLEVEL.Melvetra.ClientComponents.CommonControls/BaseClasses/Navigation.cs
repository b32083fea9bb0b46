using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses
{
    /// <summary>
    /// The pages a ContentNavigator can show. The programs name some pages differently; names
    /// that mean the same page share one value, so a page requested under one name meets the
    /// Navigator case written under the other.
    /// </summary>
    public enum Pages
    {
        /// <summary>Empty frame.</summary>
        BlankPage = 0,
        EmptyPage = BlankPage,
        None = BlankPage,

        /// <summary>Keep the page the frame already shows.</summary>
        KeepCurrent = 1,
        Back = KeepCurrent,

        /// <summary>A frame the request leaves as it is: the OneClick Navigator keeps its page.</summary>
        NotChanged = -1,

        Login = 2,
        LoginPage = Login,
        LOGIN = Login,

        /// <summary>
        /// The program's main page: drug-catalogue update in MyStarConnectMelvetra, patient search
        /// in OneClick. PgLogin asks for it after a successful login.
        /// </summary>
        MainPage = 3,
        PgMainMenu = MainPage,
        AggiornamentoFarmaci = MainPage,
        PgAvviaRicerca = MainPage,

        /// <summary>Patient list shown by OneClick when the search ends.</summary>
        PgListaPazienti = 4,
        InterfacciaDiBase = PgListaPazienti,

        /// <summary>
        /// Side frames named by PgLogin after a successful login. No Navigator shows a page for
        /// it, so the side frames are left empty; it is not Login, whose Navigator case would open
        /// login pages beside the main page and clear the single sign-on session just set.
        /// </summary>
        PgLogin,
        ASSISTENZATECNICA,
        Anagrafica,
        WelcomePage,
        HomePage,
        Patients,
        PatientSummary,
        Psy,
        PsyPatient,
        PRO,
        CiclorPatients,
        CiclorDettaglioPaziente,
        CiclorPrenotaMonitoraggio,
        CiclorDatiContatto,
        GlicemiaAlerts,
        GlicemiaPatients,
        GlicemiaPatientSummary,
        GlicemiaControlPlan,
        GlicemiaJournal,
        GlicemiaGroupPatients,
        GlicemiaGroupPatientSummary,
        Device,
        DevicePatients,
        DeviceGroupPatients,
        BroncoDilatatore,
        Statistics,
        SpirometriaPatientList,
        SpirometriaAndamento
    }

    /// <summary>Windows a ContentNavigator can show through ShowWindow.</summary>
    public enum enWindows
    {
        None
    }

    /// <summary>Kinds of change a page can dispatch to the other pages shown.</summary>
    public enum PageNotifications
    {
        CancelNavigation
    }

    /// <summary>Implemented by pages that may refuse to be left (e.g. unsaved changes).</summary>
    public interface ICheckCanLeavePage
    {
        bool CanLeavePage();
    }

    /// <summary>One change dispatched between pages: what happened and its data.</summary>
    public class DispatchedObject
    {
        public DispatchedObject(PageNotifications Notification, object Value)
        {
            this.Notification = Notification;
            this.Value = Value;
        }

        public PageNotifications Notification { get; private set; }

        public object Value { get; private set; }
    }

    public class DispatchChangesEventArgs : EventArgs
    {
        public DispatchChangesEventArgs(DispatchedObject DispatchedObject)
        {
            this.DispatchedObject = DispatchedObject;
        }

        public DispatchedObject DispatchedObject { get; private set; }
    }

    /// <summary>
    /// A navigation request: the pages for the three frames, which of them changed, and whether a
    /// listener cancelled it.
    /// </summary>
    public class ContentNavigationEventArgs : EventArgs
    {
        public bool CancelNavigation { get; set; }

        public BasePage FromPage { get; set; }

        public BasePage ToPage { get; set; }

        public BasePage LeftPage { get; set; }

        public BasePage RightPage { get; set; }

        public bool IsToPageChanged { get; set; }

        public bool IsLeftPageChanged { get; set; }

        public bool IsRightPageChanged { get; set; }

        public Pages MainPage { get; set; }
    }

    /// <summary>
    /// Base of the programs' Navigator: turns Pages values into page instances and tells the main
    /// window, through OnRequestToNavigate (which may cancel) and OnNavigateTo, what to show.
    /// </summary>
    public abstract class ContentNavigator
    {
        public event EventHandler<ContentNavigationEventArgs> OnRequestToNavigate;

        public event EventHandler<ContentNavigationEventArgs> OnNavigateTo;

        public event EventHandler<DispatchChangesEventArgs> OnDispatchChanges;

        /// <summary>Main page of the last accepted request.</summary>
        public Pages CurrentPageType { get; protected set; }

        public abstract bool GotoPage(BasePage SourcePage, Pages MainPage, Pages LeftPage = Pages.BlankPage, Pages RightPage = Pages.BlankPage);

        public abstract void NotifyChanges(object sender, DispatchChangesEventArgs e);

        public abstract TOutput ShowWindow<TInput, TOutput>(enWindows Window, TInput InputValue);

        /// <summary>Raises OnDispatchChanges, which the main window forwards to the pages shown.</summary>
        public void DispatchChanges(object sender, DispatchChangesEventArgs e)
        {
            var handler = OnDispatchChanges;
            if (handler != null)
                handler(sender, e);
        }

        protected void OnRequestToNavigateChanged(object sender, ContentNavigationEventArgs e)
        {
            var handler = OnRequestToNavigate;
            if (handler != null)
                handler(sender, e);
        }

        protected void OnNavigateToChanged(object sender, ContentNavigationEventArgs e)
        {
            var handler = OnNavigateTo;
            if (handler != null)
                handler(sender, e);
        }
    }
}
