using System.Configuration;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses
{
    /// <summary>
    /// Base of every client data-access class. With Local set, the derived classes create the
    /// server managers in-process with ConnectionString and TipoDb; otherwise they go through
    /// CallService to the web service.
    /// </summary>
    public class LocalDataAccess
    {
        /// <summary>True when the program talks to the database directly instead of the web service.</summary>
        public static bool Local { get; set; }

        /// <summary>Connection string used by the in-process managers.</summary>
        public static string ConnectionString { get; set; }

        /// <summary>Database engine from the "Tipodb" setting: 0 SQL Server, 2 Oracle; missing reads as 0.</summary>
        public static int TipoDb
        {
            get
            {
                int tipoDb;
                int.TryParse(ConfigurationManager.AppSettings["Tipodb"], out tipoDb);
                return tipoDb;
            }
        }

        /// <summary>
        /// Calls Controller/Method on the web service with no body. NoAuth uses the client made
        /// for calls before sign-in (RestManagerNoAuth).
        /// </summary>
        protected static TOut CallService<TOut>(string Controller, string Method, bool NoAuth = false, string WebRequestMethod = "POST")
        {
            return GetRestManager(NoAuth).ExecuteRequest<TOut>(Controller, Method, WebRequestMethod);
        }

        /// <summary>
        /// Calls Controller/Method on the web service with Input sent as the JSON body.
        /// </summary>
        protected static TOut CallService<TIn, TOut>(string Controller, string Method, TIn Input, bool NoAuth = false, string WebRequestMethod = "POST")
        {
            return GetRestManager(NoAuth).ExecuteRequest<TIn, TOut>(Controller, Method, Input, WebRequestMethod);
        }

        private static RestManager GetRestManager(bool NoAuth)
        {
            return NoAuth ? Instances.Instance.RestManagerNoAuth : Instances.Instance.RestManager;
        }
    }
}
