/*
 * Defines a configuration section listing named database connections and turns one entry into a
 * connection string. ConnectionSection holds a CurrentConnection name and a collection of
 * ConnectionInfo elements keyed by Name. ConnectionInfo builds an ADO.NET connection string for
 * SQL Server or Oracle from its attributes. ConnectionStringsManager is a lazily created single
 * instance: on first use it copies the current connection's name and engine type into
 * Core.Constants, and its indexers look entries up by name to return a plain or an Entity
 * Framework connection string.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Configuration;
using System.Security.Cryptography;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess.Configuration
{
    internal class ConnectionSection : ConfigurationSection
    {
        [ConfigurationProperty("ConnectionInfos")]
        public ConnectionInfoCollection ConnectionInfos
        {
            get { return (ConnectionInfoCollection)this["ConnectionInfos"]; }
            set { this["ConnectionInfos"] = value; }
        }

        [ConfigurationProperty("CurrentConnection", DefaultValue = "", IsKey = true)]
        public string CurrentConnection
        {
            get { return (string)this["CurrentConnection"]; }
            set { this["CurrentConnection"] = value; }
        }
    }

    [ConfigurationCollection(typeof(ConnectionInfo))]
    internal class ConnectionInfoCollection : ConfigurationElementCollection
    {
        internal const string PropertyName = "ConnectionInfo";

        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMapAlternate means entries appear directly as ConnectionInfo elements, with no
            // add, remove or clear wrappers.
            get { return ConfigurationElementCollectionType.BasicMapAlternate; }
        }

        protected override string ElementName
        {
            get { return PropertyName; }
        }

        /// <summary>
        /// The element name is matched ignoring case, so connectioninfo and CONNECTIONINFO are
        /// accepted as entries too.
        /// </summary>
        protected override bool IsElementName(string elementName)
        {
            return elementName.Equals(PropertyName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returning false lets code add or change entries in memory after the configuration is
        /// loaded.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }
        protected override ConfigurationElement CreateNewElement()
        {
            return new ConnectionInfo();
        }

        /// <summary>
        /// Entries are keyed by Name, which the string indexer below uses for lookup.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConnectionInfo)element).Name;
        }

        public ConnectionInfo this[int idx]
        {
            get
            {
                return (ConnectionInfo)BaseGet(idx);
            }
        }

        /// <summary>
        /// new hides ConfigurationElement's protected string indexer for property values, so a
        /// string index on this collection looks up an entry by Name. BaseGet returns null for an
        /// unknown name.
        /// </summary>
        public new ConnectionInfo this[string key]
        {
            get
            {
                return (ConnectionInfo)BaseGet(key);
            }
        }
    }

    internal class ConnectionInfo : ConfigurationElement
    {
        /// <summary>
        /// Name, DBType, Server and Username are marked required, so loading the section fails when
        /// an entry leaves one of them out, defaults notwithstanding.
        /// </summary>
        [ConfigurationProperty("Name", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["Name"]; }
            set { this["Name"] = value; }
        }

        [ConfigurationProperty("DBType", DefaultValue = DBEngineType.SQL, IsKey = false, IsRequired = true)]
        public DBEngineType DBType
        {
            get { return (DBEngineType)this["DBType"]; }
            set { this["DBType"] = value; }
        }

        [ConfigurationProperty("Server", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string Server
        {
            get { return (string)this["Server"]; }
            set { this["Server"] = value; }
        }

        [ConfigurationProperty("Database", DefaultValue = "EtWeb", IsKey = false, IsRequired = false)]
        public string Database
        {
            get { return (string)this["Database"]; }
            set { this["Database"] = value; }
        }

        [ConfigurationProperty("Username", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string Username
        {
            get { return (string)this["Username"]; }
            set { this["Username"] = value; }
        }

        [ConfigurationProperty("Password", DefaultValue = "<encrypted-default-password>", IsKey = false, IsRequired = false)]
        public string Password
        {
            get { return (string)this["Password"]; }
            set { this["Password"] = value; }
        }

        [ConfigurationProperty("Encrypt", DefaultValue = false, IsKey = false, IsRequired = false)]
        public bool Encrypt
        {
            get { return (bool)this["Encrypt"]; }
            set { this["Encrypt"] = value; }
        }

        [ConfigurationProperty("ConnectTimeout", DefaultValue = 15, IsKey = false, IsRequired = false)]
        public int ConnectTimeout
        {
            get { return (int)this["ConnectTimeout"]; }
            set { this["ConnectTimeout"] = value; }
        }

        [ConfigurationProperty("PersistSecurityInfo", DefaultValue = true, IsKey = false, IsRequired = false)]
        public bool PersistSecurityInfo
        {
            get { return (bool)this["PersistSecurityInfo"]; }
            set { this["PersistSecurityInfo"] = value; }
        }

        [ConfigurationProperty("IntegratedSecurity", DefaultValue = false, IsKey = false, IsRequired = false)]
        public bool IntegratedSecurity
        {
            get { return (bool)this["IntegratedSecurity"]; }
            set { this["IntegratedSecurity"] = value; }
        }

        [ConfigurationProperty("CryptedDb", DefaultValue = false, IsKey = false, IsRequired = false)]
        public bool CryptedDb
        {
            get { return (bool)this["CryptedDb"]; }
            set { this["CryptedDb"] = value; }
        }

        [ConfigurationProperty("ColumnEncryptionSetting", DefaultValue = false, IsKey = false, IsRequired = false)]
        public bool ColumnEncryptionSetting
        {
            get { return (bool)this["ColumnEncryptionSetting"]; }
            set { this["ColumnEncryptionSetting"] = value; }
        }

        /// <summary>
        /// Built on each read, and the stored Password goes through
        /// Core.Utilities.Cryptography.DecryptData first. SQL entries map all connection attributes
        /// through SqlConnectionStringBuilder. Oracle entries use only Server, Username, Password
        /// and PersistSecurityInfo, so Database, Encrypt, ConnectTimeout and IntegratedSecurity
        /// have no effect there. Any other DBType throws.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (DBType == DBEngineType.SQL)
                {
                    var SqlStr = new System.Data.SqlClient.SqlConnectionStringBuilder()
                    {
                        DataSource = Server,
                        InitialCatalog = Database,
                        UserID = Username,
                        Password = Core.Utilities.Cryptography.DecryptData(Password),
                        Encrypt = Encrypt,
                        ConnectTimeout = ConnectTimeout,
                        PersistSecurityInfo = PersistSecurityInfo,
                        IntegratedSecurity = IntegratedSecurity
                        
                    }.ConnectionString;

                    // Appended as raw text after the builder's output, so the result ends with ";
                    // Column Encryption Setting=enabled".
                    if (ColumnEncryptionSetting)
                        SqlStr += "; Column Encryption Setting=enabled";

                    return SqlStr;
                }
                else if (DBType == DBEngineType.ORACLE)
                {
                    return new System.Data.OracleClient.OracleConnectionStringBuilder()
                    {
                        DataSource = Server,
                        UserID = Username,
                        Password = Core.Utilities.Cryptography.DecryptData(Password),
                        PersistSecurityInfo = PersistSecurityInfo
                    }.ConnectionString;
                }
                else
                    throw new Exception("Tipo di database non riconosciuto nel file di configurazione");
            }
        }
    }

    /// <summary>
    /// Hands out connection strings by connection name from ConnectionSection; reach it through
    /// Instance.
    /// </summary>
    public class ConnectionStringsManager
    {
        private static ConnectionStringsManager m_ConnectionStringsManager;
        private ConfigSettings m_ConfigSettings;

        /// <summary>
        /// Creates the single instance on first access. If CurrentConnection is not blank, its name
        /// and that entry's DBType are stored in Core.Constants. The name must match an entry;
        /// otherwise the lookup returns null and reading DBType throws, after the instance field is
        /// already set.
        /// </summary>
        public static ConnectionStringsManager Instance
        {
            get
            {
                if (m_ConnectionStringsManager == null)
                {
                    m_ConnectionStringsManager = new ConnectionStringsManager();

                    // Lazy loading
                    if (m_ConnectionStringsManager.m_ConfigSettings == null)
                        m_ConnectionStringsManager.m_ConfigSettings = new ConfigSettings();

                    if (!string.IsNullOrWhiteSpace(m_ConnectionStringsManager.m_ConfigSettings.ConnectionConfiguration.CurrentConnection))
                    {
                        Core.Constants.CurrentConnectionName = m_ConnectionStringsManager.m_ConfigSettings.ConnectionConfiguration.CurrentConnection;
                        Core.Constants.CurrentDBEngineType = m_ConnectionStringsManager.m_ConfigSettings.ConnectionInfos[Core.Constants.CurrentConnectionName].DBType;
                    }
                }
                return m_ConnectionStringsManager;
            }
        }

        /// <summary>
        /// Recupera la stringa di connessione relativa alla {ConnectionName}
        /// </summary>
        /// <param name="ConnectionName">Nome della connessione in Settings.config</param>
        /// <returns></returns>
        public string this[string ConnectionName]
        {
            get
            {
                if (m_ConfigSettings == null)
                    m_ConfigSettings = new ConfigSettings();                

                // An unknown ConnectionName gets null from the collection, and reading
                // ConnectionString then throws NullReferenceException.
                return m_ConfigSettings.ConnectionInfos[ConnectionName].ConnectionString;
            }
        }

        /// <summary>
        /// Restituisce true se il DB {ConnectionName} è criptato
        /// </summary>
        /// <param name="ConnectionName"></param>
        /// <returns></returns>
        public static bool IsDbCrypted(string ConnectionName)
        {
            // Reads the static field instead of going through Instance, so it returns false until
            // Instance has been accessed once, whatever CryptedDb says.
            return m_ConnectionStringsManager != null ? m_ConnectionStringsManager.m_ConfigSettings.ConnectionInfos[ConnectionName].CryptedDb : false;
        }

        /// <summary>
        /// Recupera la stringa di connessione relativa alla {ConnectionName}
        /// </summary>
        /// <param name="DbType">Tipo di DB SQL o ORACLE</param>
        /// <param name="ConnectionName">Nome della connessione in Settings.config</param>
        /// <returns></returns>
        public string this[DBEngineType DbType, string ConnectionName]
        {
            get
            {
                if (m_ConfigSettings == null)
                    m_ConfigSettings = new ConfigSettings();

                // Wraps the plain connection string in an Entity Framework string. {0} is the
                // provider connection string and {1} the calling assembly's name, so the csdl,
                // ssdl and msl resources are loaded from whichever assembly calls this indexer.
                // The DbType argument chooses the format regardless of the entry's own DBType. The
                // SQL form adds App=EntityFramework inside the quotes, and an engine other than
                // SQL or ORACLE throws.
                if (DbType == DBEngineType.SQL)
                {
                    return string.Format("metadata=res://{1}/EFModels.SQLModel.csdl|res://{1}/EFModels.SQLModel.ssdl|res://{1}/EFModels.SQLModel.msl;provider=System.Data.SqlClient;provider connection string=\"{0};App=EntityFramework\"", m_ConfigSettings.ConnectionInfos[ConnectionName].ConnectionString, System.Reflection.Assembly.GetCallingAssembly().GetName().Name);
                }
                else if (DbType == DBEngineType.ORACLE)
                {
                    return string.Format("metadata=res://{1}/Models.ORACLEModel.csdl|res://{1}/Models.ORACLEModel.ssdl|res://{1}/Models.ORACLEModel.msl;provider=Oracle.ManagedDataAccess.Client;provider connection string=\"{0}\"", m_ConfigSettings.ConnectionInfos[ConnectionName].ConnectionString, System.Reflection.Assembly.GetCallingAssembly().GetName().Name);
                }
                else
                    throw new Exception(string.Format("Il tipo di database {0} non è supportato", DbType.ToString()));
            }
        }
    }
}
