using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using Newtonsoft.Json.Linq;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti;
using Newtonsoft.Json;
using Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
    // Una volta client e server divisi bisognerà verificare ogni metodo e specificare i casi in cui bisogna ottenere i dati da server o dalla chiave di registro.
    // I casi possono essere visionati dalla chiamata in ClientComponents.Utenti che specificano il valore di ritorno passato dall'helper generico.

    /// <summary>
    /// Questa classe contiene i metodi utilizzati per interfacciarsi col server per la gestione o la ricezione di informazioni relative gli utenti e
    ///  i permessi per la compilazione delle cartelle
    /// </summary>
    public class UtentiDataAccess : LocalDataAccess
    {
        /// <summary>
        /// Prevede che vengano ritornati i centri
        /// Da non utilizzare per la ricerca direttamente, si utilizza questo solo per l'elaborazione dei risultati, per le ricerche guardare il metodo in LOginDataAccess
        /// </summary>
        /// <returns>Un lista completa di centri o una lista vuota</returns>
        public static List<Centro> GetCentri()
        {
            // Local is decided by the LocalDataAccess base. When it is true, the database is read
            // in process through ManagerUtenti. Otherwise the same operation goes to the REST
            // service under the "Utenti" controller.
            if (Local)
            {
                var intTipodb = 0;
                // A missing or non-numeric Tipodb setting makes TryParse fail and leaves intTipodb
                // at 0, so ManagerUtenti is built with 0 rather than failing here. The same
                // pattern repeats in every local branch below.
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetCentri();
                // Only Status.ERROR is turned into an exception. Any other status returns x.Result
                // as it is, so callers must be ready for whatever the manager leaves there.
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetCentri" });
                return x.Result;
            }
            return CallService<List<Centro>>("Utenti", "GetCentri", true, "GET");
        }

        /// <summary>
        /// Gli enti sanitari, letti all'avvio come i centri (prima del login)
        /// </summary>
        /// <returns>Un lista completa di enti sanitari o una lista vuota</returns>
        public static List<EnteSanitario> GetEntiSanitari()
        {
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetEntiSanitari();
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetEntiSanitari" });
                return x.Result;
            }
            return CallService<List<EnteSanitario>>("Utenti", "GetEntiSanitari", true, "GET");
        }

        /// <summary>
        /// Metodo DA NON ESPORTARE IN INTERFACCIA
        /// Verifica se gli dati inseriti dall'utente siano validi.(Suo codice, password e pin codice)
        /// </summary>
        /// <param name="userName">Il suo codice login</param>
        /// <param name="password">La sua password</param>
        /// <param name="idcentro">Il centro selezionato dall'utente</param>
        /// <param name="pinCode">Il suo pinCode, può anche essere vuoto, dipende dalle opzioni del centro</param>
        /// <returns>Un informazioni utente validato ed eventuali azioni, oppure un messaggio di errore di accesso con lista vuota</returns>
        internal static ServiceResultWithAction<UtenteLoginResult, PostLoginAction> LoginLocale(string userName, string password, int idcentro, string pinCode)
        {
            // This method always works on the local database and never checks Local. Login only
            // calls it when Local is true.
            var intTipodb = 0;
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
            var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
            var serviceResult = new ServiceResultWithAction<UtenteLoginResult, PostLoginAction>();
            var login = objManagerUtenti.DoLogin(userName, password, idcentro, "127.0.0.1", System.Environment.OSVersion.ToString(), pinCode);
            if (login.Status == Status.OK)
            {
                // The identity is built only on a successful login, so LocalUser is replaced only
                // when the credentials were accepted. A failed attempt leaves the previous
                // LocalUser in place.
                var identity = new BaseIdentity(userName, "BasicAuthentication");
                identity.Utente = login.Result;
                // The identity keeps a reference to serviceResult itself. Result and Actions are
                // assigned after this line and are still visible through identity.LoginResult.
                identity.LoginResult = serviceResult;
                // The process-wide LocalUser is set before the result is returned. Code that runs
                // after a successful local login can therefore rely on it.
                ServerComponents.ServerInstances.Instances.Instance.LocalUser = identity;
                serviceResult.Result = new UtenteLoginResult
                {
                    Utente = login.Result,
                };
                // Post-login actions come from the manager only on success. On failure Actions and
                // Result keep their default values and only StatusMessage and Status.ERROR are
                // set.
                serviceResult.Actions = login.Actions;
                // With WARNING_TO_SHOW_FROM_LDAP the message PgLogin shows travels here.
                serviceResult.StatusMessage = login.StatusMessage;
            }
            else
            {
                serviceResult.StatusMessage = login.StatusMessage;
                // Unlike the other local branches, a failed login does not throw. It comes back as
                // a result with Status.ERROR so the caller can show the message.
                serviceResult.Status = Status.ERROR;
            }
            return serviceResult;
        }

        /// <summary>
        /// Metodo da utilizzare per il login, vi è la possibilità che il manager torni delle azioni da eseguire post login
        /// </summary>
        /// <param name="user">Il codice login dell'utente</param>
        /// <param name="password">La suo password, verrà critttografata prima di verificare la validità</param>
        /// <param name="idcentro">Il centro selezionato dall'utente</param>
        /// <param name="pinCode">Il pinCode dell'utente se richiisto, opzionabile per ogni centro</param>
        /// <returns>Un informazioni utente validato ed eventuali azioni, oppure un messaggio di errore di accesso con lista vuota</returns>
        public static ServiceResultWithAction<UtenteLoginResult, PostLoginAction> Login(string user, string password, int idcentro, string pinCode, bool isCheckingPassword = false)
        {
            // In local mode isCheckingPassword is ignored and the full login runs. That includes
            // replacing LocalUser on success.
            if (Local)
                return LoginLocale(user, password, idcentro, pinCode);
            // In remote mode the dedicated RestManager.Login is used instead of CallService. The
            // empty string and 0d are passed as fixed values for its last two arguments.
            return CommonControls.Instances.Instance.RestManager.Login(user, password, idcentro, pinCode, isCheckingPassword, "", 0d);
        }

        /// <summary>
        /// Metodo utilizzato per ricercare il tipo di login non solo per ricerca alfanumerica
        /// se l'id centro viene passato allora la ricerca si fermerà al suo centro, se nullo la ricerca andrà su tutti i centri, se minore di 0 non cercherà utenti
        /// </summary>
        /// <param name="Descrizione">Testo da ricercare</param>
        /// <param name="IdCentro">Intero per il centro, vedere missione per informazioni in merito, 0 per un'utente tipo di login se null la ricerca in tutti i centri</param>
        /// <returns>Lista login per tipo con tutte le informazioni necessarie o lista vuota</returns>
        internal static List<LoginTipoLista> GetListaLoginTipo(string Descrizione, int? IdCentro)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetListaLoginTipo(Descrizione, IdCentro);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetListaLoginTipo", Descrizione = Descrizione, IdCentro = IdCentro });
                return x.Result;
            }
            // The members of the anonymous object become the JSON keys of the request body.
            // Renaming Descrizione or IdCentro changes the payload the service receives.
            var paramsObject = JObject.FromObject(new
            {
                Descrizione = Descrizione,
                IdCentro = IdCentro
            });
            // A null IdCentro is serialised as a JSON null and is not left out, so the service can
            // tell "all centres" apart from centre 0.
            return CallService<JObject, List<LoginTipoLista>>("Utenti", "GetListaLoginTipo", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per ricercare utenti o tipi di login
        /// se l'id centro viene passato allora la ricerca si fermerà al suo centro, se nullo la ricerca andrà su tutti i centri, se minore di 0 non cercherà utenti
        /// </summary>
        /// <param name="descrizione">Testo da ricercare</param>
        /// <param name="idCentro">Intero per il centro, vedere missione per informazioni in merito, 0 per un'utente tipo di login se null la ricerca in tutti i centri</param>
        /// <returns>Lista login per tipo con tutte le informazioni necessarie o lista vuota</returns>
        internal static List<LoginTipoLista> GetListaUtenti(string descrizione, int? idCentro)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // This overload calls the same manager method, GetListaLoginTipo, as
                // GetListaLoginTipo above, with the same arguments. The results are identical.
                var x = objManagerUtenti.GetListaLoginTipo(descrizione, idCentro);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetListaLoginTipo", descrizione, idCentro });
                return x.Result;
            }
            // The keys are written with an upper-case first letter so the body matches the one
            // sent by GetListaLoginTipo to the same endpoint, even though the parameters here are
            // lower case.
            var paramsObject = JObject.FromObject(new
            {
                Descrizione = descrizione,
                IdCentro = idCentro
            });
            // This uses the same "GetListaLoginTipo" service action, not a "GetListaUtenti"
            // action. Only the filter overload below calls GetListaUtenti.
            return CallService<JObject, List<LoginTipoLista>>("Utenti", "GetListaLoginTipo", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per ottenere un'utente specifico dalla lista di utenti filtrati per un determinato centro, livelli di gestione, descrizione.
        /// </summary>
        /// <param name="utenteListaFilter">Utente lista filtri da utilizzare per la ricerca di utenti</param>
        /// <returns>Lista di utenti con informazioni utente e di centro oppure lista vuota</returns>
        internal static ListaUtentiOutput GetListaUtenti(UtenteListaFilter utenteListaFilter)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetListaUtenti(utenteListaFilter);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetListaUtenti", utenteListaFilter = utenteListaFilter } );
                return x.Result;
            }

            // The filter object is sent directly as the request body, with no JObject wrapper.
            return CallService<UtenteListaFilter, ListaUtentiOutput>("Utenti", "GetListaUtenti", utenteListaFilter, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per ottenere un'utente specifico dalla lista di utenti tramite id login e id oper
        /// </summary>
        /// <param name="utenteLista">Utente lista da utilizzare per la ricerca di utenti</param>
        /// <returns>Login operatore con informazioni utente oppure null</returns>
        internal static LoginOperatore GetLoginOperatore(UtenteLista utenteLista)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // Only IdLogin and IdOper are read in local mode. Remotely the whole UtenteLista
                // is serialised and sent.
                var x = objManagerUtenti.GetLoginOperatore(utenteLista.IdLogin, utenteLista.IdOper);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetLoginOperatore", utenteLista = utenteLista });
                return x.Result;
            }

            return CallService<UtenteLista, LoginOperatore>("Utenti", "GetLoginOperatore", utenteLista, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per l'inserimento di un utente.
        /// </summary>
        /// <param name="loginCentroExt">Oggetto utente da inserire nella base dati.</param>
        /// <returns>intero con -1(errore), 0(operazione eseguita), 1(inserito id utente), 2(errore inserimento presenza testo vietato nel cognome o nome)</returns>
        internal static int InsertLoginCentro(LoginCentro loginCentroExt)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.InsertLoginCentro(loginCentroExt);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "InsertLoginCentro", loginCentroExt = loginCentroExt });
                // The int is a result code and not only an id. The summary above lists the values
                // (-1, 0, 1, 2), so callers must test the code before using it.
                return x.Result;
            }
            return CallService<LoginCentro, int>("Utenti", "InsertLoginCentro", loginCentroExt, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per ottenere un elenco dei moduli accessibili del centro, viene utilizzato universalmente.
        /// </summary>
        /// <param name="idCentro">id Centro da cui ricavare l'elenco dei moduli da utilizzare.</param>
        /// <returns>Un elenco di moduli con informazioni sulla stampante settata oppure una lista vuota (errore).</returns>
        internal static List<ImpostazioneModulo> GetImpostazioniModulo(int idCentro)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetImpostazioniModulo(idCentro);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetImpostazioniModulo", idCentro = idCentro });
                return x.Result;
            }
            // The bare integer is posted as the body, so the JSON payload is a number and not an
            // object.
            return CallService<int, List<ImpostazioneModulo>>("Utenti", "GetImpostazioniModulo", idCentro, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per cambiare la password per l'utente loggato
        /// </summary>
        /// <param name="utenteCambioPassword">Il codice login utente loggato, il suo id utente corrente la sua vecchia password e la nuova password</param>
        /// <returns>True se ha cambiato la password, false altrimenti</returns>
        internal static bool ChangePassword(UtenteCambioPassword utenteCambioPassword)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // In local mode the manager's ChangePasswordOld is called, while the remote call
                // targets the service action named "ChangePassword".
                var x = objManagerUtenti.ChangePasswordOld(utenteCambioPassword);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "ChangePassword", utenteCambioPassword = utenteCambioPassword });
                return x.Result;
            }
            return CallService<UtenteCambioPassword, bool>("Utenti", "ChangePassword", utenteCambioPassword, false, "POST");
        }

        /// <summary>
        /// Metodo per aggiornare l'utente esistente nel centro sul db.
        /// </summary>
        /// <param name="loginCentroExt">Oggetto utente aggiornato</param>
        /// <param name="amministratoreChanged">True se modificato config base utente amministratore</param>
        /// <param name="idPermessiUtenteChanged">True se modificato config permessi utente per utente non amministratore</param>
        /// <returns>return -1(errore), 1(utente con id aggiornato correttamente), 2(errore inserimento presenza testo vietato nel cognome o nome)</returns>
        internal static int UpdateLoginCentro(LoginCentroExt loginCentroExt, bool amministratoreChanged, bool idPermessiUtenteChanged)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.UpdateLoginCentro(loginCentroExt, amministratoreChanged, idPermessiUtenteChanged);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "UpdateLoginCentro", loginCentroExt = loginCentroExt, amministratoreChanged = amministratoreChanged, idPermessiUtenteChanged = idPermessiUtenteChanged } );
                return x.Result;
            }

            // The three values are wrapped in one object because the body carries a single JSON
            // object. Key names must stay loginCentroExt, amministratoreChanged and
            // idPermessiUtenteChanged.
            var paramsObject = JObject.FromObject(new
            {
                loginCentroExt = loginCentroExt,
                amministratoreChanged = amministratoreChanged,
                idPermessiUtenteChanged = idPermessiUtenteChanged
            });

            return CallService<JObject, int>("Utenti", "UpdateLoginCentro", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per disabilitare od abilitare login del centro
        /// </summary>
        /// <param name="idLogin">id login</param>
        /// <param name="idCentro">id centro</param>
        /// <param name="disabilitato">true disbilitatoo, false abilitato</param>
        /// <returns>bool se ha sistemato</returns>
        internal static bool AbilitaDisabilitaLoginCentro(int IdLogin, int IdCentro, bool Disabilitato)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.AbilitaDisabilitaLoginCentro(IdLogin, IdCentro, Disabilitato);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "AbilitaDisabilitaLoginCentro", IdLogin = IdLogin, IdCentro = IdCentro, Disabilitato = Disabilitato } );
                return x.Result;
            }
            // The keys keep the upper-case parameter names IdLogin, IdCentro and Disabilitato.
            var paramsObject = JObject.FromObject(new
            {
                IdLogin = IdLogin,
                IdCentro = IdCentro,
                Disabilitato = Disabilitato
            });
            return CallService<JObject, bool>("Utenti", "AbilitaDisabilitaLoginCentro", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per ottenere il login tramite id
        /// </summary>
        /// <param name="inputParameter">id del login da cercare</param>
        /// <returns>LoginUtenteDB</returns>
        internal static LoginUtenteDB GetLogin(int inputParameter)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetLogin(inputParameter);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetLogin", inputParameter = inputParameter } );
                return x.Result;
            }
            return CallService<int, LoginUtenteDB>("Utenti", "GetLogin", inputParameter, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per l'editingin del login, valiè anche per la discesa di righe
        /// </summary>
        /// <param name="login">login da modificare</param>
        /// <returns>RisultatiEditLoginUtente oggetto con le informazioni necessarie(true and descrizione centro and informazioni su nuovo oppure false and errore oppure solo errore); null se errore</returns>
        internal static RisultatiEditLoginUtente EditLoginUtente(LoginUtenteDB login)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.EditLoginUtente(login);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "EditLoginUtente", login = login } );
                return x.Result;
            }
            return CallService<LoginUtenteDB, RisultatiEditLoginUtente>("Utenti", "EditLoginUtente", login, false, "POST");
        }

        /// <summary>
        /// Metodo per ottenere i permessi non che la lista dei campi gestiti a permesso generale
        /// </summary>
        /// <param name="idLogin">id login</param>
        /// <param name="idCentro">idcentro</param>
        /// <param name="isInit">se utilizzato per inizializzazione i centri non pre-esistenti nel db</param>
        /// <returns>GestionePermessi return null if error</returns>
        internal static GestionePermessi GetPermessiUtente(int idLogin, int idCentro, bool isInit)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetPermessiUtente(idLogin, idCentro, isInit);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetPermessiUtente", idLogin = idLogin, idCentro = idCentro, isInit = isInit } );
                return x.Result;
            }

            // isInit travels with the ids so the service can set up centres not yet in the
            // database, as described above.
            var paramsObject = JObject.FromObject(new
            {
                idLogin = idLogin,
                idCentro = idCentro,
                isInit = isInit
            });

            return CallService<JObject, GestionePermessi>("Utenti", "GetPermessiUtente", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per salvare i permessi trasmessi dal client
        /// </summary>
        /// <param name="permessi">Un'ienco di permessi per un'utente specifico</param>
        /// <returns>-1 se errore, 0 se niente di aggiornato, 1 se operazione eseguita correttamente</returns>
        internal static int SavePermessiUtente(IList<PermessoDatoOggetto> permessi)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.SavePermessiUtente(permessi);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "SavePermessiUtente", permessi = permessi });
                return x.Result;
            }
            // The list is posted as a JSON array body.
            return CallService<IList<PermessoDatoOggetto>, int>("Utenti", "SavePermessiUtente", permessi, false, "POST");
        }

        /// <summary>
        /// Metodo per ottenere il template dei permessi di uno specifico tipo di login
        /// </summary>
        /// <param name="idTipoLogin">Id tipo di login</param>
        /// <param name="isNew">se richiesta: per il nuovo utente o per ottenere la lista dei permessi nella gestione</param>
        /// <param name="fromUser">se richiesta da utente</param>
        /// <returns>GestionePermessi return null if error</returns>
        internal static GestionePermessi GetTemplatePermessiUtente(short? idTipoLogin, bool isNew, bool fromUser)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetTemplatePermessiUtente(idTipoLogin, isNew, fromUser);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetTemplatePermessiUtente", idTipoLogin = idTipoLogin, isNew = isNew, fromUser = fromUser } );
                return x.Result;
            }

            // A null idTipoLogin is sent as a JSON null.
            var paramsObject = JObject.FromObject(new
            {
                idTipoLogin = idTipoLogin,
                isNew = isNew,
                fromUser = fromUser
            });

            return CallService<JObject, GestionePermessi>("Utenti", "GetTemplatePermessiUtente", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per inserire nuovo template dei permessi
        /// </summary>
        /// <param name="txtNomeTemplate">descrizione del tipo di login</param>
        /// <param name="listaLoginTipoCentro">Lista centri associati al login tipo</param>
        /// <param name="permessi">Lista permessi associati al login tipo</param>
        /// <returns>Risultato insert o solo risultati soglie milestone</returns>
        internal static bool InsertTemplatePermessiUtente(string txtNomeTemplate, List<LoginTipoCentro> listaLoginTipoCentro, List<PermessoDatoOggetto> permessi)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.InsertTemplatePermessiUtente(txtNomeTemplate, listaLoginTipoCentro, permessi);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "InsertTemplatePermessiUtente", txtNomeTemplate = txtNomeTemplate, listaLoginTipoCentro = listaLoginTipoCentro, permessi = permessi } );
                return x.Result;
            }
            // Template name, centres and permissions are sent together in one body so the insert
            // receives them as a single request.
            var paramsObject = JObject.FromObject(new
            {
                txtNomeTemplate = txtNomeTemplate,
                listaLoginTipoCentro = listaLoginTipoCentro,
                permessi = permessi
            });
            return CallService<JObject, bool>("Utenti", "InsertTemplatePermessiUtente", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per aggiornare template dei permessi
        /// </summary>
        /// <param name="loginTipo">tipo di login</param>
        /// <param name="listaLoginTipoCentro">Lista centri associati al login tipo</param>
        /// <param name="permessi">Lista permessi associati al login tipo</param>
        /// <returns>Risultato insert o solo risultati soglie milestone</returns>
        internal static bool UpdateTemplatePermessiUtente(LoginTipo loginTipo, List<LoginTipoCentro> listaLoginTipoCentro, List<PermessoDatoOggetto> permessi)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.UpdateTemplatePermessiUtente(loginTipo, listaLoginTipoCentro, permessi);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "UpdateTemplatePermessiUtente", loginTipo = loginTipo, listaLoginTipoCentro = listaLoginTipoCentro, permessi = permessi });
                return x.Result;
            }

            // Same layout as the insert, but the whole LoginTipo is sent in place of just a name.
            var paramsObject = JObject.FromObject(new
            {
                loginTipo = loginTipo,
                listaLoginTipoCentro = listaLoginTipoCentro,
                permessi = permessi
            });

            return CallService<JObject, bool>("Utenti", "UpdateTemplatePermessiUtente", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per inserire un nuovo utente operatore.
        /// </summary>
        /// <param name="loginOperatore">Oggetto utente da inserire nella base dati.</param>
        /// <returns>utente per tipo con idlogin e idoper inseriti</returns>
        internal static LoginOperatore InsertLoginOperatore(LoginOperatore loginOperatore)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.InsertLoginOperatore(loginOperatore);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "InsertLoginOperatore", loginOperatore = loginOperatore } );
                return x.Result;
            }
            // The returned object is a new LoginOperatore carrying the ids that were assigned. The
            // argument passed in is not shown to be updated.
            return CallService<LoginOperatore, LoginOperatore>("Utenti", "InsertLoginOperatore", loginOperatore, false, "POST");
        }

        /// <summary>
        /// Metodo per l'aggiornamento del login operatore
        /// </summary>
        /// <param name="loginOperatore">dati da salvare</param>
        /// <returns>idlogin aggiornato correttemente, 0 se errori o 2 se errore inserimento vietato</returns>
        internal static int UpdateLoginOperatore(LoginOperatore loginOperatore, bool amministratoreChanged, bool centroDefaultChanged, bool changePassword, bool idPermessiUtenteChanged)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.UpdateLoginOperatore(loginOperatore, amministratoreChanged, centroDefaultChanged, changePassword, idPermessiUtenteChanged);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "UpdateLoginOperatore", loginOperatore = loginOperatore, amministratoreChanged = amministratoreChanged, centroDefaultChanged = centroDefaultChanged, changePassword = changePassword, idPermessiUtenteChanged = idPermessiUtenteChanged } );
                return x.Result;
            }

            // All five flags are sent with the operator so the service can limit the update to the
            // parts that changed.
            var paramsObject = JObject.FromObject(new
            {
                loginOperatore = loginOperatore,
                amministratoreChanged = amministratoreChanged,
                centroDefaultChanged = centroDefaultChanged,
                changePassword = changePassword,
                idPermessiUtenteChanged = idPermessiUtenteChanged
            });

            return CallService<JObject, int>("Utenti", "UpdateLoginOperatore", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per disabilitare od abilitare login
        /// </summary>
        /// <param name="idLogin">id login</param>
        /// <param name="disabilitato">true disbilitatoo, false abilitato</param>
        /// <returns>bool se ha sistemato</returns>
        internal static bool AbilitaDisabilitaLogin(int idLogin, bool disabilitato)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.AbilitaDisabilitaLogin(idLogin, disabilitato);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "AbilitaDisabilitaLogin", idLogin = idLogin, disabilitato = disabilitato } );
                return x.Result;
            }
            var paramsObject = JObject.FromObject(new
            {
                idLogin = idLogin,
                disabilitato = disabilitato
            });
            return CallService<JObject, bool>("Utenti", "AbilitaDisabilitaLogin", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per aggiornare la firma dell'utente
        /// </summary>
        /// <param name="firmaNew">firma da aggiornare</param>
        /// <returns>true se aggiornato, false se vi è un errore</returns>
        public static bool UpdateNoteUtenteLogin(string firmaNew)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.UpdateNoteUtenteLogin(firmaNew);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "UpdateNoteUtenteLogin", firmaNew = firmaNew });
                return x.Result;
            }
            // The signature string is posted as a JSON string body. No user id is sent; the target
            // user is decided on the receiving side.
            return CallService<string, bool>("Utenti", "UpdateNoteUtenteLogin", firmaNew, false, "POST");
        }

        /// <summary>
        /// Metodo per ottenere la lista dei nomi associati agli id utente
        /// </summary>
        /// <returns>Dizionario con idoper, nominativo</returns>
        public static Dictionary<int, string> GetNomiUtenti()
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetNomiUtenti();
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetNomiUtenti"});
                return x.Result;
            }
            // No parameters are passed, yet the call is still a POST.
            return CallService<Dictionary<int, string>>("Utenti", "GetNomiUtenti", true, "POST");
        }

        /// <summary>
        /// Metodo per ottenere un elenco di login centro associato all'id login
        /// </summary>
        /// <param name="idLogin">id login</param>
        /// <returns>Ritorna lista vuota se vi è un errore altrimenti ritorna un elenco di login centri</returns>
        internal static List<LoginCentro> GetLoginCentri(int IdLogin)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetLoginCentri(IdLogin);
                // This branch checks Status.OK instead of Status.ERROR, so any status other than
                // OK throws here. The other methods throw only on ERROR.
                if (x.Status == Core.BaseClasses.Status.OK)
                    return x.Result;
                else
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetLoginCentri" });
            }
            var paramsObject = JObject.FromObject(new
            {
                IdLogin = IdLogin
            });
            // The single id is wrapped in an object with key IdLogin, while GetLogin sends a bare
            // integer.
            return CallService<JObject, List<LoginCentro>>("Utenti", "GetLoginCentri", paramsObject, false, "POST");
        }

        /// <summary>
        /// Metodo per ottenere i parametri necessari a calcolare lo score q
        /// </summary>
        /// <param name="idCentro">Intero per il centro, vedere missione per informazioni in merito</param>
        /// <returns>Ritorna un oggetto con informazioni necessarie altrimenti null null se errore</returns>
        public static ScoreQCentro GetScoreQCentro(int idCentro)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.GetScoreQCentro(idCentro);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "GetScoreQCentro", idCentro = idCentro } );
                return x.Result;
            }
            return CallService<int, ScoreQCentro>("Utenti", "GetScoreQCentro", idCentro, true, "POST");
        }

        /// <summary>
        /// Questo metodo è utilizzato per il logging del login o del logout all'uscita dalla cartella.
        /// </summary>
        /// <param name="tipoAttivita">Tipo di attività da decidere se è login o logout</param>
        public static void LogAttivitaUtente(TipoAttivitaUtente tipoAttivita)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // The manager's return value is ignored and nothing is thrown here, so a failure
                // to log never interrupts the caller. The four nulls are passed as fixed values
                // for the remaining arguments.
                objManagerUtenti.LogAttivitaUtente(tipoAttivita, null, null, null, null);
                return;
            }
            // The cast to object makes the JValue(object) constructor wrap the enum value. The
            // bool result is discarded, as in the local branch.
            CallService<JValue, bool>("Utenti", "LogAttivitaUtente", new JValue((object)tipoAttivita), false, "POST");
        }

        /// <summary>
        /// Metodo utilizzato per la verifica di uno specifico login
        /// </summary>
        /// <param name="userName">Nome utente</param>
        /// <param name="password">Password utente</param>
        /// <param name="idCentro">Id del Centro</param>
        /// <param name="pinCode">PinCode utente</param>
        /// <returns>True se l'utente esistente, false altrimenti</returns>
        public static bool VerifyLogin(string userName, string password, int idCentro, string pinCode)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                var x = objManagerUtenti.VerifyLogin(userName, password, idCentro, pinCode);
                // The error context names DAL "Utenti" and carries no arguments, so the user name,
                // password and PIN are kept out of the exception.
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "Utenti", Method = "VerifyLogin" });
                return x.Result;
            }
            // In remote mode the password and PIN are placed in the request body as given.
            var paramsObject = JObject.FromObject(new
            {
                userName = userName,
                password = password,
                idCentro = idCentro,
                pinCode = pinCode
            });

            return CallService<JObject, bool>("Utenti", "VerifyLogin", paramsObject, false, "POST");
        }

        /// <summary>
        /// Non non viene esportato come funzione per le interfacce
        /// Metodo utilizzato per refreshare la proprietà utente deve corrispondere a quello ottenuto dal database di recente
        /// </summary>
        /// <param name="listaProprietaModificate">Lista proprietà aggiornare con stringa in lower case</param>
        /// <param name="utente">Utente da aggiornare</param>
        internal static void RefreshIstanzaUtente(List<Tuple<string, object>> listaProprietaModificate, UtenteLogin utente)
        {
            // A null or empty list does nothing. A non-empty list with a null utente throws
            // NullReferenceException as soon as a known property name is met.
            if (listaProprietaModificate != null && listaProprietaModificate.Count > 0)
            {
                string nomeProprieta;
                object datoDaInserire;
                for (int i = 0; i < listaProprietaModificate.Count; i++)
                {
                    nomeProprieta = listaProprietaModificate[i].Item1;
                    datoDaInserire = listaProprietaModificate[i].Item2;
                    // Blank names are skipped. Matching trims and lower-cases the name, so "
                    // Cognome " and "COGNOME" both hit the surname branch. Unknown names are
                    // ignored without error.
                    if (!string.IsNullOrWhiteSpace(nomeProprieta))
                    {
                        // If the same property appears more than once, the later entry overwrites
                        // the earlier one.
                        if (nomeProprieta.Trim().ToLower() == "codfiscale")
                        {
                            // Non-null values are stored as their trimmed ToString(). A null value
                            // sets the property to null.
                            utente.CodFiscale = datoDaInserire != null ? datoDaInserire.ToString().Trim() : null;
                        }
                        else if (nomeProprieta.Trim().ToLower() == "codice")
                        {
                            utente.Codice = datoDaInserire != null ? datoDaInserire.ToString().Trim() : null;
                        }
                        else if (nomeProprieta.Trim().ToLower() == "cognome")
                        {
                            // Changing the surname rebuilds Nominativo as "Cognome Nome". For
                            // example, "Rossi" and "Mario" give "Rossi Mario", "Rossi" with no
                            // name gives "Rossi", and both blank give "".
                            utente.Cognome = datoDaInserire != null ? datoDaInserire.ToString().Trim() : null;
                            utente.Nominativo = "";
                            if (!string.IsNullOrWhiteSpace(utente.Cognome))
                            {
                                utente.Nominativo = utente.Cognome;
                            }
                            if (!string.IsNullOrWhiteSpace(utente.Nome))
                            {
                                if (!string.IsNullOrWhiteSpace(utente.Nominativo))
                                {
                                    // The space is added only when the surname part is not blank,
                                    // so a name alone gives "Mario" with no leading space.
                                    utente.Nominativo += " ";
                                }
                                utente.Nominativo += utente.Nome;
                            }
                        }
                        else if (nomeProprieta.Trim().ToLower() == "nome")
                        {
                            // Changing the name rebuilds Nominativo the same way as the surname
                            // branch, so the two stay consistent in whichever order they arrive.
                            utente.Nome = datoDaInserire != null ? datoDaInserire.ToString().Trim() : null;
                            utente.Nominativo = "";
                            if (!string.IsNullOrWhiteSpace(utente.Cognome))
                            {
                                utente.Nominativo = utente.Cognome;
                            }
                            if (!string.IsNullOrWhiteSpace(utente.Nome))
                            {
                                if (!string.IsNullOrWhiteSpace(utente.Nominativo))
                                {
                                    utente.Nominativo += " ";
                                }
                                utente.Nominativo += utente.Nome;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo da utilizzare per il login tramite identity provider
        /// vi è la possibilità che il manager torni delle azioni da eseguire post login
        /// </summary>
        /// <param name="inputOperazioneAssertion">Input per l'assertion dall'identity provider</param>
        /// <returns>EsitoOperazioneAssertion oppure null (errore)</returns>
        internal static EsitoOperazioneAssertion IdentityProviderLogin(InputOperazioneAssertion inputOperazioneAssertion)
        {
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // In local mode the assertion is processed in process. Unlike LoginLocale,
                // this method does not set LocalUser.
                var x = objManagerUtenti.IdentityProviderLogin(inputOperazioneAssertion);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "Utenti", Method = "IdentityProviderLogin" });
                return x.Result;
            }
            return CallService<InputOperazioneAssertion, EsitoOperazioneAssertion>("Utenti", "IdentityProviderLogin", inputOperazioneAssertion, false, "POST");
        }

        /// <summary>
        /// Metodo per rigenerare l'assertion da parte del client
        /// </summary>
        /// <param name="inputOperazioneAssertion">Input per l'assertion dall'identity provider</param>
        /// <returns>EsitoOperazioneAssertion oppure null (errore)</returns>
        internal static EsitoOperazioneAssertion RigeneraAssertion(InputOperazioneAssertion inputOperazioneAssertion)
        {
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // A regenerated assertion follows the same local/remote split as the login,
                // against the "RigeneraAssertion" action.
                var x = objManagerUtenti.RigeneraAssertion(inputOperazioneAssertion);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "Utenti", Method = "RigeneraAssertion" });
                return x.Result;
            }
            return CallService<InputOperazioneAssertion, EsitoOperazioneAssertion>("Utenti", "RigeneraAssertion", inputOperazioneAssertion, false, "POST");
        }

        /// <summary>
        /// Metodo per l'editingin del login, valiè anche per la discesa di righe
        /// </summary>
        /// <param name="login">login da modificare</param>
        /// <returns>RisultatiEditLoginUtente oggetto con le informazioni necessarie(true and descrizione centro and informazioni su nuovo oppure false and errore oppure solo errore); null se errore</returns>
        internal static RisultatiEditLoginUtente EditLoginUtenteWithLDAP(LoginUtenteDB login)
        {
            // ATTENZIONE: si ricorda al programmatore che il codice Client attuale, nelle release M1 e M3, viene direttamente mischiato con il codice server.
            // Per ora la struttura client server è spuria infatti alcuni metodi come l'helper generico per le chiamate ritorna i dati dalla chiave di registro.
            // Il caso presente di qui sotto è uno di questi.
            if (Local)
            {
                var intTipodb = 0;
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Tipodb"], out intTipodb);
                var objManagerUtenti = new ManagerUtenti(ConnectionString, intTipodb);
                // This is the same flow as EditLoginUtente but calls the manager's LDAP variant
                // and the "EditLoginUtenteWithLDAP" action.
                var x = objManagerUtenti.EditLoginUtenteWithLDAP(login);
                if (x.Status == Core.BaseClasses.Status.ERROR)
                    throw new ThrownException(x.StatusMessage, x.ThrownException, new { DAL = "ManagerUtenti", Method = "EditLoginUtenteWithLDAP", login = login } );
                return x.Result;
            }
            return CallService<LoginUtenteDB, RisultatiEditLoginUtente>("Utenti", "EditLoginUtenteWithLDAP", login, false, "POST");
        }
    }
}
