/*
 * Authenticates users against an LDAP server for a caller that passes pipe-delimited strings and
 * gets back "OK|" plus a code or "ER|" plus a message. LdapManager.VB6CheckLdap reads the eighth
 * field as a client key and picks one of three LdapInterface implementations. It then hands the
 * whole string to that implementation's VB6CheckPassword, which splits it again, validates the
 * fields and binds over SSL with a DN built from the escaped user name. One implementation first
 * searches the directory with a service account to confirm that the target user exists and carries
 * the requested ciaAppGroup value, and only then binds as that user. Each implementation keeps its
 * last error in a private property that its string builder reads right after a negative result,
 * and Utils appends timestamped messages to a daily log file.
 */
using System.DirectoryServices.Protocols;
using System;
using System.Net;
using System.Windows.Forms;
using System.Text;
using System.DirectoryServices;
using System.IO;

namespace SymeNix.OpenLDAP
{
    /// <summary>
    /// L'interfaccia comune a tutti i tipi di autenticazione ldap
    /// </summary>
    interface LdapInterface
    {
        /// <summary>
        /// Receives the whole pipe-delimited string and answers "OK|" followed by a numeric code,
        /// or "ER|" followed by an error message.
        /// </summary>
        string VB6CheckPassword(string parametri);
        /// <summary>
        /// Returns a numeric status and passes the error text out through the out parameter.
        /// </summary>
        int getUserInfo(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string Gruppo, out string UltimoErroreRilevato);
    }

    /// <summary>
    /// La classe che implementa l'interfaccia comune a tutti i tipi di autenticazione ldap per Zenvelin
    /// </summary>
    class ZenvelinOpenLdap : LdapInterface
    {
        /// <summary>
        /// Effettua l'escape di un valore da inserire come attributo in un DN ldap
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            // Returns null or an empty string unchanged.
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                // The eight listed characters are always escaped, '#' or a space only in first
                // position, and a space only in last position; for example " a,b " becomes "\
                // a\,b\ ".
                if (ch == ',' || ch == '+' || ch == '"' || ch == '\\' || ch == '<' || ch == '>' || ch == ';' || ch == '='
                    || (i == 0 && (ch == '#' || ch == ' '))
                    || (i == value.Length - 1 && ch == ' '))
                    sb.Append('\\').Append(ch);
                else if (ch == '\0')
                    sb.Append("\\00");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Needs at least seven fields, and any extra field, such as the client key added for
        /// LdapManager, is ignored. UserInfo, PasswordInfo and Gruppo are read here but never
        /// checked or used.
        /// </summary>
        public string VB6CheckPassword(string parametri)
        {
            string ServerOpenLdap, BaseDN, UserInfo, PasswordInfo, User, Password, Gruppo;

            // Split keeps empty fields, so "a||b" gives three entries, and a blank field reaches
            // the emptiness checks below instead of shifting the later fields.
            string[] arrParametri = parametri.Split(new char[] { '|' });

            if (arrParametri.Length < 7)
                return "ER|Attenzione non sono stati passati tutti i parametri richiesti ([ServerOpenLdap]|[BaseDN]|[UserInfo]|[PasswordInfo]|[User]|[Password]|[Gruppo])"
                    + " Parametri passati:" + arrParametri.Length;

            ServerOpenLdap = arrParametri[0];
            BaseDN = arrParametri[1];
            UserInfo = arrParametri[2];
            PasswordInfo = arrParametri[3];
            User = arrParametri[4];
            Password = arrParametri[5];
            Gruppo = arrParametri[6];

            if (string.IsNullOrEmpty(ServerOpenLdap))
                return "ER|Attenzione il parametro [ServerOpenLdap] non è stato valorizzato.";
            if (string.IsNullOrEmpty(BaseDN))
                return "ER|Attenzione il parametro [BaseDN] non è stato valorizzato.";
            if (string.IsNullOrEmpty(User))
                return "ER|Attenzione il parametro [User] non è stato valorizzato.";
            if (string.IsNullOrEmpty(Password))
                return "ER|Attenzione il parametro [Password] non è stato valorizzato.";

            // CheckPassword returns only 1 or -1, so a success always comes back as "OK|1".
            int iret = CheckPassword(ServerOpenLdap, BaseDN, User, Password);

            // A negative result is reported with the message that CheckPassword stored just before
            // it returned.
            if (iret < 0)
                return "ER|" + UltimoErroreRilevato;
            else
                return "OK|" + iret;
        }

