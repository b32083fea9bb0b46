/*
 * Reads the custom ConnectionSection from the application configuration and exposes its connection
 * list, both as the raw collection and as a lazily produced sequence that skips null entries.
 */
using System.Collections.Generic;
using System.Configuration;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess.Configuration
{
    internal class ConfigSettings
    {
        public ConnectionSection ConnectionConfiguration
        {
            get
            {
                // GetSection returns null when the configuration has no section of that name, and
                // ConnectionInfos then throws NullReferenceException.
                return (ConnectionSection)ConfigurationManager.GetSection("ConnectionSection");
            }
        }

        public ConnectionInfoCollection ConnectionInfos
        {
            get
            {
                return ConnectionConfiguration.ConnectionInfos;
            }
        }
        public IEnumerable<ConnectionInfo> ConnectionInfo
        {
            get
            {
                foreach (ConnectionInfo item in ConnectionInfos)
                {
                    if (item != null)
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
