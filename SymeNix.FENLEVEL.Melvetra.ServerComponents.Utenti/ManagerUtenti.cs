/*
 * Handles login, activity logging and password change for users through the shared m_ADOUtenti
 * data access object. Every public path opens that object's connection before its queries and
 * closes it afterwards, except that LogAttivitaUtente has no finally block. Login checks its
 * inputs, passes the credential check to ExecuteLoginInternal, then records the last access and
 * loads permissions. A password change reads the stored credentials, runs a validator that encodes
 * the typed passwords to match the stored value, and writes the new value only when the validator
 * returns true. ChangePassword stores through CodificaPasswordNew, while ChangePasswordOld uses
 * the salted or legacy encoder depending on the PasswordSalt setting.
 */
using System;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.ADOModels;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances.Instances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models;
using CymeDor;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities;
using SymeNix.OpenLDAP;
using System.Net.Mail;
using System.Data.OracleClient;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti
{
    public partial class ManagerUtenti
    {
        /// <summary>
        /// Never throws to the caller. A blank user name or password returns at once with the enum
        /// code as StatusMessage, and any exception becomes a generic login error result. On
        /// success the result's Actions list tells the caller what must follow, for example
        /// PostLoginAction.PasswordScaduta.
        /// </summary>
        private ServiceResultWithAction<UtenteLogin, PostLoginAction> DoLoginP(string userName, string password, int idCentro, string ip, string os, string pinCode)
        {
            bool passwordScaduta = true;
            bool isCentroDefault;
            ServiceResultWithAction<UtenteLogin, PostLoginAction> serviceResult;
            try
            {
                if (string.IsNullOrWhiteSpace(userName))
                {
                    return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.UserNameEmpty.ToString() };
                }
                if (string.IsNullOrWhiteSpace(password))
                {
                    return new ServiceResultWithAction<UtenteLogin, PostLoginAction> { Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.PasswordEmpty.ToString() };
                }

                m_ADOUtenti.OpenConnection();

                // Clearing the command parameters on the shared m_ADOUtenti object means the login
                // queries in ExecuteLoginInternal start from an empty parameter list.
                m_ADOUtenti.ClearCommandParameters();

                serviceResult = ExecuteLoginInternal(userName, password, idCentro, pinCode, out isCentroDefault);
                if (serviceResult.Status == Status.Success)
                {
                    // passwordScaduta is read only on the success path, where it is recomputed
                    // from the Actions list.
                    passwordScaduta = serviceResult.Actions.Contains(PostLoginAction.PasswordScaduta);
                    // Last access is stamped for every successful login, including one with an
                    // expired password, and before permissions are loaded.
                    m_ADOUtenti.UpdateDataUltimoAccesso(serviceResult.Result.IdLogin);
                    // Admins and users with an expired password get the permission list of the
                    // login without a centre filter. Other users get the list filtered by their
                    // IdCentro. For a non-admin with no IdCentro, ListaPermessoDato is not
                    // assigned here.
                    if (serviceResult.Result.IsAdmin || passwordScaduta)
                    {
                        // Cast<PermessoDato> throws InvalidCastException on an element of another
                        // type, and that exception lands in the generic catch below.
                        serviceResult.Result.ListaPermessoDato = m_ADOUtenti.GetPermessiUtente(serviceResult.Result.IdLogin).Cast<PermessoDato>().ToList();
                    }
                    else if (serviceResult.Result.IdCentro.HasValue)
                    {
                        serviceResult.Result.ListaPermessoDato = m_ADOUtenti.GetPermessiUtente(serviceResult.Result.IdLogin,
                            serviceResult.Result.IdCentro.Value).Cast<PermessoDato>().ToList();
                    }
                }

                return serviceResult;
            }
            catch (ThrownException te)
            {
                // A ThrownException already carries its own context, so it is attached unchanged.
                serviceResult = new ServiceResultWithAction<UtenteLogin, PostLoginAction>
                {
                    Status = Status.Error,
                    StatusMessage = "Errore nella procedura di login.",
                    ThrownException = te
                };
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped with userName and idCentro as context. The password
                // is not part of that context.
                serviceResult = new ServiceResultWithAction<UtenteLogin, PostLoginAction>()
                {
                    Status = Status.Error,
                    StatusMessage = "Errore nella procedura di login.",
                    ThrownException = new ThrownException("Errore nella procedura di login", ex, new { userName, idCentro })
                };
            }
            finally
            {
                // finally runs on every exit, including the early returns for a blank user name or
                // password, which happen before OpenConnection is called.
                m_ADOUtenti.CloseConnection();
            }
            return serviceResult;
        }

        /// <summary>
        /// Writes one activity row stamped with the server's local DateTime.Now. A missing idLogin
        /// or idCentro falls back to the current instance user. idLogin must end up non-null,
        /// because idLogin.Value is read when the row is built, while idCentro may stay null.
        /// </summary>
        public void LogAttivitaUtente(TipoAttivitaUtente tipo, int? idLogin = null, int? idCentro = null, string ip = null, string os = null)
        {
            if (idLogin == null)
            {
                idLogin = Instance.Current.Utente.IdLogin;
            }
            if (idCentro == null)
            {
                idCentro = Instance.Current.Utente.IdCentro;
            }
            m_ADOUtenti.OpenConnection();
            m_ADOUtenti.AddLogAttivitaUtenti(new CommonComponents.SharedEntities.Utenti.LogAttivitaUtenti()
            {
                IdLogin = idLogin.Value,
                IdCentro = idCentro,
                Data = DateTime.Now,
                TipoAttivita = tipo,
                IndirizzoIP = ip,
                SistemaOperativo = os
            });
            m_ADOUtenti.CloseConnection();
        }

        /// <summary>
        /// Runs its checks in this order: all three fields are non-blank, the confirmation equals
        /// the new password, the old password matches the stored one, the new password differs from
        /// the old, and the new password is at least 8 characters. The first check that fails
        /// returns Result false with its enum code. Unexpected exceptions are thrown wrapped in
        /// ThrownException and are not turned into a result.
        /// </summary>
        private ServiceResult<bool> ValidateChangePassword(UtenteCambioPassword utenteCambioPassword,
            UtentePassword utenteOldPassword)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.OldPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.OldPasswordEmpty.ToString() };
                }
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.NuovaPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.NuovaPasswordEmpty.ToString() };
                }
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.ConfermaPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.ConfermaPasswordEmpty.ToString() };
                }
                // Because every comparison works on trimmed text, "secret12 " and "secret12" count
                // as the same password here and in all later checks.
                if (utenteCambioPassword.ConfermaPassword.Trim() != utenteCambioPassword.NuovaPassword.Trim())
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.DifformitaPassword.ToString() };
                }

                string oldPassword;
                string oldInDbPassword;
                string newPassword;
                // If Password2 equals "N" or is blank, the typed old password is encoded with the
                // salted or legacy encoder and compared with the Password column. Otherwise both
                // passwords go through CodificaPasswordNew and are compared with the stored
                // Password2.
                if (utenteOldPassword.Password2 == "N" || string.IsNullOrWhiteSpace(utenteOldPassword.Password2))
                {
                    // The salted encoder is used only when the PasswordSalt setting is nonzero and
                    // the request also carries a non-empty salt. If either is missing, the code
                    // falls back to CodificaPasswordOld.
                    if (DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0)
                    {
                        if (!string.IsNullOrEmpty(utenteCambioPassword.Salt))
                        {
                            newPassword = Cryptography.CodificaPasswordWithSalt(utenteCambioPassword.NuovaPassword.Trim(), utenteCambioPassword.Salt);
                            oldPassword = Cryptography.CodificaPasswordWithSalt(utenteCambioPassword.OldPassword.Trim(), utenteCambioPassword.Salt);
                        }
                        else
                        {
                            newPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.NuovaPassword.Trim());
                            oldPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.OldPassword.Trim());
                        }
                    }
                    else
                    {
                        newPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.NuovaPassword.Trim());
                        oldPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.OldPassword.Trim());
                    }

                    // The stored value is trimmed, so trailing padding in the database column does
                    // not cause a mismatch.
                    oldInDbPassword = utenteOldPassword.Password.Trim();
                }
                else
                {
                    newPassword = Cryptography.CodificaPasswordNew(utenteCambioPassword.NuovaPassword.Trim());
                    oldPassword = Cryptography.CodificaPasswordNew(utenteCambioPassword.OldPassword.Trim());
                    oldInDbPassword = utenteOldPassword.Password2.Trim();
                }

                // Both sides are encoded values, so the typed old password is never compared in
                // plain text with the database value.
                if (oldInDbPassword.Trim() != oldPassword.Trim())
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.VecchiaPasswordErrata.ToString() };
                }
                // Both values come from the same encoder, so typing the same text as old and new
                // password is rejected here.
                if (newPassword == oldPassword)
                {

                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.LaNuovaPasswordDeveEssereDiversaDallaVecchiaPassword.ToString() };
                }

                // The length is counted on the trimmed new password. For example, "abcdefg " trims
                // to 7 characters and is rejected, while "abcdefgh" passes.
                if (utenteCambioPassword.NuovaPassword.Trim().Length < 8)
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.LunghezzaPasswordErrata.ToString() };
                }
                return new ServiceResult<bool>() { Result = true };
            }
            catch (ThrownException)
            {
                // A ThrownException is passed on unchanged so its context is not wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore nel ValidateChangePassword", ex);
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as ValidateChangePassword but never looks at
        /// Password2. The typed old password is always encoded with the salted or legacy encoder
        /// and compared with the Password column.
        /// </summary>
        private ServiceResult<bool> ValidateChangePasswordOld(UtenteCambioPassword utenteCambioPassword,
            UtentePassword utenteOldPassword)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.OldPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.OldPasswordEmpty.ToString() };
                }
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.NuovaPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.NuovaPasswordEmpty.ToString() };
                }
                if (string.IsNullOrWhiteSpace(utenteCambioPassword.ConfermaPassword))
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.ConfermaPasswordEmpty.ToString() };
                }
                if (utenteCambioPassword.ConfermaPassword.Trim() != utenteCambioPassword.NuovaPassword.Trim())
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.DifformitaPassword.ToString() };
                }
                string oldPassword;
                string oldInDbPassword;
                string newPassword;
                // Same choice of encoder as the Password branch of ValidateChangePassword: salted
                // only when both the setting and the request salt are present.
                if (DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0)
                {
                    if (!string.IsNullOrEmpty(utenteCambioPassword.Salt))
                    {
                        newPassword = Cryptography.CodificaPasswordWithSalt(utenteCambioPassword.NuovaPassword.Trim(), utenteCambioPassword.Salt);
                        oldPassword = Cryptography.CodificaPasswordWithSalt(utenteCambioPassword.OldPassword.Trim(), utenteCambioPassword.Salt);
                    }
                    else
                    {
                        newPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.NuovaPassword.Trim());
                        oldPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.OldPassword.Trim());
                    }
                }
                else
                {
                    newPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.NuovaPassword.Trim());
                    oldPassword = Cryptography.CodificaPasswordOld(utenteCambioPassword.OldPassword.Trim());
                }

                oldInDbPassword = utenteOldPassword.Password.Trim();

                if (oldInDbPassword.Trim() != oldPassword.Trim())
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.VecchiaPasswordErrata.ToString() };
                }
                if (newPassword == oldPassword)
                {

                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.LaNuovaPasswordDeveEssereDiversaDallaVecchiaPassword.ToString() };
                }

                // The minimum of 8 characters is checked last, so a wrong old password is reported
                // before a new password that is too short.
                if (utenteCambioPassword.NuovaPassword.Trim().Length < 8)
                {
                    return new ServiceResult<bool>() { Result = false, Status = Status.Error, StatusMessage = LoginExceptionCodeEnum.LunghezzaPasswordErrata.ToString() };
                }
                return new ServiceResult<bool>() { Result = true };
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException("Errore nel ValidateChangePassword", ex);
            }
        }

        /// <summary>
        /// Reads the stored credentials for IdLogin, validates the request, and on success stores
        /// the new password encoded by CodificaPasswordNew through m_ADOUtenti.ChangePassword. This
        /// happens whatever encoder the validator used to check the old password. A validation
        /// failure is returned exactly as the validator built it.
        /// </summary>
        public ServiceResult<bool> ChangePassword(UtenteCambioPassword utenteCambioPassword)
        {
            ServiceResult<bool> result = new ServiceResult<bool>();

            try
            {
                m_ADOUtenti.OpenConnection();

                UtentePassword utenteOldPassword = m_ADOUtenti.GetPassword(utenteCambioPassword.IdLogin);
                // null means no credentials were found for this IdLogin. The early return still
                // passes through finally, which closes the connection.
                if (utenteOldPassword == null)
                {
                    return new ServiceResult<bool>()
                    {
                        Result = false,
                        Status = Status.Error,
                        StatusMessage = "Errore nell'estrazione delle credenziali dell'utente (identificativo: " + utenteCambioPassword.IdLogin + ")"
                    };
                }

                result = ValidateChangePassword(utenteCambioPassword, utenteOldPassword);
                // result now holds the validator's own object, so on failure its enum code becomes
                // the StatusMessage seen by the caller.
                if (result.Result)
                {
                    string newPasswordEncripted = Cryptography.CodificaPasswordNew(utenteCambioPassword.NuovaPassword.Trim());

                    // Success requires the update to report at least one affected row. A count of
                    // 0 is reported as an error naming the IdLogin.
                    if (m_ADOUtenti.ChangePassword(utenteCambioPassword.IdLogin, newPasswordEncripted) > 0)
                    {
                        result.Status = Status.Success;
                    }
                    else
                    {
                        result.Status = Status.Error;
                        result.StatusMessage = "Errore nell'aggiornamento della nuova password (identificativo: " + utenteCambioPassword.IdLogin + ")";
                    }
                }
            }
            catch (ThrownException te)
            {
                // A ThrownException from the validator or the data layer is turned into an error
                // result here rather than passed on to the caller.
                result.Status = Status.Error;
                result.StatusMessage = "Errore nella procedura di cambio password.";
                result.ThrownException = te;
            }
            catch (Exception ex)
            {
                result.Status = Status.Error;
                result.StatusMessage = "Errore nella procedura di cambio password.";
                result.ThrownException = new ThrownException("Errore nella procedura di cambio password", ex);
            }
            finally
            {
                m_ADOUtenti.CloseConnection();
            }
            return result;
        }

        /// <summary>
        /// Counterpart of ChangePassword that validates with ValidateChangePasswordOld. It then
        /// writes through the salted or unsalted data call, depending on the PasswordSalt setting.
        /// </summary>
        public ServiceResult<bool> ChangePasswordOld(UtenteCambioPassword utenteCambioPassword)
        {
            ServiceResult<bool> result = new ServiceResult<bool>();

            try
            {
                m_ADOUtenti.OpenConnection();

                UtentePassword utenteOldPassword = m_ADOUtenti.GetPassword(utenteCambioPassword.IdLogin);
                if (utenteOldPassword == null)
                {
                    return new ServiceResult<bool>()
                    {
                        Result = false,
                        Status = Status.Error,
                        StatusMessage = "Errore nell'estrazione delle credenziali dell'utente (identificativo: " + utenteCambioPassword.IdLogin + ")"
                    };
                }

                result = ValidateChangePasswordOld(utenteCambioPassword, utenteOldPassword);
                if (result.Result)
                {
                    string newPasswordEncripted = "";
                    // The same setting that chose the encoder during validation also chooses the
                    // storage call, so the write path matches the check path.
                    if (DatiStaticiServer.Instance.Settings != null && DatiStaticiServer.Instance.Settings.PasswordSalt != 0)
                    {
                        // A request without a salt gets a fresh one from GetSalt(32), converted to
                        // a string. That string is written back into the caller's request object
                        // and stored next to the encoded password by ChangePasswordWithSalt. Only
                        // null triggers this; an empty salt string is used as given.
                        if (utenteCambioPassword.Salt == null)
                        {
                            utenteCambioPassword.Salt = Cryptography.GetSaltToString(Cryptography.GetSalt(32));
                        }
                        // The same salt string is used to encode the password and is stored with
                        // it, so the stored pair stays consistent.
                        newPasswordEncripted = Cryptography.CodificaPasswordWithSalt(utenteCambioPassword.NuovaPassword.Trim(), utenteCambioPassword.Salt);
                        if (m_ADOUtenti.ChangePasswordWithSalt(utenteCambioPassword.IdLogin, newPasswordEncripted, utenteCambioPassword.Salt) > 0)
                        {
                            result.Status = Status.Success;
                        }
                        else
                        {
                            result.Status = Status.Error;
                            result.StatusMessage = "Errore nell'aggiornamento della nuova password (identificativo: " + utenteCambioPassword.IdLogin + ")";
                        }
                    }
                    else
                    {
                        // Without the salt setting, the legacy encoder and the legacy update are
                        // used, with no salt written.
                        newPasswordEncripted = Cryptography.CodificaPasswordOld(utenteCambioPassword.NuovaPassword.Trim());
                        if (m_ADOUtenti.ChangePasswordOld(utenteCambioPassword.IdLogin, newPasswordEncripted) > 0)
                        {
                            result.Status = Status.Success;
                        }
                        else
                        {
                            result.Status = Status.Error;
                            result.StatusMessage = "Errore nell'aggiornamento della nuova password (identificativo: " + utenteCambioPassword.IdLogin + ")";
                        }
                    }
                }
            }
            catch (ThrownException te)
            {
                // Exceptions are turned into error results here as in ChangePassword, and the
                // connection is still closed in finally.
                result.Status = Status.Error;
                result.StatusMessage = "Errore nella procedura di cambio password.";
                result.ThrownException = te;
            }
            catch (Exception ex)
            {
                result.Status = Status.Error;
                result.StatusMessage = "Errore nella procedura di cambio password.";
                result.ThrownException = new ThrownException("Errore nella procedura di cambio password", ex);
            }
            finally
            {
                m_ADOUtenti.CloseConnection();
            }
            return result;
        }
    }
}