        /// <summary>
        /// Written only in CheckPassword's catch block and read by VB6CheckPassword straight after
        /// the call. LdapManager creates a new instance for every request, so a previous call's
        /// value does not carry over.
        /// </summary>
        private string UltimoErroreRilevato { get; set; }
        
        /// <summary>
        /// Success is judged solely by Bind not throwing; bad credentials, an unreachable server
        /// and a TLS failure all end in the catch block and give -1.
        /// </summary>
        private int CheckPassword(string ServerOpenLdap, string BaseDN, string User, string Password)
        {
            try
            {
                // With User "rossi" and BaseDN "ou=people,dc=x" the DN is
                // "cn=rossi,ou=people,dc=x"; only the user part is escaped and BaseDN is inserted
                // as given.
                string login = string.Format("cn={0},{1}", EscapeDnValue(User), BaseDN);

                LdapConnection ldapConnection = new LdapConnection(ServerOpenLdap);
                // Protocol version 3 and SSL are set on the session before the bind is attempted.
                ldapConnection.SessionOptions.ProtocolVersion = 3;
                ldapConnection.SessionOptions.SecureSocketLayer = true;
                NetworkCredential netWorkCredential = new NetworkCredential(login, Password);

                // Basic authentication performs a simple bind with the DN and password, carried
                // over the SSL session set above.
                ldapConnection.AuthType = AuthType.Basic;

                ldapConnection.Bind(netWorkCredential);

                return 1;
            }
            catch (Exception exc)
            {
                UltimoErroreRilevato = exc.Message;
                return -1;
            }

        }

        /// <summary>
        /// LdapManager.GetUserInfo can route to this method; the exception ends in its catch block,
        /// which returns "ER|" plus the message and an empty error text.
        /// </summary>
        public int getUserInfo(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string Gruppo, out string UltimoErroreRilevato)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// La classe che implementa l'interfaccia comune a tutti i tipi di autenticazione ldap per Quavenor
    /// </summary>
    class QuavenorOpenLdap : LdapInterface
    {
        /// <summary>
        /// Effettua l'escape di un valore da inserire come attributo in un DN ldap
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if (ch == ',' || ch == '+' || ch == '"' || ch == '\\' || ch == '<' || ch == '>' || ch == ';' || ch == '='
                    || (i == 0 && (ch == '#' || ch == ' '))
                    || (i == value.Length - 1 && ch == ' '))
                    sb.Append('\\').Append(ch);
                else if (ch == '\0')
                    sb.Append("\\00");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same parsing and checks as the cn-based class: only server, base DN, user and password
        /// must be non-empty.
        /// </summary>
        public string VB6CheckPassword(string parametri)
        {
            string ServerOpenLdap, BaseDN, UserInfo, PasswordInfo, User, Password, Gruppo;

            // Empty fields are kept by Split, so they are caught by the IsNullOrEmpty checks
            // below.
            string[] arrParametri = parametri.Split(new char[] { '|' });

            if (arrParametri.Length < 7)
                return "ER|Attenzione non sono stati passati tutti i parametri richiesti ([ServerOpenLdap]|[BaseDN]|[UserInfo]|[PasswordInfo]|[User]|[Password]|[Gruppo])" 
                    + " Parametri passati:" + arrParametri.Length;

            ServerOpenLdap = arrParametri[0];
            BaseDN = arrParametri[1];
            UserInfo = arrParametri[2];
            PasswordInfo = arrParametri[3];
            User = arrParametri[4];
            Password = arrParametri[5];
            Gruppo = arrParametri[6];

            if (string.IsNullOrEmpty(ServerOpenLdap))
                return "ER|Attenzione il parametro [ServerOpenLdap] non è stato valorizzato.";
            if (string.IsNullOrEmpty(BaseDN))
                return "ER|Attenzione il parametro [BaseDN] non è stato valorizzato.";
            if (string.IsNullOrEmpty(User))
                return "ER|Attenzione il parametro [User] non è stato valorizzato.";
            if (string.IsNullOrEmpty(Password))
                return "ER|Attenzione il parametro [Password] non è stato valorizzato.";


            // CheckPassword answers 1 on a successful bind and -1 on any exception.
            int iret = CheckPassword(ServerOpenLdap, BaseDN, User, Password);

            if (iret < 0)
                return "ER|" + UltimoErroreRilevato;
            else
                return "OK|" + iret;
        }

