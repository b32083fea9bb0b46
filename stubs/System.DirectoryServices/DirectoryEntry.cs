// Stand-in for System.DirectoryServices' DirectoryEntry, DirectorySearcher and search results (Mono's
// ignores AuthenticationTypes.SecureSocketsLayer and binds in plain text). Only what SymeNix.OpenLDAP
// calls: new DirectoryEntry("LDAP://host[:port]/baseDN", user, password, None or SecureSocketsLayer),
// a subtree search of that base by DirectorySearcher.Filter with FindAll, and the results' attribute
// values, done by Mono's Novell.Directory.Ldap (SecureSocketsLayer: ldaps, the server certificate
// checked against Mono's trust store).
using System.Collections.Generic;
using Ldap = Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    [Flags]
    public enum AuthenticationTypes
    {
        None = 0,
        SecureSocketsLayer = 2
    }

    public class DirectoryEntry
    {
        internal readonly string Host, BaseDN, Username, Password;
        internal readonly int Port;
        internal readonly bool Ssl;

        public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
        {
            string server = path.Substring("LDAP://".Length);
            int slash = server.IndexOf('/');
            BaseDN = slash < 0 ? "" : server.Substring(slash + 1);
            Host = slash < 0 ? server : server.Substring(0, slash);
            Ssl = (authenticationType & AuthenticationTypes.SecureSocketsLayer) != 0;
            Port = Ssl ? 636 : 389;
            int colon = Host.LastIndexOf(':');
            if (colon > 0)
            {
                Port = int.Parse(Host.Substring(colon + 1));
                Host = Host.Substring(0, colon);
            }
            Username = username;
            Password = password;
        }
    }

    public class DirectorySearcher
    {
        private readonly DirectoryEntry entry;

        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            entry = searchRoot;
        }

        public string Filter { get; set; }

        /// <summary>Binds as the entry's user and reads every entry below its base that matches Filter.</summary>
        public SearchResultCollection FindAll()
        {
            var found = new List<SearchResult>();
            var connection = new Ldap.LdapConnection { SecureSocketLayer = entry.Ssl };
            // The connection is closed once the results are read: a reader thread left open can
            // abort Mono when the process exits.
            try
            {
                connection.Connect(entry.Host, entry.Port);
                connection.Bind(Ldap.LdapConnection.Ldap_V3, entry.Username, entry.Password);
                Ldap.LdapSearchResults results = connection.Search(entry.BaseDN, Ldap.LdapConnection.SCOPE_SUB, Filter, null, false);
                while (results.hasMore())
                    found.Add(new SearchResult(results.next()));
            }
            finally
            {
                try { connection.Disconnect(); } catch { }
            }
            return new SearchResultCollection(found);
        }
    }

    public class SearchResultCollection
    {
        private readonly List<SearchResult> results;

        internal SearchResultCollection(List<SearchResult> results)
        {
            this.results = results;
        }

        public int Count => results.Count;

        public SearchResult this[int index] => results[index];
    }

    public class SearchResult
    {
        internal SearchResult(Ldap.LdapEntry entry)
        {
            Properties = new ResultPropertyCollection(entry);
        }

        public ResultPropertyCollection Properties { get; }
    }

    /// <summary>An entry's attributes by name, without regard to case.</summary>
    public class ResultPropertyCollection
    {
        private readonly Ldap.LdapEntry entry;

        internal ResultPropertyCollection(Ldap.LdapEntry entry)
        {
            this.entry = entry;
        }

        public bool Contains(string propertyName) => entry.getAttribute(propertyName) != null;

        public ResultPropertyValueCollection this[string name] =>
            new ResultPropertyValueCollection(entry.getAttribute(name)?.StringValueArray ?? new string[0]);
    }

    public class ResultPropertyValueCollection
    {
        private readonly string[] values;

        internal ResultPropertyValueCollection(string[] values)
        {
            this.values = values;
        }

        public int Count => values.Length;

        public object this[int index] => values[index];
    }
}
