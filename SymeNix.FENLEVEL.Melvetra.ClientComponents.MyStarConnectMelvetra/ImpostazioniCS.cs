/*
 * Builds database connection settings once, in the constructor. It looks for ETCS.ini in the user
 * profile folder, or in the Windows folder when the profile cannot be found, and reads names and
 * paths from its General section. It then reads the database type, security mode, encoded password
 * and user from Dbserver.dat in ProgramPath, lets the INI override the security mode, and builds
 * ConnectionString. Without ETCS.ini, only DbNome changes (to "_NODB_") and ConnectionString stays
 * null. Setting SqlSecurity later rebuilds the connection string from the stored values.
 */
using System;
using System.IO;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    internal class ImpostazioniCS
    {
        private int _tipoDB;
        private string _passwordDB = "";
        /// <summary>
        /// These defaults are used when neither ETCS.ini nor Dbserver.dat supplies a value.
        /// </summary>
        private string _dbNome = "ETWeb";
        private string _dbServer = ".";
        private string _user = "UserEtWeb";

        private string _connectionString;
        private string _programPath = "";
        private string _dataPath = "";
        private string _docPath = "";
        private string _iniFile = "";
        private string _winDir = "";
        private string _userDir = "";
        private string _ultimoLogin;
        private int _ultimoCentro;
        /// <summary>
        /// In CreaConnectionString, 1 selects SQL Server login with user and password; any other
        /// value selects Windows integrated security.
        /// </summary>
        private int _sQLSecurity = 1;


        public int UltimoCentro
        {
            get { return _ultimoCentro; }
        }

        public string UltimoLogin
        {
            get { return _ultimoLogin; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string DbNome
        {
            get { return _dbNome; }
        }

        public string DbServer
        {
            get { return _dbServer; }
        }

        public string ProgramPath
        {
            get { return _programPath; }
        }

        public string DataPath
        {
            get { return _dataPath; }
        }

        public string DocPath
        {
            get { return _docPath; }
        }

        public int SqlSecurity
        {
            get { return _sQLSecurity; }
            // Rebuilds the connection string at once, so it matches the new security mode even
            // when ETCS.ini was missing.
            set
            {
                _sQLSecurity = value;
                _connectionString = CreaConnectionString();
            }
        }

        public string IniFile
        {
            get { return _iniFile; }
        }

        public string WinDir
        {
            get { return _winDir; }
        }

        public string UserDir
        {
            get { return _userDir; }
        }

        public int TipoDB
        {
            get { return _tipoDB; }
        }


        internal ImpostazioniCS()
        {
            _userDir = Generale.GetUserProfileDir();
            _winDir = Generale.GetWindowsDir();

            _iniFile = "";
            // An empty profile folder means GetUserProfileDir failed, so the Windows folder is
            // used instead.
            if (_userDir == "")
            {
                _iniFile = WinDir;
            }
            else
            {
                _iniFile = UserDir;
            }

            // Adds a trailing backslash if it is missing, so "C:\Windows" leads to
            // "C:\Windows\ETCS.ini".
            if (_iniFile.Substring(IniFile.Length - 1, 1) != "\\")
            {
                _iniFile = _iniFile + "\\";
            }

            _iniFile = _iniFile + "ETCS.ini";

            if (File.Exists(_iniFile))
            {
                _dbNome = Generale.LeggiIni("General", "DbNome", "ETWeb", _iniFile);
                _dbServer = Generale.LeggiIni("General", "DbServer", ".", _iniFile);

                //Legge le nuove impostazioni
                _programPath = Generale.LeggiIni("General", "ProgramPath", "", _iniFile);
                _dataPath = Generale.LeggiIni("General", "DataPath", "", _iniFile);
                _docPath = Generale.LeggiIni("General", "DocPath", "", _iniFile);

                //Leggo le impostazioni di connessione a SQL Server (da File)
                int n = 0;
                
                // ProgramPath is joined directly to the file name, so it must end with a
                // backslash. A missing Dbserver.dat makes the constructor throw.
                StreamReader streamReader = new StreamReader(_programPath + "Dbserver.dat");
                while (streamReader.Peek() > 0)
                {
                    string retVal = streamReader.ReadLine();
                    switch (n)
                    {
                        case 1:
                        {
                            // int.Parse throws on an empty or non-numeric type line, unlike the
                            // security line below, which keeps its default when empty.
                            _tipoDB = int.Parse(retVal);
                            break;
                        }
                        case 2:
                        {
                            if (retVal != string.Empty)
                            {
                                _sQLSecurity = int.Parse(retVal);
                            }
                            break;
                        }
                        case 3:
                        {
                            _passwordDB = retVal.Trim();
                            if (retVal.Length > 0)
                            {
                                // Password and user are stored encoded and are decoded with
                                // Generale.DecodificaPassword, which also lower-cases them.
                                _passwordDB = Generale.DecodificaPassword(_passwordDB);
                            }
                            break;
                        }
                        case 4:
                        {
                            if (retVal.Trim() != string.Empty)
                            {
                                _user = Generale.DecodificaPassword(retVal.Trim());
                            }
                            break;
                        }
                    }
                    n += 1;
                }
                // After the file is read, ETCS.ini may override the security mode. The value from
                // Dbserver.dat is only the default passed to LeggiIni, and a non-numeric INI value
                // makes int.Parse throw.
                streamReader.Close();

                // Se impostazioni di connessione presenti in ETCS.INI (sovrascritte)
                _sQLSecurity = int.Parse(Generale.LeggiIni("General", "SQLSecurity", _sQLSecurity.ToString(), _iniFile));
                _ultimoLogin = Generale.LeggiIni("LastUser", "User", "admin", _iniFile);
                // The last user defaults to "admin" and the last centre to 1 when the LastUser
                // section lacks them.
                _ultimoCentro = int.Parse(Generale.LeggiIni("LastUser", "Center", "1", _iniFile));

                // Costruisco la Connection String
                _connectionString = CreaConnectionString();
            }
            else
            {
                _dbNome = "_NODB_";
            }
        }

        private string CreaConnectionString()
        {
            string retConn = "";

            switch (_tipoDB)
            {
                // Type 0 is SQL Server, 1 is Jet OLEDB and 2 is Oracle, per the branch comments;
                // any other type yields an empty string.
                case 0:
                {
                        // SQL Server

                        if (_sQLSecurity == 1)
                        {
                            // Autentificazione SQL Server
                            if (_passwordDB.Length <= 0)
                            {
                                // A blank password is replaced by a built-in default, which is
                                // also kept in _passwordDB for later rebuilds.
                                _passwordDB = "<DEFAULT_DB_PASSWORD>";
                            }

                            // Example with the defaults:
                            // "server=.;database=ETWeb;uid=UserEtWeb;pwd=" followed by the
                            // password. When SqlSecurity is not 1, the else branch gives
                            // "server=.;database=ETWeb;Integrated Security=SSPI;".
                            retConn = "server=" + _dbServer + ";database=" + _dbNome + ";uid=" + _user + ";pwd=" + _passwordDB;
                        }
                        else
                        {
                            // Autentificazione NT
                            retConn = "server=" + _dbServer + ";database=" + _dbNome + ";Integrated Security=SSPI;";
                        }
                        break;
                    }
                // For Jet, DbServer holds a file name appended directly to DataPath, so DataPath
                // must end with a separator. DbNome and the user are not used.
                case 1:
                    {
                        //Jet OLEDB
                        retConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _dataPath + _dbServer + ";Persist Security Info=False;Jet OLEDB:Database Password=<JET_DB_PASSWORD>;";
                        break;
                    }
                case 2:
                    {
                        //Oracle

                        if (_passwordDB.Length <= 0)
                        {
                            // As in the SQL Server branch, a blank password is replaced by the
                            // built-in default and kept.
                            _passwordDB = "<DEFAULT_DB_PASSWORD>";
                        }

                        // Oracle uses DbServer as the data source and ignores DbNome.
                        retConn = "Data Source=" + _dbServer + ";User ID=" + _user + ";Password=" + _passwordDB + ";";      
                        break;
                    }
            }

            return retConn;
        }

    }

}
