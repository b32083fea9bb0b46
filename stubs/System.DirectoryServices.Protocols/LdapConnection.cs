// Stand-in for System.DirectoryServices.Protocols.LdapConnection, LdapSessionOptions and AuthType
// (the framework assembly throws NotImplementedException under Mono). Only what SymeNix.OpenLDAP
// calls: new LdapConnection("host[:port]"), SessionOptions.ProtocolVersion/SecureSocketLayer,
// AuthType = Basic and Bind(NetworkCredential), a simple bind done by Mono's Novell.Directory.Ldap
// (SecureSocketLayer: ldaps, the server certificate checked against Mono's trust store).
using System.Net;
using Ldap = Novell.Directory.Ldap;

namespace System.DirectoryServices.Protocols
{
    public enum AuthType
    {
        Basic = 1
    }

    public class LdapSessionOptions
    {
        public int ProtocolVersion { get; set; } = 3;
        public bool SecureSocketLayer { get; set; }
    }

    public class LdapConnection
    {
        private readonly string server;
        private Ldap.LdapConnection connection;

        public LdapConnection(string server)
        {
            this.server = server;
        }

        public LdapSessionOptions SessionOptions { get; } = new LdapSessionOptions();

        public AuthType AuthType { get; set; }

        /// <summary>Opens the connection to "host[:port]" (389, or 636 with SSL) and binds with the credential's user name as DN.</summary>
        public void Bind(NetworkCredential newCredential)
        {
            string host = server;
            int port = SessionOptions.SecureSocketLayer ? 636 : 389;
            int colon = server.LastIndexOf(':');
            if (colon > 0)
            {
                host = server.Substring(0, colon);
                port = int.Parse(server.Substring(colon + 1));
            }

            connection = new Ldap.LdapConnection();
            connection.SecureSocketLayer = SessionOptions.SecureSocketLayer;
            // Its callers ask nothing but the bind, so the connection is closed once it is done:
            // a reader thread left open can abort Mono when the process exits.
            try
            {
                connection.Connect(host, port);
                connection.Bind(SessionOptions.ProtocolVersion, newCredential.UserName, newCredential.Password);
            }
            finally
            {
                try { connection.Disconnect(); } catch { }
            }
        }
    }
}
