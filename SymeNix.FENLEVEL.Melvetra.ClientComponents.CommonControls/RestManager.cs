/*
 * Wraps HTTP calls to a REST service: each call sets the method, content type and body in instance
 * fields, builds a request through CreateRequest, reads the reply (possibly gzip-compressed) and
 * deserializes it as JSON. A global flag, Instances.Instance.VersioneOAuth, picks between two
 * login schemes. One posts to an OAuth token endpoint and then looks up the user; the other makes
 * a single call whose Basic header carries JSON credentials. The token obtained at login,
 * refreshed by RefreshToken or given through SetToken is kept in one field, and CreateRequest
 * attaches it to later requests. Failures become ThrownException, LoginException or
 * SilentException, and events let the host react to a 401, an expired session or a periodic timer
 * tick.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using System.Web;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public class RestManager
    {
        /// <summary>
        /// Shape of the JSON error body from the OAuth token endpoint; Login reads its error text
        /// into the inner exception.
        /// </summary>
        public class ErrorMessage
        {
            public string error { get; set; }
        }
        #region Fields
        /// <summary>
        /// Static, so it is shared by every RestManager instance; it guards some reads and writes
        /// of _token.
        /// </summary>
        private static readonly object m_LockObj = new object();
        /// <summary>
        /// Static and used only by RefreshToken, so refreshes from all instances run one at a time.
        /// </summary>
        private static readonly object m_LockObjRefreshToken = new object();

        private string _user;
        private string _password;
        /// <summary>
        /// Bearer token in OAuth mode, or the value serialized into the Basic header otherwise.
        /// </summary>
        private string _token;
        private string _contentType;
        private string _baseAddress;
        private int _idcentro;

        /// <summary>
        /// Default verb for a request built before any method sets Method.
        /// </summary>
        private string _requestMethod = "GET";
        private byte[] _postData;
        #endregion

        #region Properties
        /// <summary>
        /// Reads the token under m_LockObj, the same lock RefreshToken and SetToken use to write
        /// it.
        /// </summary>
        public string Token
        {
            get
            {
                string token;
                lock (m_LockObj)
                {
                    token = _token;
                }
                return token;
            }
        }

        private string BaseAddress
        {
            get { return _baseAddress; }
            set { _baseAddress = value; }
        }

        private string Method
        {
            get { return _requestMethod; }
            set { _requestMethod = value; }
        }

        private string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        private byte[] PostData
        {
            get { return _postData; }
            set { _postData = value; }
        }

        #endregion

        #region Costructor
        public RestManager(string ServiceAddress)
        {
            BaseAddress = ServiceAddress;
            // The callback is on the process-wide ServicePointManager, so it applies to HTTPS
            // requests made anywhere in the process, not only through this instance.
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }
        #endregion

        #region CertificateValidation
        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors.
        /// </summary>
        internal static bool ValidateServerCertificate(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion

        #region Factory
        public static RestManager RestManagerWithoutCredentials(string ServiceAddress)
        {
            // In OAuth mode the token starts empty, so CreateRequest adds no Bearer header until a
            // login or SetToken provides one; otherwise an all-f GUID string is used, which
            // differs from the Guid.Empty string and is therefore sent.
            if (Instances.Instance.VersioneOAuth)
                return new RestManager(ServiceAddress)
                {
                    _token = ""
                };
            else
                return new RestManager(ServiceAddress)
            {
                _token = new Guid("ffffffffffffffffffffffffffffffff").ToString()
            };
        }
        #endregion

        #region WSMethods

        #region Private Helpers
        /// <summary>
        /// Returns null when the response has no stream; otherwise returns the body as a string.
        /// </summary>
        private string GetContentFromResponse(HttpWebResponse response)
        {
            string responseText = null;
            using (Stream stream = response.GetResponseStream())
            {
                // Only the exact header value "gzip" triggers decompression; any other encoding is
                // read as plain text.
                if (response.Headers["Content-Encoding"] == "gzip")
                {
                    //decomprimo il response
                    if (stream != null)
                    {
                        using (GZipStream decompressedStream = new GZipStream(stream, CompressionMode.Decompress))
                        {
                            using (var reader = new MemoryStream())
                            {
                                // Decompresses fully into memory and then decodes the bytes as
                                // UTF-8.
                                decompressedStream.CopyTo(reader);
                                responseText = Encoding.UTF8.GetString(reader.ToArray());
                            }
                        }
                    }
                }
                else
                {
                    if (stream != null)
                    {
                        // StreamReader detects a byte-order mark and otherwise decodes as UTF-8.
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            responseText = reader.ReadToEnd();
                        }
                    }
                }
            }
            return responseText;
        }

        /// <summary>
        /// Builds the URL as base/controller/method in lower case. For example, Base, Utenti and
        /// GetLoginUtente give base/utenti/getloginutente, and an empty controller gives
        /// base//token. Method, ContentType and PostData must be set on the instance before the
        /// call.
        /// </summary>
        private WebRequest CreateRequest(string ControllerName, string MethodName)
        {
            try
            {
                ServicePointManager.Expect100Continue = false;
                var request = WebRequest.Create(string.Format("{0}/{1}/{2}", BaseAddress.ToLower(), ControllerName.ToLower(), MethodName.ToLower()));
                request.Method = Method;
                request.ContentType = ContentType;
                request.ContentLength = 0;
                // 600000 ms, so a call may wait up to ten minutes.
                request.Timeout = 600000;

                // Non-OAuth mode: the token is wrapped as JSON {"Token":...}, encoded with the
                // system default encoding and then Base64; a token equal to the Guid.Empty string
                // sends no header.
                if (!Instances.Instance.VersioneOAuth && _token != Guid.Empty.ToString())
                {
                    string base64Credentials = JsonConvert.SerializeObject(new { Token = _token });
                    base64Credentials = Convert.ToBase64String(Encoding.Default.GetBytes(base64Credentials));
                    request.Headers["Authorization"] = "Basic " + base64Credentials;
                }

                // Callers such as Login may overwrite this header after the method returns, which
                // works only because the request stream has not been opened yet.
                if (Instances.Instance.VersioneOAuth && !string.IsNullOrEmpty(_token))
                {
                    lock (m_LockObj)
                    {
                        request.Headers["Authorization"] = "Bearer " + _token;
                    }
                }

                // The body is written last because HttpWebRequest rejects header changes once the
                // request stream is open; with PostData null the stream stays closed and the
                // caller can still adjust headers.
                if (PostData != null)
                {
                    request.ContentLength = PostData.Length;
                    var s = request.GetRequestStream();
                    s.Write(PostData, 0, PostData.Length);
                    s.Close();
                }
                return request;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        /// <summary>
        /// OAuth mode makes two calls: it posts a password grant to base//token and then calls
        /// Utenti/GetLoginUtente with the returned access token. It builds post-login actions from
        /// the token reply's flags. Unless isCheckingPassword is set, it keeps the token for later
        /// requests.
        /// </summary>
        public ServiceResultWithAction<UtenteLoginResult, PostLoginAction> Login(string user, string password, int idcentro, string pinCode, bool isCheckingPassword = false,string ipv4 = "", double ram = 0)
        {
            if (Instances.Instance.VersioneOAuth)
            {
                _user = user;
                _password = password;
                _idcentro = idcentro;

                string clientId = "<client-id>";
                string clientSecret = "<client-secret>";
                string credential = string.Format("{0}:{1}", clientId, clientSecret);
                // Client id and secret are joined with a colon and Base64-encoded for HTTP Basic
                // authentication of the client.
                string clientCredential = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(credential));

                Method = "POST";
                ContentType = "application/json";
                // Keeps CreateRequest from opening the request stream, so the headers and form
                // body below can still be set.
                PostData = null;

                HttpWebRequest request = (HttpWebRequest)CreateRequest("", "Token");
                // Replaces any Bearer header CreateRequest added from an earlier token.
                request.Headers["Authorization"] = "Basic " + clientCredential;
                request.UserAgent = Environment.OSVersion.ToString();

                #region Calcolo hashcode computer

                // Salted concatenation that is lower-cased, trimmed and SHA-1 hashed below.
                string DatiComputer = "z12"+user+"W-7"+password+"Ht4";

                string HashDati = "";
                using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                {
                    byte[] sha1Bytes = sha1.ComputeHash(new UTF8Encoding().GetBytes(DatiComputer.ToLower().Trim()));
                    for (int i = 0; i < sha1Bytes.Length; i++)
                    {
                        // Two upper-case hex digits per byte, so the 20-byte SHA-1 digest gives 40
                        // characters; a byte 10 becomes "0A".
                        HashDati += sha1Bytes[i].ToString("X2");
                    }
                }

                #endregion

                // Space-separated values sent as the scope field. For example, idcentro 5, pin
                // 1234, empty ipv4 and ram 0 give "5 1234  0 " followed by the hash, so an empty
                // field leaves a double space.
                var Actualdata = string.Format("{0} {1} {2} {3} {4}", idcentro, pinCode, ipv4, ram, HashDati);

                var data = string.Format("grant_type=password&username={0}&password={1}&scope={2}", HttpUtility.UrlEncode(user), HttpUtility.UrlEncode(password), HttpUtility.UrlEncode(Actualdata));
                // After UrlEncode the form text is ASCII only, so ASCII encoding loses nothing.
                var bytes = (new ASCIIEncoding()).GetBytes(data);

                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = bytes.Length;
                // Written before the try, so a failure opening or writing the stream reaches the
                // caller without being wrapped.
                request.GetRequestStream().Write(bytes, 0, bytes.Length);

                try
                {
                    var response = request.GetResponse();

                    var responseText = GetContentFromResponse((HttpWebResponse)response);

                    OAuth oAuth = JsonConvert.DeserializeObject<OAuth>(responseText);

                    _token = oAuth.access_token;


                    List<PostLoginAction> actions = new List<PostLoginAction>();

                    string serverMessage = null;
                    // The flags arrive as strings, and only the exact text "true" adds an action.
                    if (oAuth.forzaCambioPassword == "true")
                        actions.Add(PostLoginAction.ForzaCambiaPassword);

                    if (oAuth.passwordScaduta == "true")
                        actions.Add(PostLoginAction.PasswordScaduta);

                    if (oAuth.ldapOkWithMessage == "true")
                    {
                        actions.Add(PostLoginAction.LdapOkWithMessage);
                        serverMessage = oAuth.statusMessageLDAP;
                    }

                    HttpWebRequest requestLogged = (HttpWebRequest)CreateRequest("Utenti", "GetLoginUtente");
                    // Sent explicitly with the new access token; CreateRequest has already added
                    // one from the field set just above.
                    requestLogged.Headers["Authorization"] = "Bearer " + oAuth.access_token;
                    requestLogged.ContentType = "application/json";

                    ServiceResultWithAction<UtenteLoginResult, PostLoginAction> result = JsonConvert.DeserializeObject<ServiceResultWithAction<UtenteLoginResult, PostLoginAction>>(GetContentFromResponse((HttpWebResponse)requestLogged.GetResponse()));
                    // The token and the OAuth reply are attached to the deserialized user result
                    // so the caller can keep them, and RefreshToken later reads the refresh token
                    // from LoggedUser.OAuth.
                    result.Result.Token = oAuth.access_token;
                    result.Result.Utente.OAuth = oAuth;

                    result.Actions = actions;

                    // An error status reported in the body is thrown as ThrownException; the
                    // ThrownException catch below rethrows it unwrapped.
                    if (result.Status == Status.Error)
                    {
                        throw new ThrownException(result.StatusMessage, result.ThrownException, new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                    }

                    // An LDAP status message from the token reply replaces the server's status
                    // message.
                    if (!string.IsNullOrWhiteSpace(serverMessage))
                    {
                        result.StatusMessage = serverMessage;
                    }

                    if (isCheckingPassword == false)
                    {
                        lock (m_LockObj)
                        {
                            _token = result.Result.Token;
                        }
                    }

                    return result;

                }
                catch (ThrownException ex)
                {
                    // Rethrown as is so the general catch below does not wrap it a second time.
                    throw;
                }
                catch (WebException e)
                {
                    // A null Response means no HTTP reply arrived at all, such as a connection
                    // failure, so there is no body to read.
                    HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                    if (errorResponse == null)
                        throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Login", "Token"), e, new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                    string responseText = GetContentFromResponse(errorResponse);

                    // On 401 the host is notified only when it subscribes and this is not a
                    // password check. The LoginException escapes directly, because an exception
                    // thrown inside a catch clause is not caught by sibling clauses.
                    if (errorResponse.StatusCode == HttpStatusCode.Unauthorized && OnAuthenticationRequired != null && !isCheckingPassword)
                    {
                        OnAuthenticationRequired(this, new EventArgs());
                        throw new LoginException(responseText);
                    }

                    // Expects the token endpoint's error JSON; its error text becomes the inner
                    // exception message.
                    ErrorMessage innerException = JsonConvert.DeserializeObject<ErrorMessage>(responseText);

                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Login", "Token"),
                        new Exception(innerException.error, e),
                        new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                }
                catch (Exception ex)
                {
                    // Wraps everything else, including JSON failures and null results in the code
                    // above, with user and centre context.
                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Login", "Token"),
                                                                                ex,
                                                                                new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                }
            }
            else
            {
                _user = user;
                _password = password;
                _idcentro = idcentro;

                // Non-OAuth mode: the credentials travel as Base64 JSON in the Basic header of a
                // single POST to Access/Authenticate, and the reply already carries the token.
                string base64Credentials = JsonConvert.SerializeObject(new
                {
                    Username = _user,
                    Password = _password,
                    CurrentCentroId = _idcentro,
                    PinCode = pinCode,
                    Token = string.Empty,
                    Ipv4 = ipv4,
                    Ram = ram
                });
                base64Credentials = Convert.ToBase64String(Encoding.Default.GetBytes(base64Credentials));

                Method = "POST";
                ContentType = "application/json";
                PostData = null;

                HttpWebRequest request = (HttpWebRequest)CreateRequest("Access", "Authenticate");
                request.Headers["Authorization"] = "Basic " + base64Credentials;
                request.UserAgent = Environment.OSVersion.ToString();

                try
                {
                    ServiceResultWithAction<UtenteLoginResult, PostLoginAction> result = JsonConvert.DeserializeObject<ServiceResultWithAction<UtenteLoginResult, PostLoginAction>>(GetContentFromResponse((HttpWebResponse)request.GetResponse()));

                    if (result.Status == Status.Error)
                    {
                        throw new ThrownException(result.StatusMessage, result.ThrownException, new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                    }

                    if (isCheckingPassword == false)
                    {
                        // A password check leaves the stored token unchanged.
                        _token = result.Result.Token;
                    }

                    return result;
                }
                catch (ThrownException ex)
                {
                    throw;
                }
                catch (WebException e)
                {
                    HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                    if (errorResponse == null)
                        throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Access", "Authenticate"), e, new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                    string responseText = GetContentFromResponse(errorResponse);

                    // Same 401 handling as the OAuth branch, but the raw response text becomes the
                    // inner exception message instead of a parsed error field.
                    if (errorResponse.StatusCode == HttpStatusCode.Unauthorized && OnAuthenticationRequired != null && !isCheckingPassword)
                    {
                        OnAuthenticationRequired(this, new EventArgs());
                        throw new LoginException(responseText);
                    }

                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Access", "Authenticate"),
                        new Exception(responseText, e),
                        new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                }
                catch (Exception ex)
                {
                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", "Access", "Authenticate"),
                                                                                                                ex,
                                                                                                                new { Username = user, CurrentCentroID = idcentro, IsCheckingPassword = isCheckingPassword });
                }
            }
        }

        /// <summary>
        /// Exchanges the refresh token in LoggedUser.OAuth for a new access token and stores it
        /// both in _token and in LoggedUser.OAuth. LoggedUser and its OAuth must be set, as after
        /// an OAuth login.
        /// </summary>
        public void RefreshToken()
        {
            lock (m_LockObjRefreshToken)
            {
                    string clientId = "<client-id>";
                    string clientSecret = "<client-secret>";
                    string credential = string.Format("{0}:{1}", clientId, clientSecret);
                    string clientCredential = Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(credential));

                    Method = "POST";
                    ContentType = "application/json";
                    PostData = null;

                    HttpWebRequest request = (HttpWebRequest)CreateRequest("", "Token");
                    request.Headers["Authorization"] = "Basic " + clientCredential;
                    request.UserAgent = Environment.OSVersion.ToString();

                    // The refresh token is inserted into the form body without URL encoding.
                    var data = string.Format("grant_type=refresh_token&refresh_token={0}", Instances.Instance.LoggedUser.OAuth.refresh_token);
                    var bytes = (new ASCIIEncoding()).GetBytes(data);

                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = bytes.Length;
                    request.GetRequestStream().Write(bytes, 0, bytes.Length);


                    try
                    {
                        var response = request.GetResponse();

                        var responseText = GetContentFromResponse((HttpWebResponse)response);

                        OAuth oAuth = JsonConvert.DeserializeObject<OAuth>(responseText);

                        // The token is written under m_LockObj so Token readers and CreateRequest
                        // see a complete value.
                        lock (m_LockObj)
                        {
                            _token = oAuth.access_token;
                        }
                        Instances.Instance.LoggedUser.OAuth = oAuth;
                        return;
                    }
                    catch (ThrownException ex)
                    {
                        // Only ThrownException is caught; a WebException or JSON error from the
                        // refresh reaches the caller unwrapped.
                        throw;
                    }

            }

        }

        /// <summary>
        /// Serializes Input as UTF-8 JSON into the body, sends the request and deserializes the
        /// reply as TOut. A null Input sends no body and ContentLength 0. The settings reach
        /// CreateRequest through instance fields, so they are set right before it is called.
        /// </summary>
        public TOut ExecuteRequest<TIn, TOut>(string Controller, string Methodo, TIn Input, string WebRequestMethod = "POST")
        {
            Method = WebRequestMethod;
            ContentType = "application/json";
            PostData = null;
            if (Input != null)
            {
                string serializedInput = JsonConvert.SerializeObject(Input);
                byte[] byteArray = Encoding.UTF8.GetBytes(serializedInput);
                PostData = byteArray;
            }

            var request = (HttpWebRequest)CreateRequest(Controller, Methodo);
            try
            {
                var response = request.GetResponse();

                var responseText = GetContentFromResponse((HttpWebResponse)response);

                return JsonConvert.DeserializeObject<TOut>(responseText);
            }
            catch (ThrownException ex)
            {
                throw;
            }
            catch (WebException e)
            {
                HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                // No HTTP reply at all, so the failure is wrapped with the controller, method and
                // input for context.
                if (errorResponse == null)
                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), e, new { Controller, Methodo, Input });
                string responseText = GetContentFromResponse(errorResponse);

                // The body must equal "Token scaduto" exactly to count as an expired session.
                if (responseText.Equals("Token scaduto"))
                {
                    if (Controller == "Access" && Methodo == "LogOut")
                    {
                        // A logout with an expired token counts as success; the cast needs TOut to
                        // be ServiceResult<bool>.
                        return (TOut)(object)new ServiceResult<bool>() { Result = true };
                    }
                    else
                    {
                        // The handler is copied to a local before the null check so an unsubscribe
                        // in between cannot cause a null call.
                        var e_ = new BooleanEventArgs();
                        var handler_ = OnSessionExpired;
                        if (handler_ != null)
                        {
                            handler_(this, e_);
                        }
                        if (e_.Result)
                        {
                            // Retries once a handler sets Result true, for example after logging
                            // in again. The retry passes no verb, so it is sent as POST, and
                            // another expiry can recurse again.
                            return ExecuteRequest<TIn, TOut>(Controller, Methodo, Input);
                        }
                        else
                        {
                            // When the session is not renewed: with no logged user this is a
                            // credential error, otherwise a SilentException.
                            if (Instances.Instance.LoggedUser == null)
                                throw new LoginException(LoginExceptionCodeEnum.IncorrectCredential.ToString());
                            else
                                throw new SilentException();
                        }
                    }
                }

                // Any 401 whose body is not the expiry text notifies subscribers and becomes a
                // credential LoginException, but only if someone subscribes.
                if (errorResponse.StatusCode == HttpStatusCode.Unauthorized && OnAuthenticationRequired != null)
                {
                    OnAuthenticationRequired(this, new EventArgs());
                    throw new LoginException(LoginExceptionCodeEnum.IncorrectCredential.ToString());
                }

                // Other HTTP errors carry the response body as the inner exception message.
                throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo),
                    new Exception(responseText, e),
                    new { Controller, Methodo, Input });
            }
            catch (Exception ex)
            {
                // Wraps everything else, such as JSON errors; the exceptions thrown inside the
                // WebException catch above are not caught here.
                throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), ex, new { Controller, Methodo, Input });
            }

        }

        /// <summary>
        /// Bodyless version of ExecuteRequest that sends null as input.
        /// </summary>
        public TOut ExecuteRequest<TOut>(string Controller, string Methodo, string WebRequestMethod = "POST")
        {
            try
            {
                return this.ExecuteRequest<object, TOut>(Controller, Methodo, null, WebRequestMethod);
            }
            catch (SilentException)
            {
                throw;
            }
            catch (ThrownException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), ex, new { Controller, Methodo });
            }
        }
        #endregion

        #region Events
        public event EventHandler OnAuthenticationRequired;
        public event EventHandler<BooleanEventArgs> OnSessionExpired;
        #endregion
        #region Authentication Check
        /// <summary>
        /// Fires every 15000 ms, or 15 seconds, once SetAuthCheck enables it; it starts disabled.
        /// </summary>
        readonly System.Timers.Timer checkAuthTimer = new System.Timers.Timer() { Interval = 15000, Enabled = false };
        public event ElapsedEventHandler OnAuthCheck;

        public void SetAuthCheck()
        {
            // Removing the handler before adding it keeps repeated calls from attaching it more
            // than once.
            checkAuthTimer.Elapsed -= OnAuthCheckEvent;
            checkAuthTimer.Elapsed += OnAuthCheckEvent;
            checkAuthTimer.Enabled = true;
        }
        /// <summary>
        /// Detaches the handler and stops the timer; SetAuthCheck can start it again.
        /// </summary>
        public void RemoveAuthCheck()
        {
            checkAuthTimer.Elapsed -= OnAuthCheckEvent;
            checkAuthTimer.Enabled = false;
        }
        /// <summary>
        /// Runs on a thread-pool thread, because Elapsed is raised there when no
        /// SynchronizingObject is set, so OnAuthCheck subscribers must not assume a UI thread.
        /// </summary>
        private void OnAuthCheckEvent(object sender, ElapsedEventArgs e)
        {
            if (OnAuthCheck != null)
            {
                // Passes this manager as the sender instead of the timer.
                OnAuthCheck(this, e);
            }
        }


        #endregion
        /// <summary>
        /// Lets the host install a token directly, under the same lock as the other token writes.
        /// </summary>
        public void SetToken(string token)
        {
            lock (m_LockObj)
            {
                _token = token;
            }
        }
    }
}
