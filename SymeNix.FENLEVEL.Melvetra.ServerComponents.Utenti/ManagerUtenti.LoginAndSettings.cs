/*
 * Server-side user login management: editing a login's credentials, reading user names, module
 * settings, the centre's Q score, updating notes and the centre header, checking credentials, and
 * getting or renewing SAML assertions through an identity provider. The database methods share the
 * m_ADOUtenti access object and follow the same order: open the connection, clear command
 * parameters, do the work, and close the connection in finally. The public methods either forward
 * to an internal twin or wrap a private worker, and every one reports errors inside the returned
 * result rather than throwing. Login checks go through ExecuteLoginInternal, which chooses among
 * the old unlock, LDAP and standard login paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.ADOModels;
using Instances = SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances.Instances;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti
    {
    public partial class ManagerUtenti
        {

        /// <summary>
        /// Saves a changed login and its operator record in one transaction, encoding the password
        /// fields first. withLDAP is passed through to EditLogin unchanged. The outcome is returned
        /// as a RisultatiEditLoginUtente value, and a commit happens only when the combined row
        /// count is above one.
        /// </summary>
        internal ServiceResult<RisultatiEditLoginUtente> EditLoginUtenteInternal(LoginUtenteDB LoginUtente, bool withLDAP = false)
            {
            ServiceResult<RisultatiEditLoginUtente> serviceResult = new ServiceResult<RisultatiEditLoginUtente>();

            try
                {
                // The transaction is begun after the connection is opened and the parameters are
                // cleared, so EditLogin and EditOperator both run inside it and can be rolled back
                // together.
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                this.m_ADOUtenti.BeginTransaction();
                // Stamps the edit with the current session user's IdLogin and the local server
                // time, overwriting whatever the caller sent.
                LoginUtente.IdLoginInput = new int?(Instances.Instance.Current.Utente.IdLogin);
                LoginUtente.DataInput = new DateTime?(DateTime.Now);
        #region Salt
                // Password is salted only when salting is on in the server settings and a salt is
                // present: a new 32-byte salt is made first when Salt is null and a new password
                // (Password2) is given, so both are coded with the same salt. Otherwise it falls back
                // to the old encoding, even with salting on.
                if (DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0)
                    {
                    if (LoginUtente.Salt == null && !string.IsNullOrWhiteSpace(LoginUtente.Password2))
                        {
                        LoginUtente.Salt = Cryptography.GetSaltToString(Cryptography.GetSalt(32));
                        }
                    if (!string.IsNullOrEmpty(LoginUtente.Salt))
                        {
                        LoginUtente.Password = Cryptography.CodificaPasswordWithSalt(LoginUtente.Password, LoginUtente.Salt);
                        }
                    else
                        {
                        LoginUtente.Password = Cryptography.CodificaPasswordOld(LoginUtente.Password);
                        }
                    }
                else
                    {
                    LoginUtente.Password = Cryptography.CodificaPasswordOld(LoginUtente.Password);
                    }
                // Password2 is trimmed before encoding, while Password is encoded exactly as
                // given. With salting on, this reuses the salt chosen above, so a salt made at
                // that step also applies here.
                if (!string.IsNullOrWhiteSpace(LoginUtente.Password2))
                    {
                    if (DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0)
                        {
                        LoginUtente.Password2 = Cryptography.CodificaPasswordWithSalt(LoginUtente.Password2.Trim(), LoginUtente.Salt);
                        }
                    else
                        {
                        LoginUtente.Password2 = Cryptography.CodificaPasswordOld(LoginUtente.Password2.Trim());
                        }
                    }
        #endregion

                // DataPassword is reset to now on every edit, even when no new password
                // (Password2) was supplied.
                LoginUtente.DataPassword = new DateTime?(DateTime.Now);
                int num = this.m_ADOUtenti.EditLogin(LoginUtente, withLDAP);
                // A zero count from EditLogin is reported as UserNameNonUnivoco, and nothing
                // written in the transaction is kept.
                if (num == 0)
                    {
                    this.m_ADOUtenti.RollbackTransaction();
                    serviceResult.Result = RisultatiEditLoginUtente.UserNameNonUnivoco;
                    }
                else
                    {
                    // The operator update count is added to the login count. For example, 1 login
                    // row plus 1 operator row gives 2, which commits; 1 plus 0 gives 1, which
                    // rolls back as EditNonEffettuata.
                    num += this.m_ADOUtenti.EditOperator(LoginUtente.LoginOperator);
                    if (num > 1)
                        {
                        this.m_ADOUtenti.CommitTransaction();
                        serviceResult.Result = RisultatiEditLoginUtente.EditOK;
                        }
                    else
                        {
                        this.m_ADOUtenti.RollbackTransaction();
                        serviceResult.Result = RisultatiEditLoginUtente.EditNonEffettuata;
                        }
                    }
                }
            catch (ThrownException ex)
                {
                // Each failure path rolls back before closing the connection. Errors come back in
                // the result with Status.Error and are never rethrown.
                this.m_ADOUtenti.RollbackTransaction();
                serviceResult.Status = Status.Error;
                serviceResult.StatusMessage = "Errore nella modifica dei dati del login utente.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                this.m_ADOUtenti.RollbackTransaction();
                serviceResult.Status = Status.Error;
                serviceResult.StatusMessage = "Errore nella modifica dei dati del login utente.";
                serviceResult.ThrownException = new ThrownException("Errore nella modifica dei dati del login utente.", ex);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Public entry point; it only forwards to GetNomiUtentiInternal.
        /// </summary>
        public ServiceResult<Dictionary<int, string>> GetNomiUtenti()
            {
            return GetNomiUtentiInternal();
            }

        /// <summary>
        /// Builds a map from IdLogin to display name (Nominativo) covering every user that
        /// GetUtenti returns. On failure the status is AndWarnings, the message is set, and Result
        /// stays unset.
        /// </summary>
        internal ServiceResult<Dictionary<int, string>> GetNomiUtentiInternal()
            {
            ServiceResult<Dictionary<int, string>> serviceResult = new ServiceResult<Dictionary<int, string>>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                List<UtenteBase> utenti = this.m_ADOUtenti.GetUtenti();
                // Grouping by IdLogin first keeps ToDictionary from failing on repeated ids. If
                // two rows share IdLogin 5, only the Nominativo of the first row in the list is
                // kept for key 5.
                serviceResult.Result = (from x in utenti
                                        group x by x.IdLogin into y
                                        select y).ToDictionary(x => x.Key, y => y.First().Nominativo);
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura dei nomi utenti.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura dei nomi utenti.";
                serviceResult.ThrownException = new ThrownException("Errore nella lettura dei nomi utenti.", ex);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Public entry point; it only forwards to GetImpostazioniModuloInternal.
        /// </summary>
        public ServiceResult<List<ImpostazioneModulo>> GetImpostazioniModulo(int idCentro)
            {
            return GetImpostazioniModuloInternal(idCentro);
            }

        /// <summary>
        /// Reads all module settings for the given centre. Failures are reported with AndWarnings
        /// instead of Error.
        /// </summary>
        internal ServiceResult<List<ImpostazioneModulo>> GetImpostazioniModuloInternal(int idCentro)
            {
            ServiceResult<List<ImpostazioneModulo>> serviceResult = new ServiceResult<List<ImpostazioneModulo>>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                serviceResult.Result = this.m_ADOUtenti.GetImpostazioniModulo(idCentro);
                serviceResult.Status = Status.Ok;
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura delle impostazioni modulo.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura delle impostazioni modulo.";
                serviceResult.ThrownException = new ThrownException("Errore nella lettura delle impostazioni modulo.", ex);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Public entry point; it only forwards to UpdateNoteUtenteLoginInternal.
        /// </summary>
        public ServiceResult<bool> UpdateNoteUtenteLogin(string nota)
            {
            return UpdateNoteUtenteLoginInternal(nota);
            }

        /// <summary>
        /// Stores the note on the login of the user bound to the current session, not on a login
        /// picked by the caller.
        /// </summary>
        internal ServiceResult<bool> UpdateNoteUtenteLoginInternal(string nota)
            {
            ServiceResult<bool> serviceResult = new ServiceResult<bool>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                // Result is true when the update touched at least one row. A count of 0 still
                // leaves the status Ok, with Result false.
                serviceResult.Result = (this.m_ADOUtenti.UpdateNoteUtenteLogin(Instances.Instance.Current.Utente.IdLogin, nota) > 0);
                serviceResult.Status = Status.Ok;
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nell'update della nota.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nell'update della nota.";
                serviceResult.ThrownException = new ThrownException("Errore nell'update della nota.", ex);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Public entry point; it only forwards to UpdateIntestazioneCentroInternal.
        /// </summary>
        public ServiceResult<bool> UpdateIntestazioneCentro(int idCentro, string intestazioneRtf, string intestazioneText)
            {
            return UpdateIntestazioneCentroInternal(idCentro, intestazioneRtf, intestazioneText);
            }

        /// <summary>
        /// Saves a centre's header in both RTF and plain text forms in one call. Result is true
        /// only if at least one row changed.
        /// </summary>
        internal ServiceResult<bool> UpdateIntestazioneCentroInternal(int idCentro, string intestazioneRtf, string intestazioneText)
            {
            ServiceResult<bool> serviceResult = new ServiceResult<bool>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                serviceResult.Result = (this.m_ADOUtenti.UpdateIntestazioneCentro(idCentro, intestazioneRtf, intestazioneText) > 0);
                serviceResult.Status = Status.Ok;
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nell'update dell'intestazione del centro.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nell'update dell'intestazione del centro.";
                // The centre id goes into the wrapped exception as well, so the failing centre can
                // be identified from the error.
                serviceResult.ThrownException = new ThrownException("Errore nell'update dell'intestazione del centro.", ex, idCentro);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Public entry point; it only forwards to GetScoreQCentroInternal.
        /// </summary>
        public ServiceResult<ScoreQCentro> GetScoreQCentro(int idCentro)
            {
            return GetScoreQCentroInternal(idCentro);
            }

        /// <summary>
        /// Reads the Q score record for one centre. Read errors come back as AndWarnings with
        /// Result left unset.
        /// </summary>
        internal ServiceResult<ScoreQCentro> GetScoreQCentroInternal(int idCentro)
            {
            ServiceResult<ScoreQCentro> serviceResult = new ServiceResult<ScoreQCentro>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                serviceResult.Result = this.m_ADOUtenti.GetScoreQCentro(idCentro);
                serviceResult.Status = Status.Ok;
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura dello score Q del centro.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella lettura dello score Q del centro.";
                serviceResult.ThrownException = new ThrownException("Errore nella lettura dello score Q del centro.", ex, idCentro);
                }
            finally
                {
                this.m_ADOUtenti.CloseConnection();
                }
            return serviceResult;
            }

        /// <summary>
        /// Checks credentials by running the full login logic and reducing the outcome to a bool.
        /// The status is Ok even when the credentials are refused, so callers must read Result to
        /// learn whether the login passed. The isCentroDefault value from the login is not used.
        /// </summary>
        public ServiceResult<bool> VerifyLogin(string userName, string password, int idCentro, string pinCode)
            {
            ServiceResult<bool> serviceResult = new ServiceResult<bool>();
            try
                {
                this.m_ADOUtenti.OpenConnection();
                this.m_ADOUtenti.ClearCommandParameters();
                bool isCentroDefault = true;
                ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResultWithAction = this.ExecuteLoginInternal(userName, password, idCentro, pinCode, out isCentroDefault);
                serviceResult.Result = (serviceResultWithAction.Status == Status.Ok);
                serviceResult.Status = Status.Ok;
                }
            catch (ThrownException ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella procedura di verifica credenziali.";
                serviceResult.ThrownException = ex;
                }
            catch (Exception ex)
                {
                serviceResult.Status = Status.AndWarnings;
                serviceResult.StatusMessage = "Errore nella procedura di verifica credenziali.";
                serviceResult.ThrownException = new ThrownException(serviceResult.StatusMessage, ex);
                }
            finally
                {
                // Unlike the other methods, this checks m_ADOUtenti for null before closing the
                // connection.
                if (this.m_ADOUtenti != null)
                    {
                    this.m_ADOUtenti.CloseConnection();
                    }
                }
            return serviceResult;
            }

        #region Private Methods

        /// <summary>
        /// Metodo contenente la logica applicativa per la gestione del login utente
        /// </summary>
        /// <param name="userName">UserName inserito dall'utente</param>
        /// <param name="password">Password non criptata inserita dall'utente</param>
        /// <param name="idCentro">Centro al quale l'utente fa login</param>
        /// <returns>Ritorna il l'utente loggato e .Result, se presente, se è prevista un'operazione aggiuntiva da fare dopo il login (operazione contenuta
        /// all'interno della struttura stessa)</returns>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> ExecuteLoginInternal(string userName, string password, int idCentro, string pinCode, out bool isCentroDefault)
            {
            // Chooses the login path from the user name and the centre's LDAP setting, then
            // returns that path's result unchanged. isCentroDefault is set to true before any
            // early return, so callers always get a defined value.
            ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResult;
            bool hasLDAPAccess = false;
            ImpostazioneModulo impostazioneLDAP = null;
            isCentroDefault = true;

            // A blank or whitespace-only user name stops the login before any database lookup and
            // returns the code name UserNameNonRiconosciuto as StatusMessage, with status
            // AndWarnings.
            if (string.IsNullOrWhiteSpace(userName))
                {
                ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResultWithAction = new ServiceResultWithAction<UtenteLogin, PostLoginAction>();
                serviceResultWithAction.Status = Status.AndWarnings;
                serviceResultWithAction.StatusMessage = LoginExceptionCodeEnum.UserNameNonRiconosciuto.ToString();
                return serviceResultWithAction;
                }
            // The same early stop applies to a blank password, this time with the code
            // PasswordNonCorretta.
            if (string.IsNullOrWhiteSpace(password))
                {
                ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResultWithAction = new ServiceResultWithAction<UtenteLogin, PostLoginAction>();
                serviceResultWithAction.Status = Status.AndWarnings;
                serviceResultWithAction.StatusMessage = LoginExceptionCodeEnum.PasswordNonCorretta.ToString();
                return serviceResultWithAction;
                }


            // The two names compared here, after trimming and lowercasing, never look up the LDAP
            // setting, so they always use the standard path. For any other name, the centre's
            // FunzioneLDAP setting turns LDAP on only when it exists and its IdScelta is non-zero.
            if (userName.Trim().ToLower() != "admin" && userName.Trim().ToLower() != "_mdc4")
                {
                //prelevo impostazione LDAP per centro, se esiste avvio il tentativo di autenticazione con autentificazione esterna
                impostazioneLDAP = this.m_ADOUtenti.GetImpostazioneModulo(idCentro, FunzioneLDAP);
                if (impostazioneLDAP != null && impostazioneLDAP.IdScelta != 0)
                    {
                    hasLDAPAccess = true;
                    }
                }

            // This comparison is exact: it is case-sensitive and has no trim. It is also checked
            // before LDAP, so this name takes the DoLoginSbloccoOld path even when the centre has
            // LDAP enabled.
            if (userName == "_et2")
                {
                serviceResult = this.DoLoginSbloccoOld(password, idCentro);
                }
            else if (hasLDAPAccess)
                {
                serviceResult = this.DoLoginLDAP(userName, password, idCentro, impostazioneLDAP, pinCode, out isCentroDefault);
                if (serviceResult.Status == Status.Ok)
                    {
                    // After a successful LDAP login, the password as typed is stored on the
                    // returned user as LdapPwd.
                    serviceResult.Result.LdapPwd = password;
                    }
                }
            else
                {
                serviceResult = this.DoLoginStandard(userName, password, idCentro, out isCentroDefault);
                }
            return serviceResult;
            }

        #endregion

        #region Identity Provider

        /// <summary>
        /// Metodo per la gestione del login tramite uno degli identity provider supportati
        /// </summary>
        public ServiceResult<EsitoOperazioneAssertion> IdentityProviderLogin(InputOperazioneAssertion inputOperazioneAssertion)
            {
            // Always returns status Ok. The real outcome is in Result.IsOK, and on an exception
            // Errore holds a fixed prefix followed by the exception message.
            ServiceResult<EsitoOperazioneAssertion> serviceResult = new ServiceResult<EsitoOperazioneAssertion>();
            EsitoOperazioneAssertion esitoOperazioneAssertion = null;

            try
                {
                esitoOperazioneAssertion = this.IdentityProviderLoginInternal(inputOperazioneAssertion);
                }
            catch (ThrownException ex)
                {
                esitoOperazioneAssertion = new EsitoOperazioneAssertion();
                esitoOperazioneAssertion.IsOK = false;
                esitoOperazioneAssertion.Errore = "Errore nella procedura di login con l'identity provider aziendale: " + ex.Message;
                }
            catch (Exception ex)
                {
                esitoOperazioneAssertion = new EsitoOperazioneAssertion();
                esitoOperazioneAssertion.IsOK = false;
                esitoOperazioneAssertion.Errore = "Errore nella procedura di login con l'identity provider aziendale: " + ex.Message;
                }
            serviceResult.Status = Status.Ok;
            serviceResult.Result = esitoOperazioneAssertion;
            return serviceResult;
            }

        /// <summary>
        /// Creates a CymeDor manager for the provider named in the input, logs in with the PIN,
        /// password, user name and proxy settings, and copies the outcome to the response. On
        /// success the response carries the SAML assertion in Base64; otherwise it carries the
        /// provider's error text.
        /// </summary>
        private EsitoOperazioneAssertion IdentityProviderLoginInternal(InputOperazioneAssertion inputOperazioneAssertion)
            {
            EsitoOperazioneAssertion response = new EsitoOperazioneAssertion();
            CymeDor.EsitoOperazione esitoOperazione = null;
            CymeDor.IdentityProviderManager identityProviderManager = new CymeDor.IdentityProviderManager(inputOperazioneAssertion.IdentityProvider);

            esitoOperazione = identityProviderManager.Login(inputOperazioneAssertion.PinCode, inputOperazioneAssertion.Password, inputOperazioneAssertion.UserName, inputOperazioneAssertion.UrlWsProxyService, inputOperazioneAssertion.UseWsProxyService);

            if (esitoOperazione.IsOK)
                {
                response.IsOK = true;
                response.SAMLAssertionBase64 = esitoOperazione.SAMLAssertion;
                }
            else
                {
                response.IsOK = false;
                response.Errore = esitoOperazione.Errore;
                }

            return response;
            }

        #region Rigenerazione assertion

        /// <summary>
        /// Works like IdentityProviderLogin: status is always Ok, and failures, including
        /// exceptions, are reported through IsOK false and Errore.
        /// </summary>
        public ServiceResult<EsitoOperazioneAssertion> RigeneraAssertion(InputOperazioneAssertion inputOperazioneAssertion)
            {
            ServiceResult<EsitoOperazioneAssertion> serviceResult = new ServiceResult<EsitoOperazioneAssertion>();
            EsitoOperazioneAssertion esitoOperazioneAssertion = null;

            try
                {
                esitoOperazioneAssertion = this.RigeneraAssertionInternal(inputOperazioneAssertion.UserName, inputOperazioneAssertion.Password, inputOperazioneAssertion.PinCode, inputOperazioneAssertion.AssertionBase64, inputOperazioneAssertion.IdLogin, inputOperazioneAssertion.UrlWsProxyService, inputOperazioneAssertion.UseWsProxyService);
                }
            catch (ThrownException ex)
                {
                esitoOperazioneAssertion = new EsitoOperazioneAssertion();
                esitoOperazioneAssertion.IsOK = false;
                esitoOperazioneAssertion.Errore = "Errore nella procedura di rigenerazione dell'assertion: " + ex.Message;
                }
            catch (Exception ex)
                {
                esitoOperazioneAssertion = new EsitoOperazioneAssertion();
                esitoOperazioneAssertion.IsOK = false;
                esitoOperazioneAssertion.Errore = "Errore nella procedura di rigenerazione dell'assertion: " + ex.Message;
                }
            serviceResult.Status = Status.Ok;
            serviceResult.Result = esitoOperazioneAssertion;
            return serviceResult;
            }

        /// <summary>
        /// The provider name is fixed to "COHESION" here, whatever the input's IdentityProvider
        /// holds. The existing assertion and idLogin travel in UserDati together with the
        /// credentials, and the renewed assertion is returned the same way as in the login path.
        /// </summary>
        private EsitoOperazioneAssertion RigeneraAssertionInternal(string userName, string password, string pinCode, string assertionBase64, int idLogin, string urlWsProxyService, bool useWsProxyService)
            {
            EsitoOperazioneAssertion response = new EsitoOperazioneAssertion();
            CymeDor.EsitoOperazione esitoOperazione = null;
            CymeDor.IdentityProviderManager identityProviderManager = new CymeDor.IdentityProviderManager("COHESION");
            CymeDor.UserDati userDati = new CymeDor.UserDati(pinCode, password, userName, assertionBase64, idLogin);

            esitoOperazione = identityProviderManager.RigeneraAssertion(userDati, urlWsProxyService, useWsProxyService);

            if (esitoOperazione.IsOK)
                {
                response.IsOK = true;
                response.SAMLAssertionBase64 = esitoOperazione.SAMLAssertion;
                }
            else
                {
                response.IsOK = false;
                response.Errore = esitoOperazione.Errore;
                }

            return response;
            }

        #endregion

        #region Helper methods
        
        /// <summary>
        /// Reads one value from an option text written as key^value entries separated by '|'. For
        /// example, "A^1|B^2" with chiave "B" gives "2". The first match wins, and null is returned
        /// when the text is blank or no entry matches.
        /// </summary>
        private string GetValoreOpzioneImpModDaTesto(string testo, string chiave)
            {
            string response = null;
            if (!string.IsNullOrWhiteSpace(testo))
                {
                string[] opts = testo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (opts != null && opts.Length > 0)
                    {
                    string[] dati = null;
                    for (int i = 0; i < opts.Length; i++)
                        {
                        if (string.IsNullOrWhiteSpace(opts[i])) continue;
                        // Only the whole entry is trimmed, and the key comparison is exact and
                        // case-sensitive. So " A^1 " matches "A", but "A ^1" does not, because its
                        // key is "A " with a trailing space.
                        dati = opts[i].Trim().Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                        // Entries that do not split into exactly two non-blank parts are skipped.
                        // For example, "A^1^2" gives three parts and "A^" gives one.
                        if (dati != null && dati.GetLength(0) == 2 && !string.IsNullOrWhiteSpace(dati[0]) && !string.IsNullOrWhiteSpace(dati[1]) && dati[0] == chiave)
                            {
                            response = dati[1];
                            break;
                            }
                        }
                    }
                }
            return response;
            }
        #endregion


        #endregion



        /// <summary>
        /// Public entry point that edits a login the same way as EditLoginUtenteInternal but passes
        /// withLDAP true down to EditLogin.
        /// </summary>
        public ServiceResult<RisultatiEditLoginUtente> EditLoginUtenteWithLDAP(LoginUtenteDB LoginUtente)
            {
            return EditLoginUtenteInternal(LoginUtente, true);
            }
        }
    }