        /// <summary>
        /// Holds the Message of the last failed bind and is read right after CheckPassword returns.
        /// </summary>
        private string UltimoErroreRilevato { get; set; }
        
        private int CheckPassword(string ServerOpenLdap, string BaseDN, string User, string Password)
        {
            try
            {
                // The DN starts with uid= here, so with User "rossi" and BaseDN "dc=x" the bind DN
                // is "uid=rossi,dc=x".
                string login = string.Format("uid={0},{1}", EscapeDnValue(User), BaseDN);

                LdapConnection ldapConnection = new LdapConnection(ServerOpenLdap);
                // No protocol version is set here, so the connection keeps the library default
                // before the SSL bind.
                ldapConnection.SessionOptions.SecureSocketLayer = true;
                NetworkCredential netWorkCredential = new NetworkCredential(login, Password);

                ldapConnection.AuthType = AuthType.Basic;

                ldapConnection.Bind(netWorkCredential);

                return 1;
            }
            catch (Exception exc)
            {
                // Shows the full exception text in a modal dialog, which blocks the calling thread
                // until it is closed; only the short Message is kept for the caller.
                MessageBox.Show(exc.ToString(), "OPEN LDAP", MessageBoxButtons.OK, MessageBoxIcon.Information);

                UltimoErroreRilevato = exc.Message;
                return -1;
            }

        }

        /// <summary>
        /// Throws for every call; through LdapManager.GetUserInfo this becomes "ER|" plus the
        /// exception message.
        /// </summary>
        public int getUserInfo(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string Gruppo, out string UltimoErroreRilevato)
        {
            throw new NotSupportedException();
        }

    }

    /// <summary>
    /// La classe che implementa l'interfaccia comune a tutti i tipi di autenticazione ldap per Privinia
    /// </summary>
    class PriviniaOpenLdap : LdapInterface
    {
        /// <summary>
        /// Effettua l'escape di un valore da inserire come attributo in un DN ldap
        /// </summary>
        private static string EscapeDnValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if (ch == ',' || ch == '+' || ch == '"' || ch == '\\' || ch == '<' || ch == '>' || ch == ';' || ch == '='
                    || (i == 0 && (ch == '#' || ch == ' '))
                    || (i == value.Length - 1 && ch == ' '))
                    sb.Append('\\').Append(ch);
                else if (ch == '\0')
                    sb.Append("\\00");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// All seven fields must be non-empty. User and Password are the account that runs the
        /// directory search, while UserInfo and PasswordInfo are the credentials finally checked by
        /// a bind. It returns "OK|1" on success, "OK|2" if the user is not found, "OK|3" if the
        /// group is missing, and "ER|" for a search or bind failure.
        /// </summary>
        public string VB6CheckPassword(string parametri)
        {
            string ServerOpenLdap, BaseDN, UserInfo, PasswordInfo, User, Password, Gruppo;

            string[] arrParametri = parametri.Split(new char[] { '|' });
            if (arrParametri.Length < 7)
                return "ER|Attenzione non sono stati passati tutti i parametri richiesti ([ServerOpenLdap]|[BaseDN]|[UserInfo]|[PasswordInfo]|[User]|[Password]|[Gruppo])" +
                    " Parametri passati:" + arrParametri.Length;

            ServerOpenLdap = arrParametri[0];
            BaseDN = arrParametri[1];
            UserInfo = arrParametri[2];
            PasswordInfo = arrParametri[3];
            User = arrParametri[4];
            Password = arrParametri[5];
            Gruppo = arrParametri[6];

            if (string.IsNullOrEmpty(ServerOpenLdap))
                return "ER|Attenzione il parametro [ServerOpenLdap] non è stato valorizzato.";
            if (string.IsNullOrEmpty(BaseDN))
                return "ER|Attenzione il parametro [BaseDN] non è stato valorizzato.";
            if (string.IsNullOrEmpty(UserInfo))
                return "ER|Attenzione il parametro [UserInfo] non è stato valorizzato.";
            if (string.IsNullOrEmpty(PasswordInfo))
                return "ER|Attenzione il parametro [PasswordInfo] non è stato valorizzato.";
            if (string.IsNullOrEmpty(User))
                return "ER|Attenzione il parametro [User] non è stato valorizzato.";
            if (string.IsNullOrEmpty(Password))
                return "ER|Attenzione il parametro [Password] non è stato valorizzato.";
            if (string.IsNullOrEmpty(Gruppo))
                return "ER|Attenzione il parametro [Gruppo] non è stato valorizzato.";

            // Calls the seven-argument overload, which searches, checks the group and binds, in
            // that order.
            int iret = CheckPassword(ServerOpenLdap, BaseDN, User, Password, UserInfo, PasswordInfo, Gruppo);

            if (iret < 0)
                return "ER|" + UltimoErroreRilevato;
            else
                return "OK|" + iret;
        }

