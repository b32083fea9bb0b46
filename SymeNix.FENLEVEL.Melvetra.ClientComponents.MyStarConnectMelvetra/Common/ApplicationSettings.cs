using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common
{
    /// <summary>
    /// Represents a configuration settings class for the whole application.
    /// </summary>
    public class ApplicationSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Represents the default application settings instance.
        /// </summary>
        public static ApplicationSettings m_Instance = null;

        /// <summary>
        /// Represents the last logged user's username.
        /// </summary>
        string m_LastLoggedUser = null;

        /// <summary>
        /// Represents the last selected user's idcentro.
        /// </summary>
        int m_LastIdCentro;

        /// <summary>
        /// Represents a slot for the user language setting inside this settings class.
        /// </summary>
        string m_Language = null;

        /// <summary>
        /// Represents a slot for the MyStar web server configuration setting inside this settings class.
        /// </summary>
        string m_Server = null;

        /// <summary>
        /// Represents the default application settings singleton instance.
        /// </summary>
        public static ApplicationSettings Instance
        {
            // This stays null until ReadSettings or SaveSettings has run.
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Gets the application's name.
        /// </summary>
        [JsonIgnore]
        public static string ApplicationName
        {
            get
            {
                return Instances.Instance.ApplicationName;
            }
        }

        /// <summary>
        /// Gets the application's company name.
        /// </summary>
        [JsonIgnore]
        public static string CompanyName
        {
            get
            {
                return Instances.CompanyName;
            }
        }

        /// <summary>
        /// Gets the application's short name.
        /// </summary>
        [JsonIgnore]
        public static string ShortApplicationName
        {
            get
            {
                return Instances.ShortApplicationName;
            }
        }

        /// <summary>
        /// Gets or sets the last logged user's username.
        /// </summary>
        public string LastLoggedUser
        {
            get
            {
                return m_LastLoggedUser;
            }
            set
            {
                m_LastLoggedUser = value;

                // The event is raised on every assignment, even when the value is unchanged.
                OnPropertyChanged("LastLoggedUser");
            }
        }

        /// <summary>
        /// Gets or sets the last logged user's last selected idcentro.
        /// </summary>
        public int LastIdCentro
        {
            get
            {
                return m_LastIdCentro;
            }
            set
            {
                m_LastIdCentro = value;

                OnPropertyChanged("LastIdCentro");
            }
        }

        /// <summary>
        /// Gets or sets the application's language setting.
        /// </summary>
        public string Language
        {
            get
            {
                return m_Language;
            }
            set
            {
                m_Language = value;

                OnPropertyChanged("Language");
            }
        }

        /// <summary>
        /// Gets or sets the application's MyStar web server configuration setting.
        /// </summary>
        public string Server
        {
            get
            {
                return m_Server;
            }
            set
            {
                m_Server = value;

                OnPropertyChanged("Server");
            }
        }

        /// <summary>
        /// Reads the application settings from the settings file path to the default singleton instance of the ApplicationSettings class;
        /// if the file is missing or empty, a new empty ApplicationSettings instance is created and set to the default singleton instance.
        /// </summary>
        public static void ReadSettings()
        {
            try
            {
                if (File.Exists(Path.Combine(ApplicationPaths.ApplicationSettingsPath, "settings.txt")))
                {
                    string lSettingsContent = File.ReadAllText(Path.Combine(ApplicationPaths.ApplicationSettingsPath, "settings.txt"));

                    // A file holding only NUL characters, spaces or line breaks counts as empty,
                    // so a blank or zero-filled file yields default settings instead of failing in
                    // the JSON parser.
                    if (lSettingsContent.Trim('\0', '\x20', '\r', '\n').Length < 1)
                    {
                        m_Instance = new ApplicationSettings();
                    }
                    else
                    {
                        // Newtonsoft.Json fills the properties through their public setters. Their
                        // PropertyChanged events reach no one, because the object is new. If the
                        // file holds the JSON literal null, the instance is null afterwards.
                        m_Instance = (ApplicationSettings)JsonConvert.DeserializeObject(lSettingsContent, typeof(ApplicationSettings));
                    }
                }
                else
                {
                    // A missing file gives an instance with null strings and LastIdCentro 0.
                    m_Instance = new ApplicationSettings();
                }
            }
            catch (ThrownException lThrownException)
            {
                // An already-wrapped error passes through unchanged, so it is not wrapped a second
                // time.
                throw lThrownException;
            }
            catch (Exception lEx)
            {
                // Any other failure, including I/O errors and malformed JSON, reaches callers as a
                // ThrownException, so they only need to handle that one type.
                throw new ThrownException("Errore durante la lettura delle impostazioni utente", lEx);
            }
        }

        /// <summary>
        /// Saves the configured settings to the settings file path.
        /// </summary>
        public static void SaveSettings()
        {
            try
            {
                // Saving before any read, or after a read that produced null, writes default
                // settings instead of the text null.
                if (null == m_Instance)
                {
                    m_Instance = new ApplicationSettings();
                }

                // Only the four instance properties are written. Static members and the
                // PropertyChanged event are not.
                string lSettingsContent = JsonConvert.SerializeObject(m_Instance);

                // The whole file is replaced. If the settings directory does not exist, the error
                // reaches callers wrapped in a ThrownException.
                File.WriteAllText(Path.Combine(ApplicationPaths.ApplicationSettingsPath, "settings.txt"), lSettingsContent);
            }
            catch (ThrownException lThrownException)
            {
                throw lThrownException;
            }
            catch (Exception lEx)
            {
                throw new ThrownException("Errore durante il salvataggio delle impostazioni utente", lEx);
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Represents the event that is raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event if needed, specifying the name of the property to update on the user interface.
        /// </summary>
        /// <param name="info">The name of the property, or empty to notify that all of the properties on the object have changed.</param>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion INotifyPropertyChanged Members
    }
}
