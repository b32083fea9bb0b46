/*
 * Wraps a System.Configuration Configuration object to read and write appSettings keys, connection
 * strings and custom sections, by default in a user-level file. openConfiguration must run first
 * to load _config. When confFileName is set, the file in the executable's folder and a file of the
 * same name in LocalApplicationData\SymeNix are mapped together; when it is empty, the default exe
 * configuration is opened. Every other public method first calls chkChangeLevel, which reopens the
 * file if level has changed since the last open. Writes change only the in-memory object until
 * SaveConfiguration. Write methods return 1 on success and -1 on failure, with the error text
 * placed in lastErr.
 */
#region

using System;
using System.Configuration;
using System.IO;
using System.Reflection;

#endregion

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Impostazioni
{
    public class ConfigurationSettings
    {
        #region Properties

        /// <summary>
        /// Holds the formatted message, method name and stack trace of the last exception caught.
        /// Most methods reset it to empty on entry, but the read-key and connection-string readers
        /// leave it as it was.
        /// </summary>
        private string _lastErr;

        public string lastErr
        {
            get { return _lastErr; }
            set { _lastErr = value; }
        }


        //  proprieta'  confFileName...
        public string confFileName
        {
            get { return _confFileName; }
            set { _confFileName = value; }
        }


        public string ConfigFilePath
        {
            // Needs openConfiguration to have run, because it reads _config without a null check.
            // It gives the folder of the file that _config represents for the level it was opened
            // with.
            get { return Path.GetDirectoryName(_config.FilePath); }
        }



        //posizione del file di configurazione (user level)...


        private ConfigurationUserLevel _level = ConfigurationUserLevel.PerUserRoamingAndLocal;
        /// <summary>
        /// The level that the loaded _config was actually opened with. chkChangeLevel compares it
        /// with _level.
        /// </summary>
        private ConfigurationUserLevel _lastLevel = ConfigurationUserLevel.PerUserRoamingAndLocal;

        /// <summary>
        /// Setting this does not reopen anything by itself. The next call that goes through
        /// chkChangeLevel reopens the file with the new level.
        /// </summary>
        public ConfigurationUserLevel level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The result of openConfiguration is not checked. If the reopen fails, the calling method
        /// carries on with the previously loaded _config, and _lastLevel keeps its old value, so
        /// the next call tries again.
        /// </summary>
        private void chkChangeLevel()
        {
            if (_level != _lastLevel)
            {
                openConfiguration();
            }
        }
        #endregion




        // inizio definizione oggetto globale...


        private Configuration _config;

        /// <summary>
        /// A null or empty name makes openConfiguration open the default exe configuration instead
        /// of the mapped files.
        /// </summary>
        private string _confFileName = "OneClick.config";



        public int openConfiguration()
        {
            int num = -1;
            _lastErr = "";
            try
            {
                // Turns null into "", so the single check below covers both null and empty.
                if (_confFileName == null)
                {
                    _confFileName = "";
                }
                if (_confFileName != "")
                {
                    // open configuration file in application directory...
                    var configFile = new ExeConfigurationFileMap();
                    // Example: with the assembly in "C:\App\" and the default name, this maps
                    // "C:\App\OneClick.config", and the user file becomes LocalApplicationData
                    // plus "SymeNix\OneClick.config".
                    configFile.ExeConfigFilename = getAppPath() + _confFileName; 
                    configFile.LocalUserConfigFilename = getLocalPath() + _confFileName;
                    // The roaming and local user files point to the same path, so PerUserRoaming
                    // and PerUserRoamingAndLocal both use the one local file.
                    configFile.RoamingUserConfigFilename = configFile.LocalUserConfigFilename;
                    // The level decides which of the mapped files this Configuration object stands
                    // for, and so where Save writes.
                    _config = ConfigurationManager.OpenMappedExeConfiguration(configFile, _level);
                }
                else
                {
                    //open configuration file from application directory...
                    _config = ConfigurationManager.OpenExeConfiguration(_level);
                }
                // Set only after a successful open, so a failed reopen is tried again by the next
                // chkChangeLevel.
                _lastLevel = _level;
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                // TargetSite names the method that threw. The error number in the text is always
                // -1.
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }



        /// <summary>
        /// Returns the local application data folder plus a "SymeNix" subfolder, always ending in
        /// a backslash, and creates the folder if it is missing.
        /// </summary>
        private String getLocalPath()
        {
            String path;
            path = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            String suffisso;
            // Adds the separator only when it is missing, so the "SymeNix" subfolder is never
            // joined with a doubled backslash.
            if ((path.Substring(path.Length - 1, 1) == "\\"))
            {
                suffisso = "";
            }
            else
            {
                suffisso = "\\";
            }

            path = path + suffisso + "SymeNix\\";
            if (!(Directory.Exists(path)))
            {
                Directory.CreateDirectory(path);
            }
            return path;

        }


        /// <summary>
        /// Returns the folder of the assembly that holds this class, always ending in a backslash.
        /// </summary>
        private String getAppPath()
        {
            String path;
            // GetExecutingAssembly is the assembly containing this class, so this is the folder
            // where that assembly is located.
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if ((path.Substring(path.Length - 1, 1) != "\\"))
            {
                path += "\\";
            }
            return path;
        }


        public int SaveConfiguration()
        {
            int num = -1;
            _lastErr = "";
            try
            {
                // If level has changed since the last open, this reopens the file before saving.
                // Any edits made in memory under the old level are then lost, so level should
                // change only after a save.
                chkChangeLevel();
                _config.Save();
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }




        /// <summary>
        /// Scrive la sezione personalizzata nel file di configurazione
        /// </summary>
        /// <param name="sectionName">nome della sezione</param>
        /// <param name="configData">dati da scrivere</param>
        /// <returns>1 se ok</returns>
        public int WriteCustomSection(string sectionName, ConfigurationSection configData)
        {
            int num = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                //associa al customDevicesSection.SectionInformation.AllowExeDefinition
                //un attributo coerente con l'attributo associato a _config.SectionInformation.AllowExeDefinition
                if (_level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                {
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                }
                else if (_level == ConfigurationUserLevel.PerUserRoaming)
                {
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;

                }


                // Removing first lets Add replace an existing section of the same name; Add alone
                // would reject a duplicate.
                _config.Sections.Remove(sectionName);
                _config.Sections.Add(sectionName, configData);
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }


        /// <summary>
        /// Scrive una sezione personalizzata in un gruppo di configurazione
        /// </summary>
        public int WriteCustomSection(string sectionGroup, string sectionName, ConfigurationSection configData)
        {
            int num = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();

                //associa al customDevicesSection.SectionInformation.AllowExeDefinition
                //un attributo coerente con l'attributo associato a _config.SectionInformation.AllowExeDefinition
                if (_level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                {
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                }
                else if (_level == ConfigurationUserLevel.PerUserRoaming)
                {
                    configData.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;

                }



                // A missing group is created empty and added to the file before the section is put
                // into it.
                var Group = _config.SectionGroups[sectionGroup];
                if (Group == null)
                {
                    Group = new ConfigurationSectionGroup();
                    _config.SectionGroups.Add(sectionGroup, Group);
                }

                var ConfigurationSections = Group.Sections;
                // Same replace step as the single-section overload, but inside the group's own
                // section collection.
                ConfigurationSections.Remove(sectionName);
                ConfigurationSections.Add(sectionName, configData);
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }



        /// <summary>
        /// legge la sezione indicata
        /// </summary>
        /// <param name="sectionName">nome della sezione</param>
        /// <returns>sezione letta</returns>
        public ConfigurationSection GetCustomSection(string sectionName)
        {
            _lastErr = "";
            ConfigurationSection ret = null;
            try
            {
                chkChangeLevel();
                // GetSection gives null when the section is not declared; null is also returned
                // after an error.
                ret = _config.GetSection(sectionName);
            }
            catch (Exception ex)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, "-1", ex.StackTrace);

                ret = null;
            }
            return ret;
        }


        /// <summary>
        /// legge la sezione indicata
        /// </summary>
        /// <param name="sectionName">nome della sezione</param>
        /// <returns>sezione letta</returns>
        public ConfigurationSection GetCustomSection(string sectionGroup, string sectionName)
        {
            _lastErr = "";
            ConfigurationSection ret = null;
            try
            {
                chkChangeLevel();
                var Group = _config.SectionGroups[sectionGroup];
                // A missing group gives null without recording anything in lastErr.
                if (Group != null)
                {
                    ret = Group.Sections[sectionName];
                }
            }
            catch (Exception ex)
            {
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, "-1", ex.StackTrace);

                ret = null;
            }
            return ret;
        }




        /// <summary>
        /// Scrive la chiave nella sezione personalizzata
        /// </summary>
        /// <param name="keyName">nome della chiave</param>
        /// <param name="keyValue">valore della chiave</param>
        public int writeCustomKey(string sectionName, string keyName, string keyValue)
        {
            int num = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();
                // The "as" cast also gives null for an existing section that is not an
                // AppSettingsSection. The Add below then fails on the duplicate name, and the
                // method returns -1.
                var customapp = _config.Sections[sectionName] as AppSettingsSection;


                if (customapp == null)
                {
                    customapp = new AppSettingsSection();

                    if (level == ConfigurationUserLevel.PerUserRoamingAndLocal)
                    {
                        customapp.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                    }
                    else if (level == ConfigurationUserLevel.PerUserRoaming)
                    {
                        customapp.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToRoamingUser;

                    }

                    // This runs after the branch above, so every section created here ends up with
                    // MachineToLocalUser whatever the level is.
                    customapp.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    _config.Sections.Add(sectionName, customapp);
                }
                //leggo la chiave nella sezione...
                KeyValueConfigurationElement keyValueElement = null;
                try
                {
                    // A missing key gives null, and any failure of the lookup is treated the same
                    // way, so in either case the key is added below.
                    keyValueElement = customapp.Settings[keyName];
                }
                catch
                {
                    keyValueElement = null;
                }

                if (keyValueElement != null)
                {
                    //scrivo il nuovo valore della chiave...
                    keyValueElement.Value = keyValue;
                }
                else
                {
                    // A new key is added only in memory. It reaches the file only when
                    // SaveConfiguration is called.
                    customapp.Settings.Add(keyName, keyValue);
                }
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }


        /// <summary>
        /// Legge la chiave dalla sezione personalizzata
        /// </summary>
        /// <param name="keyName">nome della chiave</param>
        /// <param name="defaultkeyValue">valore di default di ritorno nel caso la chiave non esista</param>
        public string readCustomKey(string sectionName, string keyName, string defaultkeyValue)
        {

            // The default value is returned when the section or key is missing, and on any error.
            // Errors are swallowed and not written to lastErr.
            var aux = defaultkeyValue;

            try
            {
                chkChangeLevel();
                var customapp = _config.Sections[sectionName] as AppSettingsSection;
                if (customapp == null)
                {
                    return aux;
                }

                //leggo la chiave nella sezione...
                KeyValueConfigurationElement keyValueElement = null;
                try
                {
                    keyValueElement = customapp.Settings[keyName];
                }
                catch
                {
                    keyValueElement = null;
                }

                if (keyValueElement != null)
                {
                    //leggo il valore della chiave
                    aux = keyValueElement.Value;
                }


            }
            catch (Exception)
            {

            }
            return aux;
        }


        /// <summary>
        /// Scrive la chiave nella sezione appsettings
        /// </summary>
        /// <param name="keyName">nome della chiave</param>
        /// <param name="keyValue">valore della chiave</param>
        public int writeAppSettingsKey(string keyName, string keyValue)
        {
            int num = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();
                // The standard appSettings section of the opened file, so no section has to be
                // created or declared first.
                var customapp = _config.AppSettings;

                //leggo la chiave nella sezione...
                KeyValueConfigurationElement keyValueElement = null;
                try
                {
                    keyValueElement = customapp.Settings[keyName];
                }
                catch
                {
                    keyValueElement = null;
                }

                if (keyValueElement != null)
                {
                    //scrivo il nuovo valore della chiave...
                    keyValueElement.Value = keyValue;
                }
                else
                {
                    customapp.Settings.Add(keyName, keyValue);
                }


                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }

        //leggo la stringa da connectionStrings
        public string readConnString(string keyName, string defaultkeyValue)
        {

            // Same fallback as readCustomKey: the default is returned when the name is missing or
            // any error occurs.
            var aux = defaultkeyValue;

            try
            {
                chkChangeLevel();
                var ConnObjiectsColl = _config.ConnectionStrings.ConnectionStrings;
                ConnectionStringSettings objConn = null;

                try
                {
                    objConn = ConnObjiectsColl[keyName];
                }
                catch
                {
                    objConn = null;
                }
                if (objConn != null)
                {
                    aux = objConn.ConnectionString;
                }

            }
            catch (Exception )
            {
            }
            return aux;

        }
        //scrivo la stringa in connection strings
        public int writeConnString(string keyName, string keyValue)
        {
            int num = -1;
            _lastErr = "";
            try
            {
                chkChangeLevel();
                var ConnObjiectsColl = _config.ConnectionStrings.ConnectionStrings;
                ConnectionStringSettings objConn = null;

                try
                {
                    objConn = ConnObjiectsColl[keyName];
                }
                catch
                {
                    objConn = null;
                }

                if (objConn != null)
                {
                    //scrivo il nuovo valore della chiave...
                    objConn.ConnectionString = keyValue;
                }
                else
                {
                    // The new entry has only a name and a connection string; no provider name is
                    // set.
                    objConn = new ConnectionStringSettings(keyName, keyValue);
                    ConnObjiectsColl.Add(objConn);
                }
                num = 1;
            }
            catch (Exception ex)
            {
                num = -1;
                _lastErr = string.Format("Funzione: {0}\n Message: {1}\n numeroErrore: {2}\n Stack Trace:\n {3}",
                                         ex.TargetSite.Name, ex.Message, num.ToString(), ex.StackTrace);
            }
            return num;
        }


        /// <summary>
        /// Legge la chiave dalla sezione appsettings
        /// </summary>
        /// <param name="keyName">nome della chiave</param>
        /// <param name="defaultkeyValue">valore di default di ritorno nel caso la chiave non esista</param>
        public string readAppSettingsKey(string keyName, string defaultkeyValue)
        {

            // Unlike writeAppSettingsKey, this neither resets nor sets lastErr, so a failed read
            // leaves no trace there.
            var aux = defaultkeyValue;

            try
            {
                chkChangeLevel();
                var customapp = _config.AppSettings;

                //leggo la chiave nella sezione...
                KeyValueConfigurationElement keyValueElement = null;
                try
                {
                    keyValueElement = customapp.Settings[keyName];
                }
                catch
                {
                    keyValueElement = null;
                }

                if (keyValueElement != null)
                {
                    //leggo il valore della chiave
                    aux = keyValueElement.Value;
                }


            }
            catch (Exception)
            {

            }
            return aux;
        }

    }
}
