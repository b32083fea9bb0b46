/*
 * Obtains, renews and validates SAML assertions through the Cohesion proxy web service, and
 * reports every outcome as an EsitoOperazione instead of throwing. When the proxy is requested,
 * each public operation first rejects a blank proxy URL. It then derives a check hash from the
 * fixed service credentials and sends that hash with them on the proxy call. RigeneraAssertion
 * falls back to Login with the credentials held in UserDati whenever renewal fails. Constructing
 * the manager may install a process-wide certificate validation callback.
 */
using CymeDor.WSCohesionProxy;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using CymeDor.Model.Config;


namespace CymeDor.Cohesion
{
    /// <summary>
    /// Holds no instance state, so each operation builds and configures its own proxy client.
    /// </summary>
    internal class CohesionManager : IdentityProviderManagerInterface
    {
        /// <summary>
        /// ServicePointManager's callback applies to the whole process, so this one is attached
        /// only when no callback is registered yet; an existing callback is left in place.
        /// </summary>
        internal CohesionManager()
        {
            if (System.Net.ServicePointManager.ServerCertificateValidationCallback == null)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback +=
                    ValidateServerCertificate;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when TLS reported no policy errors, so a name mismatch
        /// or an untrusted chain rejects the connection.
        /// </summary>
        private static bool ValidateServerCertificate(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Concatenates service user, service password and a fixed suffix, then hashes the bytes in
        /// the system default encoding with MD5. Each of the 16 hash bytes becomes two uppercase
        /// hex digits, giving a 32-character string; for example, byte 0x0A becomes "0A". The same
        /// inputs always yield the same string.
        /// </summary>
        private string GetCheckService(string userService, string passwordService)
        {
            string plainServiceToHash = userService + passwordService + "CHECK_SALT_PLACEHOLDER";
            MD5 md5Hash = MD5.Create();
            byte[] newHash = md5Hash.ComputeHash(Encoding.Default.GetBytes(plainServiceToHash));
            StringBuilder serviceStr = new StringBuilder();
            for (int i = 0; i < newHash.Length; i++)
            {
                serviceStr.Append((newHash[i]).ToString("X2"));
            }

            return serviceStr.ToString();
        }

        /// <summary>
        /// Requests a new assertion for the given user, PIN and password. On success IsOK is true
        /// and SAMLAssertion holds the assertion; otherwise Errore carries the reason.
        /// </summary>
        public EsitoOperazione Login(string pinCode, string password, string userName, string urlWsProxy, bool useProxyService)
        {
            EsitoOperazione esitoOp = new EsitoOperazione();
            WSCohesionProxy.WSCohesionProxy proxyWS = null;
            WSCohesionProxy.WSResponseSAMLAssertion samlAssertion = null;
            string userService = "SERVICE_USER_PLACEHOLDER";
            string passwordService = "SERVICE_PASSWORD_PLACEHOLDER";

            try
            {
                // The URL is checked only when useProxyService is true; otherwise it is assigned
                // to the client as given.
                if (useProxyService && LDAPHelper.IsNullOrWhiteSpace(urlWsProxy))
                {
                    esitoOp.IsOK = false;
                    esitoOp.Errore = "Il parametro relativo all'url del servizio proxy cohesion non è impostato";
                    return esitoOp;
                }

                string check = GetCheckService(userService, passwordService);

                proxyWS = new WSCohesionProxy.WSCohesionProxy();
                proxyWS.Url = urlWsProxy;

                samlAssertion = proxyWS.GetSAMLAssertion(userName, password, pinCode, userService, passwordService, check);

                if (samlAssertion != null)
                {
                    if (samlAssertion.Esito)
                    {
                        esitoOp.SAMLAssertion = samlAssertion.SAMLAssertion;
                        esitoOp.IsOK = true;
                    }
                    else
                    {
                        esitoOp.IsOK = false;
                        // Errore is the trimmed code, then a space only if a code was set, then
                        // the message. For example, code " E12 " with message "PIN errato" gives
                        // "E12 PIN errato", and a blank code leaves just the message.
                        if (!LDAPHelper.IsNullOrWhiteSpace(samlAssertion.CodErr))
                        {
                            esitoOp.Errore = samlAssertion.CodErr.Trim();
                        }
                        if (!LDAPHelper.IsNullOrWhiteSpace(samlAssertion.Error))
                        {
                            if (!LDAPHelper.IsNullOrWhiteSpace(esitoOp.Errore))
                            {
                                esitoOp.Errore += " ";
                            }
                            esitoOp.Errore += samlAssertion.Error;
                        }
                    }
                }
                else
                {
                    esitoOp.IsOK = false;
                    esitoOp.Errore = "La risposta del servizio GetSAMLAssertion è vuota";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including network or SOAP errors, is reported as the full exception
                // text prefixed by the procedure name.
                esitoOp.IsOK = false;
                esitoOp.Errore = "[Procedura Login CohesionManager]" + Environment.NewLine + ex.ToString();
            }
            finally
            {
                // Disposes the client on every exit path, including the early return, and ignores
                // disposal errors so they cannot replace the result.
                try
                {
                    if (proxyWS != null)
                    {
                        proxyWS.Dispose();
                        proxyWS = null;
                    }
                }
                catch { }
            }

            return esitoOp;
        }

        /// <summary>
        /// Tries to renew the assertion stored in userDati; if renewal does not succeed, it
        /// performs a fresh Login with the stored PIN, password and user name.
        /// </summary>
        public EsitoOperazione RigeneraAssertion(UserDati userDati, string urlWsProxy, bool useProxyService)
        {
            EsitoOperazione esitoOp = new EsitoOperazione();
            string userService = "SERVICE_USER_PLACEHOLDER";
            string passwordService = "SERVICE_PASSWORD_PLACEHOLDER";
            string checkService;
            WSCohesionProxy.WSCohesionProxy proxyWS = null;
            WSCohesionProxy.WSResponseSAMLAssertion samlAssertion = null;

            bool rieseguiLogin = true;

            try
            {
                if (useProxyService && LDAPHelper.IsNullOrWhiteSpace(urlWsProxy))
                {
                    esitoOp.IsOK = false;
                    esitoOp.Errore = "Il parametro relativo all'url del servizio proxy cohesion non è impostato";
                    return esitoOp;
                }
                else
                {
                    string pinCode = userDati.PinCode;
                    string password = userDati.Password;
                    string userName = userDati.UserName;

                    string oldSamlAssertion = userDati.SAMLAssertionBase64;

                    checkService = GetCheckService(userService, passwordService);

                    proxyWS = new WSCohesionProxy.WSCohesionProxy();
                    proxyWS.Url = urlWsProxy;

                    try
                    {
                        // The empty catch swallows renewal exceptions. A thrown call, a null
                        // response and Esito false all leave rieseguiLogin true, which triggers
                        // the login fallback.
                        samlAssertion = proxyWS.RenewSAMLAssertion(oldSamlAssertion, userService, passwordService, checkService);

                        if (samlAssertion != null && samlAssertion.Esito)
                        {
                            rieseguiLogin = false;

                            esitoOp.SAMLAssertion = samlAssertion.SAMLAssertion;
                            esitoOp.IsOK = true;
                        }
                    }
                    catch { }
                    finally
                    {
                        if (rieseguiLogin)
                        {
                            // Login returns a new EsitoOperazione, so on fallback the failed
                            // renewal's result is replaced entirely by Login's result.
                            esitoOp = this.Login(pinCode, password, userName, urlWsProxy, useProxyService);
                        }
                    }

                    return esitoOp;
                }
            }
            catch (Exception ex)
            {
                // Reached when reading userDati or building the client throws, for example when
                // userDati is null.
                esitoOp.IsOK = false;
                esitoOp.Errore = "[RigeneraAssertion]" + Environment.NewLine + ex.ToString();
            }

            return esitoOp;
        }

        /// <summary>
        /// Success sets only IsOK and leaves SAMLAssertion unset. Failures fill Errore with the
        /// same code-plus-message composition used by Login.
        /// </summary>
        public EsitoOperazione ValidateSAMLAssertion(string samlAssertionBase64, string urlWsProxy, bool useProxyService)
        {
            EsitoOperazione esitoOp = new EsitoOperazione();
            string userService = "SERVICE_USER_PLACEHOLDER";
            string passwordService = "SERVICE_PASSWORD_PLACEHOLDER";
            string checkService;
            WSCohesionProxy.WSCohesionProxy proxyWS = null;
            WSCohesionProxy.WSResponseSAMLValidate esitoValidaSAML = null;
            try
            {
                if (useProxyService && LDAPHelper.IsNullOrWhiteSpace(urlWsProxy))
                {
                    esitoOp.IsOK = false;
                    esitoOp.Errore = "Il parametro relativo all'url del servizio proxy cohesion non è impostato";
                    return esitoOp;
                }
                else
                {
                    checkService = GetCheckService(userService, passwordService);

                    proxyWS = new WSCohesionProxy.WSCohesionProxy();
                    proxyWS.Url = urlWsProxy;

                    esitoValidaSAML = proxyWS.ValidateSAMLAssertion(samlAssertionBase64, userService, passwordService, checkService);
                    if (esitoValidaSAML != null)
                    {
                        if (esitoValidaSAML.Esito)
                        {
                            esitoOp.IsOK = true;
                        }
                        else
                        {
                            esitoOp.IsOK = false;
                            if (!LDAPHelper.IsNullOrWhiteSpace(esitoValidaSAML.CodErr))
                            {
                                esitoOp.Errore = esitoValidaSAML.CodErr.Trim();
                            }
                            if (!LDAPHelper.IsNullOrWhiteSpace(esitoValidaSAML.Error))
                            {
                                if (!LDAPHelper.IsNullOrWhiteSpace(esitoOp.Errore))
                                {
                                    esitoOp.Errore += " ";
                                }
                                esitoOp.Errore += esitoValidaSAML.Error;
                            }
                        }
                    }
                    else
                    {
                        esitoOp.IsOK = false;
                        esitoOp.Errore = "La risposta del servizio ValidateSAMLAssertion è vuota";
                    }
                }
            }
            catch (Exception ex)
            {
                esitoOp.IsOK = false;
                esitoOp.Errore = "[ValidateSAMLAssertion]" + Environment.NewLine + ex.ToString();
            }

            return esitoOp;
        }

    }
}