        /// <summary>
        /// GetUserInfo stores the full exception text here, including the stack, while
        /// CheckPassword stores only the Message.
        /// </summary>
        private string UltimoErroreRilevato { get; set; }

        /// <summary>
        /// Rende sicuro un valore da inserire in un filtro ldap
        /// </summary>
        private static string EscapeLdapFilter(string value)
        {
            // Null passes through, and String.Concat then turns the filter into plain "uid=".
            if (value == null)
                return null;

            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    // Each special character is escaped as a backslash plus two hex digits, so
                    // "a*(b)" becomes "a\2a\28b\29" and a user name cannot act as a wildcard or
                    // close the filter.
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Verifica che tra le righe ciaAppGroup sia presente esattamente il gruppo richiesto
        /// </summary>
        private static bool ContieneGruppo(string Info, string Gruppo)
        {
            // Compares whole lines ignoring case, so group "sales" matches "ciaAppGroup:SALES" but
            // not "ciaAppGroup:salesteam". The empty line left by the final newline never matches.
            foreach (string riga in Info.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                if (string.Equals(riga, "ciaAppGroup:" + Gruppo, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// Flattens displayName and every ciaAppGroup value of every matching entry into
        /// newline-separated "name:value" lines. It returns 1 even when nothing matches, leaving
        /// Info empty, and -1 on any exception.
        /// </summary>
        private int GetUserInfo(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, out string Info)
        {
            Info = "";
            
            try
            {
                string path = string.Format("LDAP://{0}/{1}", ServerOpenLdap, BaseDN);

                // DirectoryEntry binds lazily, so wrong service credentials or an unreachable
                // server surface as an exception from FindAll below.
                DirectoryEntry entry = new DirectoryEntry(path, User, Password, AuthenticationTypes.SecureSocketsLayer);

                DirectorySearcher searcher = new DirectorySearcher(entry);

                // The filter has no outer parentheses and matches on uid, with the value escaped
                // so that it is taken literally.
                searcher.Filter = "uid=" + EscapeLdapFilter(UserInfo);

                SearchResultCollection results = searcher.FindAll();

                StringBuilder RetVal = new StringBuilder();
                // When several entries match, their lines are all appended into the same text.
                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i].Properties.Contains("displayName"))
                        {
                            // Attribute values may come back as string or byte[]; bytes are
                            // decoded as ASCII, so any non-ASCII byte becomes '?'.
                            if (results[i].Properties["displayName"][0].GetType() == typeof(string))
                                RetVal.Append("displayName:" + results[i].Properties["displayName"][0] + Environment.NewLine);
                            else
                                RetVal.Append("displayName:" + Encoding.ASCII.GetString((byte[])results[i].Properties["displayName"][0]) + Environment.NewLine);
                        }
                    // Each value of the multi-valued attribute gets its own line, and these are
                    // the lines that ContieneGruppo scans.
                    if (results[i].Properties.Contains("ciaAppGroup"))
                        for (int j = 0; j < results[i].Properties["ciaAppGroup"].Count; j++)
                        {
                            if(results[i].Properties["ciaAppGroup"][j].GetType() == typeof(string))
                                RetVal.Append("ciaAppGroup:" + results[i].Properties["ciaAppGroup"][j] + Environment.NewLine);
                            else
                                RetVal.Append("ciaAppGroup:" + Encoding.ASCII.GetString((byte[])results[i].Properties["ciaAppGroup"][j]) + Environment.NewLine);
                        }
                }

                // Empty when no entry matched or when the matches have neither attribute; callers
                // treat both cases as "user not found".
                Info = RetVal.ToString();
                
                return 1;
            }
            catch (Exception e)
            {
                UltimoErroreRilevato = e.ToString();
                return -1;
            }

        }

        /// <summary>
        /// Binds as the given user; 1 means the bind succeeded and -1 means it threw, with the
        /// Message stored.
        /// </summary>
        private int CheckPassword(string ServerOpenLdap, string BaseDN, string User, string Password)
        {
            try
            {
                // Same DN shape as in the other uid-based class: "uid=" plus the escaped user,
                // then BaseDN.
                string login = string.Format("uid={0},{1}", EscapeDnValue(User), BaseDN);

                LdapConnection ldapConnection = new LdapConnection(ServerOpenLdap);
                ldapConnection.SessionOptions.SecureSocketLayer = true;
                NetworkCredential netWorkCredential = new NetworkCredential(login, Password);

                ldapConnection.AuthType = AuthType.Basic;

                ldapConnection.Bind(netWorkCredential);

                return 1;
            }
            catch (Exception exc)
            {
                UltimoErroreRilevato = exc.Message;
                return -1;
            }

        }

        /// <summary>
        /// The end user's password is tried only after the search succeeds, returns text, and
        /// contains the group. Codes: -2 search failed, 2 nothing found, 3 group missing, otherwise
        /// 1 or -1 from the bind. For example, a found user with "ciaAppGroup:sales" and Gruppo
        /// "sales" reaches the bind.
        /// </summary>
        private int CheckPassword(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string PasswordInfo, string Gruppo)
        {
            string Info;
            int iret = GetUserInfo(ServerOpenLdap, BaseDN, User, Password, UserInfo, out Info);
            if (iret < 0)
                return -2;

            if (string.IsNullOrEmpty(Info))
                return 2;

            if (!ContieneGruppo(Info, Gruppo))
                return 3;

            // The bind uses UserInfo and PasswordInfo, not the search account, so the DN is built
            // from the searched uid.
            return CheckPassword(ServerOpenLdap, BaseDN, UserInfo, PasswordInfo);
        }

        /// <summary>
        /// Applies the same search and group checks as the seven-argument CheckPassword but never
        /// binds as the end user; it returns 1, 2, 3 or -2 with text in the out parameter.
        /// </summary>
        public int getUserInfo(string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string Gruppo, out string UltimoErroreRilevato)
        {
            string Info;
            int iret = GetUserInfo(ServerOpenLdap, BaseDN, User, Password, UserInfo, out Info);
            if (iret < 0)
            {
                UltimoErroreRilevato = this.UltimoErroreRilevato;
                return -2;
            }

            if (string.IsNullOrEmpty(Info))
            {
                // Through LdapManager, codes 2 and 3 are positive and so become "OK|2" and "OK|3",
                // while this message still reaches the out parameter.
                UltimoErroreRilevato = string.Format("L'utente {0} non è stato trovato.\r\n{1}", UserInfo, this.UltimoErroreRilevato);
                return 2;
            }

            if (!ContieneGruppo(Info, Gruppo))
            {
                // For a missing group the out text is copied from the stored property rather than
                // a group-specific message.
                UltimoErroreRilevato = this.UltimoErroreRilevato;
                return 3;
            }

            // On success the out parameter is set to an empty string.
            UltimoErroreRilevato = "";
            return 1;
        }
    }

    /// <summary>
    /// La classe che contiene i metodi di utilità
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Scrive un messaggio di errore all'interno del filesystem
        /// </summary>
        /// <param name="pathSalvaMessaggio">il path dove scrivere i messaggi di log</param>
        /// <param name="messaggio">il messaggio da scrivere</param>
        public static void ScriviMessaggio(string pathSalvaMessaggio, string messaggio)
        {
            // Any failure while writing is swallowed, so logging never raises an exception to the
            // caller.
            try
            {
                // A null or empty path turns logging off.
                if (!string.IsNullOrEmpty(pathSalvaMessaggio))
                {
                    var dTimeStamp = DateTime.Now;

                    // One file per day, named from the local date in yyyyMMdd form and placed in
                    // the given folder.
                    string fileName = "logSymeNixOpenLDAP_" + dTimeStamp.ToString("yyyyMMdd") + ".log";
                    fileName = Path.Combine(pathSalvaMessaggio, fileName);

                    // Each entry starts with a newline and a timestamp with milliseconds, followed
                    // on the next line by the message.
                    messaggio = Environment.NewLine + dTimeStamp.ToString("dd-MM-yy HH:mm:ss.fff") + Environment.NewLine + messaggio;
                    // AppendAllText creates the file if it is missing and appends to it otherwise.
                    File.AppendAllText(fileName, messaggio, System.Text.Encoding.UTF8);
                }
            }
            catch { }
        }
    }  

