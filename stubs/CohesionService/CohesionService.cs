// Stand-in for the Cohesion single sign-on proxy service, which is a sign-in service that cannot be had
// here. Not the real service: a small SOAP 1.1 (document/literal) endpoint on 127.0.0.1 that answers the
// three operations the project's client (CymeDor.WSCohesionProxy) calls, so that the project's code runs.
//   GetSAMLAssertion(userName, password, pinCode, userService, passwordService, checkService)
//   RenewSAMLAssertion(samlAssertionBase64, userService, passwordService, checkService)
//   ValidateSAMLAssertion(samlAssertionBase64, userService, passwordService, checkService)
// Users are given as "user:password:pin". An assertion is Base64 of a minimal SAML 2.0 assertion,
// valid for 8 hours; a renewal replaces it. Failures answer Esito=false with CodErr and Error.
// Run: mono CohesionService.exe <port> [user:password:pin ...]   (URL: http://127.0.0.1:<port>/WSCohesionProxy.asmx)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace CohesionService
{
    public sealed class CohesionStandIn : IDisposable
    {
        private const string Ns = "http://tempuri.org/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SamlNs = "urn:oasis:names:tc:SAML:2.0:assertion";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string[]> users = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        // Issued assertions (Base64) -> user name and expiry.
        private readonly Dictionary<string, Tuple<string, DateTime>> issued = new Dictionary<string, Tuple<string, DateTime>>();
        private readonly object sync = new object();

        public CohesionStandIn(int port, IEnumerable<string> users)
        {
            foreach (string user in users)
            {
                string[] parts = user.Split(':');
                this.users[parts[0]] = parts;
            }
            Url = "http://127.0.0.1:" + port + "/WSCohesionProxy.asmx";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string Url { get; private set; }

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CohesionService.exe <port> [user:password:pin ...]");
                return 2;
            }
            using (CohesionStandIn service = new CohesionStandIn(int.Parse(args[0]), args.Skip(1)))
            {
                service.Start();
                Console.WriteLine("Cohesion stand-in listening on " + service.Url);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                try { Answer(context); }
                catch { }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string name;
            Dictionary<string, string> input;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNode body = request.GetElementsByTagName("Body", SoapNs)[0];
                XmlElement operation = body.ChildNodes.OfType<XmlElement>().First();
                name = operation.LocalName;
                input = operation.ChildNodes.OfType<XmlElement>().ToDictionary(e => e.LocalName, e => e.InnerText);
            }
            catch (Exception ex)
            {
                Write(context, 500, w => Fault(w, "Richiesta non valida: " + ex.Message));
                return;
            }

            string[] result;
            lock (sync)
            {
                switch (name)
                {
                    case "GetSAMLAssertion": result = GetSAMLAssertion(input); break;
                    case "RenewSAMLAssertion": result = RenewSAMLAssertion(input); break;
                    case "ValidateSAMLAssertion": result = ValidateSAMLAssertion(input); break;
                    default:
                        Write(context, 500, w => Fault(w, "Operazione sconosciuta: " + name));
                        return;
                }
            }

            Write(context, 200, w =>
            {
                w.WriteStartElement(name + "Response", Ns);
                w.WriteStartElement(name + "Result", Ns);
                w.WriteElementString("Esito", Ns, result[0] == null ? "false" : "true");
                if (name != "ValidateSAMLAssertion" && result[0] != null)
                    w.WriteElementString("SAMLAssertion", Ns, result[0]);
                if (result[0] == null)
                {
                    w.WriteElementString("CodErr", Ns, result[1]);
                    w.WriteElementString("Error", Ns, result[2]);
                }
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        // Each operation answers { assertion or "" when Esito is true } or { null, CodErr, Error }.
        private string[] GetSAMLAssertion(Dictionary<string, string> input)
        {
            if (!ServiceCheckOk(input))
                return new[] { null, "E99", "Credenziali del servizio non valide" };
            string[] user;
            if (!users.TryGetValue(Value(input, "userName"), out user) ||
                user[1] != Value(input, "password") || user[2] != Value(input, "pinCode"))
                return new[] { null, "E01", "Credenziali utente non valide" };
            return new[] { Issue(user[0]) };
        }

        private string[] RenewSAMLAssertion(Dictionary<string, string> input)
        {
            if (!ServiceCheckOk(input))
                return new[] { null, "E99", "Credenziali del servizio non valide" };
            string old = Value(input, "samlAssertionBase64");
            if (!IsValid(old))
                return new[] { null, "E02", "Assertion non valida o scaduta" };
            string userName = issued[old].Item1;
            issued.Remove(old);
            return new[] { Issue(userName) };
        }

        private string[] ValidateSAMLAssertion(Dictionary<string, string> input)
        {
            if (!ServiceCheckOk(input))
                return new[] { null, "E99", "Credenziali del servizio non valide" };
            if (!IsValid(Value(input, "samlAssertionBase64")))
                return new[] { null, "E02", "Assertion non valida o scaduta" };
            return new[] { "" };
        }

        private bool IsValid(string assertion)
        {
            Tuple<string, DateTime> entry;
            return assertion != null && issued.TryGetValue(assertion, out entry) && entry.Item2 > DateTime.UtcNow;
        }

        private string Issue(string userName)
        {
            DateTime now = DateTime.UtcNow;
            DateTime expiry = now.AddHours(8);
            StringBuilder xml = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("saml", "Assertion", SamlNs);
                w.WriteAttributeString("ID", "_" + Guid.NewGuid().ToString("N"));
                w.WriteAttributeString("Version", "2.0");
                w.WriteAttributeString("IssueInstant", XmlConvert.ToString(now, XmlDateTimeSerializationMode.Utc));
                w.WriteElementString("saml", "Issuer", SamlNs, "CohesionService stand-in");
                w.WriteStartElement("saml", "Subject", SamlNs);
                w.WriteElementString("saml", "NameID", SamlNs, userName);
                w.WriteEndElement();
                w.WriteStartElement("saml", "Conditions", SamlNs);
                w.WriteAttributeString("NotBefore", XmlConvert.ToString(now, XmlDateTimeSerializationMode.Utc));
                w.WriteAttributeString("NotOnOrAfter", XmlConvert.ToString(expiry, XmlDateTimeSerializationMode.Utc));
                w.WriteEndElement();
                w.WriteEndElement();
            }
            string assertion = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml.ToString()));
            issued[assertion] = Tuple.Create(userName, expiry);
            return assertion;
        }

        // The check the client sends: MD5 of service user, service password and the same suffix, as
        // uppercase hex, computed the way the client computes it.
        private static bool ServiceCheckOk(Dictionary<string, string> input)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(
                Value(input, "userService") + Value(input, "passwordService") + "CHECK_SALT_PLACEHOLDER"));
            return string.Concat(hash.Select(b => b.ToString("X2"))) == Value(input, "checkService");
        }

        private static string Value(Dictionary<string, string> input, string key)
        {
            string value;
            return input.TryGetValue(key, out value) ? value : null;
        }

        private static void Fault(XmlWriter w, string message)
        {
            w.WriteStartElement("soap", "Fault", SoapNs);
            w.WriteElementString("faultcode", "soap:Server");
            w.WriteElementString("faultstring", message);
            w.WriteEndElement();
        }

        private static void Write(HttpListenerContext context, int status, Action<XmlWriter> body)
        {
            MemoryStream buffer = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteStartElement("soap", "Body", SoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = buffer.Length;
            context.Response.OutputStream.Write(buffer.ToArray(), 0, (int)buffer.Length);
            context.Response.OutputStream.Close();
        }
    }
}
