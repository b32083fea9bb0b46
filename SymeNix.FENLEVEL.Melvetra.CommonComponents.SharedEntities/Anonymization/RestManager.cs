/*
 * Sends JSON to BaseAddress/Controller/Method through HttpWebRequest, reads the reply
 * (decompressing it if it is gzip) and deserializes it into the caller's type. ExecuteRequest
 * first sets the shared Method, ContentType and PostData fields, and CreateRequest then reads
 * them. Failures become a ThrownException, a LoginException after OnAuthenticationRequired, or,
 * for a "Token scaduto" reply, an OnSessionExpired callback that either retries the call or ends
 * it with a SilentException.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    /// <summary>
    /// Result starts false, so an OnSessionExpired handler must set it to true to make
    /// ExecuteRequest retry.
    /// </summary>
    public class BooleanEventArgs : EventArgs { public Boolean Result { get; set; } }

    public class RestManager
    {
        public event EventHandler OnAuthenticationRequired;
        public event EventHandler<BooleanEventArgs> OnSessionExpired;

        private string _requestMethod = "GET";
        private string _contentType;
        private string _baseAddress;
        private byte[] _postData;


        public RestManager(string ServiceAddress)
        {
            this.BaseAddress = ServiceAddress;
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

        private string GetContentFromResponse(HttpWebResponse response)
        {
            string content = null;
            using (Stream receiveStream = response.GetResponseStream())
            {
                // Only an exact "gzip" Content-Encoding is decompressed; that content is read into
                // memory and decoded as UTF-8. Any other encoding is read as text by StreamReader.
                // A null stream leaves the result null.
                if (response.Headers["Content-Encoding"] == "gzip")
                {
                    if (receiveStream != null)
                        using (System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(receiveStream, System.IO.Compression.CompressionMode.Decompress))
                        {
                            using (MemoryStream mem = new MemoryStream())
                            {
                                zipStream.CopyTo(mem);
                                content = Encoding.UTF8.GetString(mem.ToArray());
                            }
                        }
                }
                else
                {
                    if (receiveStream != null)
                        using (StreamReader reader = new StreamReader(receiveStream))
                        {
                            content = reader.ReadToEnd();
                        }
                }
            }
            return content;
        }

        /// <summary>
        /// Builds the request and, when PostData is set, already writes the body, so the caller
        /// only has to call GetResponse. Turning off Expect100Continue changes the process-wide
        /// ServicePointManager setting, not just this request.
        /// </summary>
        private WebRequest CreateRequest(string ControllerName, string MethodName)
        {
            // Create a request using a URL that can receive a post. 
            System.Net.ServicePointManager.Expect100Continue = false;

            // The URL is a plain join with slashes: base, Access and LogOut give
            // base/Access/LogOut. No part is escaped.
            WebRequest request = WebRequest.Create(string.Format("{0}/{1}/{2}", BaseAddress, ControllerName, MethodName));
            // Set the Method property of the request. 
            request.Method = Method;
            // Set the ContentType property of the WebRequest. 
            request.ContentType = ContentType;
            // Set the ContentLength property of the WebRequest. 
            request.ContentLength = 0;
            // Write the request to the request stream. 
            // preparo lo stream solo se ci sono dati da inviare nel body della richiesta
            request.Timeout = 10 * 60 * 1000;
            // The timeout above is 10 * 60 * 1000 = 600000 ms, i.e. ten minutes. ContentLength
            // must match PostData.Length before GetRequestStream is opened.
            if (PostData != null)
            {
                request.ContentLength = PostData.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(PostData, 0, PostData.Length);
                dataStream.Close();
            }

            return request;
        }

        public TOut ExecuteRequest<TIn, TOut>(string Controller, string Methodo, TIn Input, string WebRequestMethod = "POST")
        {
            this.Method = WebRequestMethod;
            this.ContentType = "application/json";

            // Cleared first, so a body from an earlier call on this instance is not resent when
            // Input is null.
            PostData = null;
            if (Input != null)
            {
                String tmpJsonString = JsonConvert.SerializeObject(Input);
                byte[] data = Encoding.UTF8.GetBytes(tmpJsonString);
                this.PostData = data;
            }

            HttpWebRequest request = (HttpWebRequest)this.CreateRequest(Controller, Methodo);

            try
            {
                string content = GetContentFromResponse((HttpWebResponse)request.GetResponse());
                return JsonConvert.DeserializeObject<TOut>(content);
            }
            catch (ThrownException)
            {
                // Lets a ThrownException leave unchanged instead of being wrapped again by the
                // general catch below.
                throw;
            }
            catch (WebException webEx)
            {
                // With no response, for example on a connection failure, there is no body to
                // inspect. The error is wrapped with Controller, Methodo and Input as context.
                var response = (HttpWebResponse)webEx.Response;
                if (response == null)
                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), webEx, new { Controller, Methodo, Input });
                string content = GetContentFromResponse(response);
                // The body must equal "Token scaduto" exactly to take the session-expiry path; any
                // other body goes on to the status checks.
                if (content.Equals("Token scaduto"))
                {
                    //La logOut non deve provare a rieseguire la chiamata. (Per salvare lo storico dei soli accessi riusciti)
                    if (Controller == "Access" && Methodo == "LogOut")
                    {
                        // Casts a ServiceResult<bool> with Result true to TOut, so it assumes
                        // callers of Access/LogOut ask for ServiceResult<bool>.
                        return (TOut)(object)new ServiceResult<bool> { Result = true };
                    }

                    BooleanEventArgs se = new BooleanEventArgs();
                    if (OnSessionExpired != null)
                        OnSessionExpired(this, se);

                    // A true Result retries recursively, always as POST whatever the first method
                    // was, and each retry can hit expiry and ask the handler again. With no
                    // handler, Result stays false and SilentException ends the call.
                    if (se.Result)
                    {
                        //chiamata in modalità POST per rigenerare il token alla scadenza precedente
                        return ExecuteRequest<TIn, TOut>(Controller, Methodo, Input, "POST");
                    }

                    throw new SilentException();
                }
                //Se l'eccezione è causata dal fatto che l'utente non è loggato
                if (response.StatusCode == HttpStatusCode.Unauthorized && OnAuthenticationRequired != null)
                {
                    OnAuthenticationRequired(this, new EventArgs());

                    throw new LoginException(LoginExceptionCodeEnum.NO_USER_FOUND.ToString());
                }
                else
                {
                    throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), new Exception(content, webEx), new { Controller, Methodo, Input });
                }
            }
            catch (Exception ex)
            {
                // Anything else, such as a JSON deserialization failure, is wrapped with the
                // request context.
                throw new ThrownException(string.Format("Errore durante la richiesta al server {0}\\{1}", Controller, Methodo), ex, new { Controller, Methodo, Input });
            }
        }

        /// <summary>
        /// Variant with no body: Input is null, so no JSON is sent. SilentException and
        /// ThrownException pass through unchanged, and any other exception is wrapped with
        /// Controller and Methodo.
        /// </summary>
        public TOut ExecuteRequest<TOut>(string Controller, string Methodo, string WebRequestMethod = "POST")
        {
            try
            {
                return ExecuteRequest<object, TOut>(Controller, Methodo, null, WebRequestMethod);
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
    }
}
