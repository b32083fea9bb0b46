/*
 * Navigator turns page enum requests into BasePage instances for three slots: main, left and
 * right. It raises the request-to-navigate event so handlers can cancel, then commits the request
 * and raises the navigate-to event. m_LastRequest is the shared state: it supplies the pages that
 * stay in slots left unchanged and the pages that NotifyChanges forwards to.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti;
using SymeNix.OneClick;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class Navigator : ContentNavigator
    {
        public override bool GotoPage(BasePage SourcePage, Pages MainPage, Pages LeftPage = Pages.NotChanged, Pages RightPage = Pages.NotChanged)
        {
            // CancelNavigation starts false; a handler of the request event can set it to true to
            // stop the navigation.
            ContentNavigationEventArgs e = new ContentNavigationEventArgs
            {
                CancelNavigation = false,
                FromPage = SourcePage
            };

            // A slot left as NotChanged keeps the page it shows and is not reported as changed.
            e.ToPage = GetPageFromEnum(MainPage, m_LastRequest.ToPage);
            e.LeftPage = GetPageFromEnum(LeftPage, m_LastRequest.LeftPage);
            e.RightPage = GetPageFromEnum(RightPage, m_LastRequest.RightPage);

            // Each slot is compared with the last committed page. A page kept by GetPageFromEnum
            // is the same instance and counts as unchanged, while a newly created page counts as
            // changed.
            e.IsToPageChanged   = ! ( e.ToPage   == m_LastRequest.ToPage );
            e.IsLeftPageChanged = ! ( e.LeftPage == m_LastRequest.LeftPage );
            e.IsRightPageChanged = !(e.RightPage == m_LastRequest.RightPage);

            e.MainPage = MainPage;


            OnRequestToNavigateChanged(SourcePage, e);
            // On cancel, m_LastRequest is left untouched, so the previous pages stay current and
            // any pages created for this request are dropped.
            if (e.CancelNavigation)
            {
                return false;
            }

            m_LastRequest = e;
            // Stores the enum that was requested, which can be NotChanged or Back rather than a
            // concrete page.
            CurrentPageType = e.MainPage;

            OnNavigateToChanged(SourcePage, e);
            return true;

        }

        public override void NotifyChanges(object sender, DispatchChangesEventArgs e)
        {
            // Forwards changes to each filled slot except the page that sent them, so a page never
            // receives its own changes.
            if (m_LastRequest.ToPage != null && m_LastRequest.ToPage != sender)
                m_LastRequest.ToPage.OnReceiveChanges(sender, e);
            if (m_LastRequest.LeftPage != null && m_LastRequest.LeftPage != sender)
                m_LastRequest.LeftPage.OnReceiveChanges(sender, e);
            if (m_LastRequest.RightPage != null && m_LastRequest.RightPage != sender)
                m_LastRequest.RightPage.OnReceiveChanges(sender, e);
        }

        /// <summary>
        /// Reuses the current page when it is already of the requested type, so its state is kept.
        /// Back is handled the same as NotChanged and keeps no history. Any enum value not listed
        /// returns null, which empties that slot.
        /// </summary>
        BasePage GetPageFromEnum(Pages Page, BasePage CurrentPage = null)
        {
            
            switch (Page)
            {
                case Pages.NotChanged:
                case Pages.Back:
                    return CurrentPage;
                case Pages.Login:
                    if ((CurrentPage is PgLogin) == false)
                        return new PgLogin(this);
                    else
                        return CurrentPage;
                case Pages.PgAvviaRicerca:
                    if ((CurrentPage is PgAvviaRicerca) == false)
                        return new PgAvviaRicerca(this);
                    else
                        return CurrentPage;


                case Pages.PgListaPazienti:
                    if ((CurrentPage is PgListaPazienti) == false)
                        return new PgListaPazienti(this);
                    else
                        return CurrentPage;
            }

            return null;
            
        }

        /// <summary>
        /// Opens no window and always returns the default value of TOutput.
        /// </summary>
        public override TOutput ShowWindow<TInput, TOutput>(enWindows Window, TInput InputValue)
        {
            return default(TOutput);
        }

        /// <summary>
        /// Starts as a newly constructed args object, which the first GotoPage call compares
        /// against before replacing it.
        /// </summary>
        private ContentNavigationEventArgs m_LastRequest = new ContentNavigationEventArgs();
    }
}
