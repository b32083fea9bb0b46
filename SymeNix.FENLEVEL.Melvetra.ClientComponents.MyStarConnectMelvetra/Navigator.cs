using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using CymeDor;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>Gestisce la navigazione tra le pagine nel caso di apertura stand-alone. Spesso le richieste di navigazione arrivano da moduli specifici ad una specifica pagina che devono visualizzare.</summary>
    public class Navigator : ContentNavigator
    {
        /// <summary>
        /// Starts with all frames null, so the first request marks every non-blank frame as
        /// changed.
        /// </summary>
        private ContentNavigationEventArgs m_LastRequest = new ContentNavigationEventArgs();

        /// <summary>Metodo chiamato quando una pagina ValueReturnSource richiede di navigare ad un nuovo contenuto</summary>
        /// <param name="SourcePage">Pagina sorgente</param>
        /// <param name="MainPage">Pagina visualizzata nel frame principale</param>
        /// <param name="LeftPage">Pagina visualizzata nel frame di sinistra</param>
        /// <param name="RightPage">Pagina visualizzata nel frame di destra</param>
        public override bool GotoPage(BasePage SourcePage, Pages MainPage, Pages LeftPage = Pages.BlankPage, Pages RightPage = Pages.BlankPage)
        {
            ContentNavigationEventArgs eArgs = new ContentNavigationEventArgs { CancelNavigation = false, FromPage = SourcePage };


            // Each frame resolves against the last accepted request, so KeepCurrent reuses that
            // instance and asking again for the page already shown returns the same object.
            eArgs.ToPage     = GetPageFromEnum(MainPage, m_LastRequest.ToPage);
            eArgs.LeftPage   = GetPageFromEnum(LeftPage, m_LastRequest.LeftPage);
            eArgs.RightPage  = GetPageFromEnum(RightPage, m_LastRequest.RightPage);
                                                          
            // These are reference comparisons: asking again for the page already shown gives
            // false, while BlankPage over an empty frame also gives false because both sides are
            // null.
            eArgs.IsToPageChanged    = (eArgs.ToPage != m_LastRequest.ToPage);
            eArgs.IsLeftPageChanged  = (eArgs.LeftPage != m_LastRequest.LeftPage);
            eArgs.IsRightPageChanged = (eArgs.RightPage != m_LastRequest.RightPage);
            
            eArgs.MainPage = MainPage;

            // Listeners may set CancelNavigation here; nothing is stored and no navigation event
            // is raised until this returns.
            OnRequestToNavigateChanged(SourcePage, eArgs);
            if (eArgs.CancelNavigation)
                return false;

            // Only an accepted request becomes the new baseline, so a cancelled one leaves the
            // pages seen by NotifyChanges and by the next KeepCurrent unchanged.
            m_LastRequest = eArgs;
            if (MainPage == Pages.Login || LeftPage == Pages.Login || RightPage == Pages.Login)
                ResetStaticModuleValues();
            CurrentPageType = eArgs.MainPage;
            OnNavigateToChanged(SourcePage, eArgs);

            return true;
        }

        /// <summary>Metodo chiamato quando una pagina modifica le sue dimensioni, devono essere notificate anche alle altre pagina</summary>
        /// <param name="sender">Pagina che genera il cambiamento</param>
        /// <param name="e">Nuove dimenioni</param>
        public override void NotifyChanges(object sender, DispatchChangesEventArgs e)
        {
            // The page that raised the change is skipped so it does not receive its own
            // notification; empty frames (null) are skipped too.
            if ((m_LastRequest.ToPage != null) && (m_LastRequest.ToPage != sender))
                m_LastRequest.ToPage.OnReceiveChanges(sender, e);

            if ((m_LastRequest.LeftPage != null) && (m_LastRequest.LeftPage != sender))
                m_LastRequest.LeftPage.OnReceiveChanges(sender, e);

            if ((m_LastRequest.RightPage != null) && (m_LastRequest.RightPage != sender))
                m_LastRequest.RightPage.OnReceiveChanges(sender, e);
        }

        /// <summary>Dato il codice della pagina ritorna l'istanza specifica, creandola se non e' ancora stata istanziata</summary>
        /// <param name="Page">Enumerativo che specifica la pagina</param>
        /// <param name="CurrentPage">Pagina attualmente visualizzata, se quella richiesta corrisponde</param>
        /// <returns>Istanza della pagina relativa ma abbino nell'enumerativo</returns>
        private BasePage GetPageFromEnum(Pages Page, BasePage CurrentPage = null)
        {
            switch (Page)
            {
                case Pages.BlankPage:   // Se richiedeno una pagina vuota
                    return null;

                case Pages.KeepCurrent: // Se richiedeno di mantenere la pagina attuale
                    return CurrentPage;

                case Pages.Login:  // Se richiedeno la pagina di login
                    // Session user data is cleared in GotoPage once a Login request is accepted,
                    // even when the login page already shown is kept.
                    if (!(CurrentPage is Utenti.PgLogin))
                        return new Utenti.PgLogin(this);
                    else
                        return CurrentPage;
                case Pages.AggiornamentoFarmaci: // Se richiedeno la pagina di aggiornamento farmaci
                    if (!(CurrentPage is PgAggiornamentoFarmaci))
                        return new PgAggiornamentoFarmaci(this);
                    else
                        return CurrentPage;

                // Values not handled here are treated like BlankPage and leave the frame empty.
                default:
                    return null;
            }
        }

        /// <summary>Visualizza una finestre a scelta</summary>
        /// <typeparam name="TInput">Classe che definisce i parametri passati</typeparam>
        /// <typeparam name="TOutput">Classe che definisce il valore di ritorno</typeparam>
        /// <param name="Window">Finestre da visualizzare</param>
        /// <param name="InputValue">Parametri necessari per visualizzare la finestra</param>
        /// <returns>Il valore di ritorno dalla finestra specificata</returns>
        public override TOutput ShowWindow<TInput, TOutput>(enWindows Window, TInput InputValue)
        {
            // No window is shown in stand-alone mode; callers get null for reference types and
            // zero or false for value types.
            return default(TOutput);
        }

        /// <summary>Ripristina alcune variabili di ambiente tipiche del modulo corrente</summary>
        private void ResetStaticModuleValues()
        {
            UserDatiSession.userDati = null;
        }
    }
}