    public class LdapManager
    {
        public LdapManager() { }

        /// <summary>
        /// The same full string is passed on, so the implementation still sees its seven fields at
        /// indexes 0 to 6 and the client key at index 7.
        /// </summary>
        public string VB6CheckLdap(string param)
        {
            try
            {
                LdapInterface instance = null;

                string[] Args;
                string Cliente;

                // A null, empty or whitespace-only string is rejected before splitting.
                if (param == null || param.Trim() == string.Empty)
                    return "ER|parametri non valorizzati";

                Args = param.Split(new char[] { '|' });
                if (Args == null)
                    return "ER|parametri non valorizzati correttamente";

                // Needs at least eight fields; "a|b|c|d|e|f|g|CN" has exactly eight.
                if (Args.GetLength(0) < 8)
                    return "ER|non tutti i parametri valorizzati";
                
                // The key is trimmed and upper-cased, so " privinia " selects the same class as
                // "PRIVINIA".
                Cliente = Args[7].Trim().ToUpper();
                switch (Cliente)
                {
                    case "QUAVENOR":
                        {
                            instance = new QuavenorOpenLdap();
                            break;
                        }

                    case "PRIVINIA":
                        {
                            instance = new PriviniaOpenLdap();
                            break;
                        }
                    // "CN" selects the class that builds the bind DN with cn= instead of uid=.
                    case "CN":
                        {
                            instance = new ZenvelinOpenLdap();
                            break;
                        }
                }

                // Any key outside the three cases leaves instance null.
                if (instance == null)
                    return "ER|cliente non previsto";

                // Field checks and the LDAP work happen inside the chosen implementation, which
                // builds its own "OK|" or "ER|" answer.
                return instance.VB6CheckPassword(param);

            }
            catch (Exception exc)
            {
                // Any exception escaping the implementation becomes an "ER|" answer rather than
                // propagating.
                return "ER|" + exc.Message;
            }
        }
        /// <summary>
        /// Cliente is matched exactly as given, with no Trim or ToUpper, unlike the key in
        /// VB6CheckLdap.
        /// </summary>
        public string GetUserInfo(string Cliente, string ServerOpenLdap, string BaseDN, string User, string Password, string UserInfo, string Gruppo, out string UltimoErroreRilevato)
        {
            try
            {
                LdapInterface instance = null;

                switch (Cliente)
                {
                    case "QUAVENOR":
                        {
                            instance = new QuavenorOpenLdap();
                            break;
                        }

                    case "PRIVINIA":
                        {
                            instance = new PriviniaOpenLdap();
                            break;
                        }
                    case "CN":
                        {
                            instance = new ZenvelinOpenLdap();
                            break;
                        }
                }

                // An unknown client key gives an empty out text and a fixed error answer.
                if (instance == null)
                {
                    UltimoErroreRilevato = "";
                    return "ER|cliente non previsto";
                }

                // Only -2 becomes "ER|"; the codes 1, 2 and 3 are returned as "OK|" followed by
                // the number. The cn-based class and the first uid-based class throw
                // NotSupportedException, which the catch below turns into an error.
                int iret = instance.getUserInfo(ServerOpenLdap, BaseDN, User, Password, UserInfo, Gruppo, out UltimoErroreRilevato);
                if (iret < 0)
                    return "ER|" + UltimoErroreRilevato;

                return "OK|" + iret;

            }
            catch (Exception exc)
            {
                // The out parameter must be assigned on every path, so it is cleared whenever an
                // exception is caught.
                UltimoErroreRilevato = "";
                return "ER|" + exc.Message;
            }
        }
    }

}
