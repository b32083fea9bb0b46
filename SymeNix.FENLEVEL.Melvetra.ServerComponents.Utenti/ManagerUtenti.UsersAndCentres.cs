using System;
using System.Collections.Generic;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances.Instances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.ADOModels;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models;
using SymeNix.OpenLDAP;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti
{
    /// <summary>
    /// The rest of ManagerUtenti: the constructor, the three login paths ExecuteLoginInternal chooses
    /// from, and the jobs the client (UtentiDataAccess) calls in-process or through the web service.
    /// </summary>
    public partial class ManagerUtenti
    {
        /// <summary>Module setting (ImpostazioniModuli.IdFunzione) of the LDAP login.</summary>
        private const int FunzioneLDAP = 203;

        private readonly ADOUtenti m_ADOUtenti;

        /// <summary>
        /// tipoDb 2 is Oracle, any other value SQL Server. The installation's settings (password
        /// salting, months a password lasts) are read once per process.
        /// </summary>
        public ManagerUtenti(string connectionString, int tipoDb)
        {
            DBEngineType dbType = tipoDb == 2 ? DBEngineType.ORACLE : DBEngineType.SQL;
            m_ADOUtenti = new ADOUtenti(connectionString, dbType);
            if (DatiStaticiServer.Instance.Settings == null)
            {
                new ManagerServerInstances(connectionString, dbType).GetSettings(connectionString);
            }
        }

        #region Login
        /// <summary>
        /// Logs the user in at the centre. On success the user becomes the session's user
        /// (Instance.Current.Utente) and the login is written in the activity log with ip and os.
        /// </summary>
        public ServiceResultWithAction<UtenteLogin, PostLoginAction> DoLogin(string userName, string password, int idCentro, string ip, string os, string pinCode)
        {
            ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResult = DoLoginP(userName, password, idCentro, ip, os, pinCode);
            if (serviceResult.Status == Status.Ok && serviceResult.Result != null)
            {
                Instance.LocalUser = new BaseIdentity(userName, "BasicAuthentication") { Utente = serviceResult.Result };
                LogAttivitaUtente(TipoAttivitaUtente.Login, serviceResult.Result.IdLogin, serviceResult.Result.IdCentro, ip, os);
            }
            return serviceResult;
        }

        /// <summary>
        /// The password is checked in the coding the login has: the new one (Password2) when set, else the
        /// old one (Password), salted when salting is on and the login has a salt. A password never set by
        /// the user (no DataPassword) must be changed; one older than the months in the settings has expired.
        /// </summary>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> DoLoginStandard(string userName, string password, int idCentro, out bool isCentroDefault)
        {
            isCentroDefault = true;
            Utente utente = m_ADOUtenti.GetUtente(userName, idCentro);
            if (utente == null)
            {
                return Errore(LoginExceptionCodeEnum.UserNameNonRiconosciuto);
            }

            string passwordInDb;
            string passwordCodificata;
            if (!string.IsNullOrWhiteSpace(utente.Password2) && utente.Password2.Trim() != "N")
            {
                passwordInDb = utente.Password2;
                passwordCodificata = Cryptography.CodificaPasswordNew(password.Trim());
            }
            else
            {
                passwordInDb = utente.Password;
                passwordCodificata = IsPasswordSalt() && !string.IsNullOrEmpty(utente.Salt)
                    ? Cryptography.CodificaPasswordWithSalt(password.Trim(), utente.Salt)
                    : Cryptography.CodificaPasswordOld(password.Trim());
            }
            if (passwordInDb == null || passwordInDb.Trim() != passwordCodificata)
            {
                return Errore(LoginExceptionCodeEnum.PasswordNonCorretta);
            }

            ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResult = UtenteAbilitato(utente, idCentro, out isCentroDefault);
            if (serviceResult.Status == Status.Ok)
            {
                DbSettings settings = DatiStaticiServer.Instance.Settings;
                if (!utente.DataPassword.HasValue)
                {
                    serviceResult.Actions.Add(PostLoginAction.ForzaCambiaPassword);
                }
                else if (settings != null && settings.MesiValiditaPassword > 0 && utente.DataPassword.Value.AddMonths(settings.MesiValiditaPassword) < DateTime.Now)
                {
                    serviceResult.Actions.Add(PostLoginAction.PasswordScaduta);
                }
            }
            return serviceResult;
        }

        /// <summary>
        /// The password is checked by the directory (SymeNix.OpenLDAP) with the centre's LDAP setting: its
        /// ValoreStr is the directory's settings string "Server|BaseDN|UserInfo|PasswordInfo|User|Password|
        /// Gruppo|Cliente" where the login fields left empty take the user's name and password (the kinds
        /// that look users up with an account of their own keep it in User/Password). The user must also
        /// have a login here. Its Testo may hold "MESSAGGIO^...|LINKLDAPINTRANET^..." shown after the login.
        /// </summary>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> DoLoginLDAP(string userName, string password, int idCentro, ImpostazioneModulo impostazioneLDAP, string pinCode, out bool isCentroDefault)
        {
            isCentroDefault = true;
            string testo = impostazioneLDAP.Testo;
            string[] campi = (impostazioneLDAP.ValoreStr ?? string.Empty).Split('|');
            for (int i = 2; i <= 5 && i < campi.Length; i++)
            {
                if (string.IsNullOrEmpty(campi[i]))
                {
                    campi[i] = i % 2 == 0 ? userName.Trim() : password;
                }
            }
            string parametri = string.Join("|", campi);
            string esitoLDAP = new LdapManager().VB6CheckLdap(parametri);
            if (esitoLDAP != "OK|1")
            {
                // OK|2: the user is not in the directory, OK|3: not in the group (PRIVINIA).
                string errore = esitoLDAP == "OK|2" ? "Utente non trovato nella directory LDAP."
                    : esitoLDAP == "OK|3" ? "Utente non appartenente al gruppo LDAP."
                    : esitoLDAP != null && esitoLDAP.StartsWith("ER|") ? esitoLDAP.Substring(3) : esitoLDAP;
                return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Error, StatusMessage = "LDAP_ERRORE_" + errore };
            }

            Utente utente = m_ADOUtenti.GetUtente(userName, idCentro);
            if (utente == null)
            {
                return Errore(LoginExceptionCodeEnum.UserNameNonRiconosciuto);
            }
            ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResult = UtenteAbilitato(utente, idCentro, out isCentroDefault);
            string messaggio = GetValoreOpzioneImpModDaTesto(testo, "MESSAGGIO");
            if (serviceResult.Status == Status.Ok && messaggio != null)
            {
                string link = GetValoreOpzioneImpModDaTesto(testo, "LINKLDAPINTRANET");
                serviceResult.Actions.Add(PostLoginAction.LdapOkWithMessage);
                serviceResult.StatusMessage = "MESSAGGIO^" + messaggio + (link != null ? "~LINKLDAPINTRANET^" + link : "");
            }
            return serviceResult;
        }

        /// <summary>
        /// The service login "_et2": its password is checked in the old coding only and it is taken in
        /// at any centre.
        /// </summary>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> DoLoginSbloccoOld(string password, int idCentro)
        {
            Utente utente = m_ADOUtenti.GetUtente("_et2", idCentro);
            if (utente == null || utente.Password == null || utente.Password.Trim() != Cryptography.CodificaPasswordOld(password.Trim()))
            {
                return Errore(LoginExceptionCodeEnum.CredenzialiNonValide);
            }
            if (!utente.IdCentro.HasValue)
            {
                utente.IdCentro = idCentro;
            }
            utente.Password = utente.Password2 = null;
            return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Ok, Result = utente };
        }

        /// <summary>
        /// A disabled login (or disabled in the centre) and a login not enabled in the centre are refused;
        /// the administrator (IdLogin 0) is taken in at any centre.
        /// </summary>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> UtenteAbilitato(Utente utente, int idCentro, out bool isCentroDefault)
        {
            isCentroDefault = !utente.IdCentroDefault.HasValue || utente.IdCentroDefault.Value == idCentro;
            if (utente.Disabilitato)
            {
                return Errore(LoginExceptionCodeEnum.UtenteDisabilitato);
            }
            if (!utente.IdCentro.HasValue)
            {
                if (!utente.IsAdmin)
                {
                    return Errore(LoginExceptionCodeEnum.UtenteNonAbilitatoCentro);
                }
                utente.IdCentro = idCentro;
            }
            // The codings of the password stay in the database; the salt goes with the user (change password).
            utente.Password = utente.Password2 = null;
            return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Ok, Result = utente, Actions = new List<PostLoginAction>() };
        }

        private static ServiceResultWithAction<UtenteLogin, PostLoginAction> Errore(LoginExceptionCodeEnum codice)
        {
            return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Error, StatusMessage = codice.ToString() };
        }

        private static bool IsPasswordSalt()
        {
            return DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0;
        }

        /// <summary>Codes the password of a new login or one an administrator sets: salted (new salt) when salting is on.</summary>
        private static void CodificaPasswordAssegnata(LoginOperatore loginOperatore)
        {
            if (IsPasswordSalt())
            {
                loginOperatore.Salt = Cryptography.GetSaltToString(Cryptography.GetSalt(32));
                loginOperatore.Password = Cryptography.CodificaPasswordWithSalt(loginOperatore.Password.Trim(), loginOperatore.Salt);
            }
            else
            {
                loginOperatore.Salt = null;
                loginOperatore.Password = Cryptography.CodificaPasswordOld(loginOperatore.Password.Trim());
            }
        }

        private static int? IdLoginCorrente()
        {
            return Instance.Current.Utente != null ? (int?)Instance.Current.Utente.IdLogin : null;
        }
        #endregion

        #region Esecuzione
        /// <summary>
        /// Runs one job on an open connection (in a transaction when asked): Status.Ok with its result,
        /// or Status.Error with the message and the exception, the transaction rolled back.
        /// </summary>
        private ServiceResult<T> Esegui<T>(string messaggioErrore, Func<T> lavoro, bool transazione = false)
        {
            ServiceResult<T> serviceResult = new ServiceResult<T>();
            try
            {
                m_ADOUtenti.OpenConnection();
                m_ADOUtenti.ClearCommandParameters();
                if (transazione)
                {
                    m_ADOUtenti.BeginTransaction();
                }
                serviceResult.Result = lavoro();
                if (transazione)
                {
                    m_ADOUtenti.CommitTransaction();
                }
                serviceResult.Status = Status.Ok;
            }
            catch (ThrownException ex)
            {
                m_ADOUtenti.RollbackTransaction();
                serviceResult.Status = Status.Error;
                serviceResult.StatusMessage = messaggioErrore;
                serviceResult.ThrownException = ex;
            }
            catch (Exception ex)
            {
                m_ADOUtenti.RollbackTransaction();
                serviceResult.Status = Status.Error;
                serviceResult.StatusMessage = messaggioErrore;
                serviceResult.ThrownException = new ThrownException(messaggioErrore, ex);
            }
            finally
            {
                m_ADOUtenti.CloseConnection();
            }
            return serviceResult;
        }
        #endregion

        #region Centri e utenti
        public ServiceResult<List<Centro>> GetCentri()
        {
            return Esegui("Errore nella lettura dei centri.", () => m_ADOUtenti.GetCentri());
        }

        /// <summary>The health authorities (the client reads them at start, as the centres).</summary>
        public ServiceResult<List<EnteSanitario>> GetEntiSanitari()
        {
            return Esegui("Errore nella lettura degli enti sanitari.", () => m_ADOUtenti.GetEntiSanitari());
        }

        /// <summary>
        /// The permission groups whose description holds the text: of the centre (and those of every
        /// centre) when idCentro is given, of all centres when it is null, none when it is below 0.
        /// </summary>
        public ServiceResult<List<LoginTipoLista>> GetListaLoginTipo(string descrizione, int? idCentro)
        {
            return Esegui("Errore nella lettura dei gruppi utente.", () =>
                idCentro.HasValue && idCentro.Value < 0 ? new List<LoginTipoLista>() : m_ADOUtenti.GetListaLoginTipo(descrizione, idCentro));
        }

        /// <summary>One row per login and centre it is enabled in, filtered as the filter says.</summary>
        public ServiceResult<ListaUtentiOutput> GetListaUtenti(UtenteListaFilter utenteListaFilter)
        {
            return Esegui("Errore nella lettura della lista utenti.", () => new ListaUtentiOutput { ListaUtenti = m_ADOUtenti.GetListaUtenti(utenteListaFilter) });
        }

        public ServiceResult<LoginOperatore> GetLoginOperatore(int idLogin, int? idOper)
        {
            return Esegui("Errore nella lettura dell'utente.", () => m_ADOUtenti.GetLoginOperatore(idLogin));
        }

        /// <summary>The login with its operator (LoginOperator).</summary>
        public ServiceResult<LoginUtenteDB> GetLogin(int idLogin)
        {
            return Esegui("Errore nella lettura del login.", () =>
            {
                LoginUtenteDB login = m_ADOUtenti.GetLogin(idLogin);
                if (login != null && login.IdOper.HasValue)
                {
                    login.LoginOperator = m_ADOUtenti.GetOperator(login.IdOper.Value);
                }
                return login;
            });
        }

        public ServiceResult<RisultatiEditLoginUtente> EditLoginUtente(LoginUtenteDB LoginUtente)
        {
            return EditLoginUtenteInternal(LoginUtente);
        }

        /// <summary>
        /// A new user: its operator, its login (password coded, to be changed at the first login) and,
        /// when a centre is given, its enabling there with the group's permissions. The user name must be
        /// unique. Returns the user with its new ids.
        /// </summary>
        public ServiceResult<LoginOperatore> InsertLoginOperatore(LoginOperatore loginOperatore)
        {
            return Esegui("Errore nell'inserimento dell'utente.", () =>
            {
                if (m_ADOUtenti.ExistsLogin(loginOperatore.Login, 0) > 0)
                {
                    throw new ThrownException("Il nome utente " + loginOperatore.Login + " è già in uso.");
                }
                loginOperatore.IdLoginInput = IdLoginCorrente();
                loginOperatore.DataInput = DateTime.Now;
                Operator oper = OperatoreDi(loginOperatore);
                m_ADOUtenti.InsertOperator(oper);
                loginOperatore.IdOper = oper.IdOper;
                CodificaPasswordAssegnata(loginOperatore);
                m_ADOUtenti.InsertLogin(loginOperatore);
                loginOperatore.Password = null;
                if (loginOperatore.IdCentro.HasValue)
                {
                    InsertLoginCentroInternal(CentroDi(loginOperatore));
                }
                return loginOperatore;
            }, true);
        }

        /// <summary>
        /// Saves a user's login and operator. changePassword: the password given is set (to be changed at the
        /// next login); centroDefaultChanged: the user is enabled in the new default centre if not yet;
        /// amministratoreChanged / idPermessiUtenteChanged: the enabling in the default centre is updated,
        /// and a non-administrator gets the new group's permissions. Returns the rows written.
        /// </summary>
        public ServiceResult<int> UpdateLoginOperatore(LoginOperatore loginOperatore, bool amministratoreChanged, bool centroDefaultChanged, bool changePassword, bool idPermessiUtenteChanged)
        {
            return Esegui("Errore nell'aggiornamento dell'utente.", () =>
            {
                if (m_ADOUtenti.ExistsLogin(loginOperatore.Login, loginOperatore.IdLogin) > 0)
                {
                    throw new ThrownException("Il nome utente " + loginOperatore.Login + " è già in uso.");
                }
                loginOperatore.IdLoginInput = IdLoginCorrente();
                loginOperatore.DataInput = DateTime.Now;
                int num = m_ADOUtenti.UpdateLogin(loginOperatore) + m_ADOUtenti.EditOperator(OperatoreDi(loginOperatore));
                if (changePassword)
                {
                    CodificaPasswordAssegnata(loginOperatore);
                    num += m_ADOUtenti.ResetPassword(loginOperatore.IdLogin, loginOperatore.Password, loginOperatore.Salt);
                    loginOperatore.Password = null;
                }
                if (loginOperatore.IdCentro.HasValue)
                {
                    LoginCentro loginCentro = CentroDi(loginOperatore);
                    if (centroDefaultChanged && !m_ADOUtenti.GetLoginCentri(loginOperatore.IdLogin).Any(c => c.IdCentro == loginOperatore.IdCentro))
                    {
                        num += InsertLoginCentroInternal(loginCentro);
                    }
                    else if (amministratoreChanged || idPermessiUtenteChanged)
                    {
                        num += UpdateLoginCentroInternal(loginCentro, idPermessiUtenteChanged);
                    }
                }
                return num;
            }, true);
        }

        public ServiceResult<bool> AbilitaDisabilitaLogin(int idLogin, bool disabilitato)
        {
            return Esegui("Errore nell'abilitazione/disabilitazione del login.", () => m_ADOUtenti.AbilitaDisabilitaLogin(idLogin, disabilitato) > 0);
        }

        private static Operator OperatoreDi(LoginOperatore lo)
        {
            return new Operator
            {
                IdOper = lo.IdOper ?? 0, Cognome = lo.Cognome, Nome = lo.Nome, CodFiscale = lo.CodFiscale, Codice = lo.Codice,
                Email = lo.Email, Telefono = lo.Telefono, IdReparto = lo.IdReparto, IdLoginInput = lo.IdLoginInput, DataInput = lo.DataInput
            };
        }

        private static LoginCentro CentroDi(LoginOperatore lo)
        {
            return new LoginCentro
            {
                IdLogin = lo.IdLogin, IdCentro = lo.IdCentro, Amministratore = lo.Amministratore, AmmDisCreaUtenti = lo.AmmDisCreaUtenti,
                IdPermessiUtente = lo.IdPermessiUtente, Disabilitato = false
            };
        }
        #endregion

        #region Login-centro
        public ServiceResult<List<LoginCentro>> GetLoginCentri(int IdLogin)
        {
            return Esegui("Errore nella lettura dei centri dell'utente.", () => m_ADOUtenti.GetLoginCentri(IdLogin));
        }

        /// <summary>Enables the user in a centre with a group; a non-administrator gets the group's permissions there. Returns the rows written.</summary>
        public ServiceResult<int> InsertLoginCentro(LoginCentro loginCentro)
        {
            return Esegui("Errore nell'abilitazione dell'utente al centro.", () => InsertLoginCentroInternal(loginCentro), true);
        }

        public ServiceResult<int> UpdateLoginCentro(LoginCentroExt loginCentroExt, bool amministratoreChanged, bool idPermessiUtenteChanged)
        {
            return Esegui("Errore nell'aggiornamento dell'utente nel centro.", () => UpdateLoginCentroInternal(loginCentroExt, idPermessiUtenteChanged), true);
        }

        public ServiceResult<bool> AbilitaDisabilitaLoginCentro(int IdLogin, int IdCentro, bool Disabilitato)
        {
            return Esegui("Errore nell'abilitazione/disabilitazione dell'utente nel centro.", () => m_ADOUtenti.AbilitaDisabilitaLoginCentro(IdLogin, IdCentro, Disabilitato) > 0);
        }

        private int InsertLoginCentroInternal(LoginCentro loginCentro)
        {
            loginCentro.IdLoginInput = IdLoginCorrente();
            loginCentro.DataInput = DateTime.Now;
            int num = m_ADOUtenti.InsertLoginCentro(loginCentro);
            if (!loginCentro.Amministratore)
            {
                m_ADOUtenti.CopiaPermessiTipoLogin(loginCentro.IdLogin, loginCentro.IdCentro.Value, loginCentro.IdPermessiUtente);
            }
            return num;
        }

        private int UpdateLoginCentroInternal(LoginCentro loginCentro, bool idPermessiUtenteChanged)
        {
            loginCentro.IdLoginInput = IdLoginCorrente();
            loginCentro.DataInput = DateTime.Now;
            int num = m_ADOUtenti.UpdateLoginCentro(loginCentro);
            if (num > 0 && idPermessiUtenteChanged && !loginCentro.Amministratore)
            {
                m_ADOUtenti.CopiaPermessiTipoLogin(loginCentro.IdLogin, loginCentro.IdCentro.Value, loginCentro.IdPermessiUtente);
            }
            return num;
        }
        #endregion

        #region Permessi e template
        /// <summary>
        /// Every procedure with the user's permissions in the centre; at the first load (isInit) also the
        /// groups the centre offers.
        /// </summary>
        public ServiceResult<GestionePermessi> GetPermessiUtente(int idLogin, int idCentro, bool isInit)
        {
            return Esegui("Errore nella lettura dei permessi dell'utente.", () => new GestionePermessi
            {
                Permessi = m_ADOUtenti.GetPermessiLoginOggetto(idLogin, idCentro),
                ListaLoginTipo = isInit ? m_ADOUtenti.GetListaLoginTipo(null, idCentro) : null
            });
        }

        /// <summary>Saves each permission (user, centre, procedure) given. Returns how many were saved.</summary>
        public ServiceResult<int> SavePermessiUtente(IList<PermessoDatoOggetto> permessi)
        {
            return Esegui("Errore nel salvataggio dei permessi dell'utente.", () =>
            {
                int num = 0;
                foreach (PermessoDatoOggetto p in permessi)
                {
                    m_ADOUtenti.DeletePermessoLogin(p.IdLogin, p.IdCentro.Value, p.IdPo);
                    num += m_ADOUtenti.InsertPermessoLogin(p);
                }
                return num;
            }, true);
        }

        /// <summary>
        /// A group with its permissions on every procedure: a new one (isNew) has none; otherwise the
        /// group, and unless it is asked for a user (fromUser: only the permissions, to give them) its centres.
        /// </summary>
        public ServiceResult<GestionePermessi> GetTemplatePermessiUtente(short? idTipoLogin, bool isNew, bool fromUser)
        {
            return Esegui("Errore nella lettura del gruppo utente.", () =>
            {
                GestionePermessi gestionePermessi = new GestionePermessi { Permessi = m_ADOUtenti.GetPermessiTipoLoginOggetto(isNew ? null : idTipoLogin) };
                if (!isNew && !fromUser && idTipoLogin.HasValue)
                {
                    gestionePermessi.LoginTipo = m_ADOUtenti.GetLoginTipo(idTipoLogin.Value);
                    gestionePermessi.ListaLoginTipoCentro = m_ADOUtenti.GetLoginTipiCentri(idTipoLogin.Value);
                }
                return gestionePermessi;
            });
        }

        /// <summary>A new group with its name, centres (one centre: the group belongs to it) and permissions.</summary>
        public ServiceResult<bool> InsertTemplatePermessiUtente(string txtNomeTemplate, List<LoginTipoCentro> listaLoginTipoCentro, List<PermessoDatoOggetto> permessi)
        {
            return Esegui("Errore nell'inserimento del gruppo utente.", () =>
            {
                LoginTipo loginTipo = new LoginTipo
                {
                    Descrizione = txtNomeTemplate,
                    IdCentro = listaLoginTipoCentro != null && listaLoginTipoCentro.Count == 1 ? listaLoginTipoCentro[0].IdCentro : null,
                    IdLoginInput = IdLoginCorrente(),
                    DataInput = DateTime.Now
                };
                m_ADOUtenti.SaveDettagliLoginTipo(m_ADOUtenti.InsertLoginTipo(loginTipo), listaLoginTipoCentro, permessi);
                return true;
            }, true);
        }

        public ServiceResult<bool> UpdateTemplatePermessiUtente(LoginTipo loginTipo, List<LoginTipoCentro> listaLoginTipoCentro, List<PermessoDatoOggetto> permessi)
        {
            return Esegui("Errore nell'aggiornamento del gruppo utente.", () =>
            {
                loginTipo.IdLoginInput = IdLoginCorrente();
                loginTipo.DataInput = DateTime.Now;
                if (m_ADOUtenti.UpdateLoginTipo(loginTipo) == 0)
                {
                    return false;
                }
                m_ADOUtenti.SaveDettagliLoginTipo(loginTipo.IdTipoLogin, listaLoginTipoCentro, permessi);
                return true;
            }, true);
        }
        #endregion
    }
}
