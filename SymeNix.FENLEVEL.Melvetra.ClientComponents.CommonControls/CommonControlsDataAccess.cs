/*
 * Static data-access helpers that either do the work in-process or call a remote service,
 * depending on the inherited Local flag. GetSettings, SendError and Ping each follow this split:
 * when Local is true they use the server classes or utilities directly, and otherwise they go
 * through CallService with a service and method name. RefreshToken always uses the remote path. It
 * then updates the shared REST manager and the logged user's OAuth data.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using Newtonsoft.Json.Linq;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public class CommonControlsDataAccess : LocalDataAccess
    {
        public static DbSettings GetSettings()
        {

            if (Local)
            {
                var result = new ServerComponents.ServerInstances.ManagerServerInstances(ConnectionString).GetSettings(ConnectionString);
                // In local mode a failed result becomes a ThrownException carrying the service
                // name, method name and connection string as context, instead of returning a
                // missing result.
                if (result.Status == Status.Error)
                {
                    throw new CommonComponents.Core.Exceptions.ThrownException(result.StatusMessage, result.ThrownException, new
                    {
                        serviceName = "ManagerServerInstances",
                        methodName = "GetSettings",
                        ConnectionString = ConnectionString
                    });
                }
                return result.Result;
            }
            return CallService<DbSettings>("ModuliComuni", "GetSettings", true);

        }

        /// <summary>
        /// Serializes calls to RestManager.SetToken when several threads refresh the token at once.
        /// </summary>
        private static readonly object _lockObj = new object();
        public static bool SendError(JObject Trace)
        {
            if (Local)
            {
                Utils.SendError(Trace);
                // Local mode reports success as soon as Utils.SendError returns.
                return true;
            }
            return CallService<JObject, bool>("Access" , "SendError", Trace);
        }
        public static bool Ping()
        {
            if (Local)
            {
                // Local mode has no service to reach, so the check succeeds without any call.
                return true;
            }
            try
            {
                return CallService<bool>("ModuliComuni", "Ping");
            }
            catch (Exception ex)
            {
                // Any exception from the service call is turned into false rather than passed on,
                // so callers can use Ping as a plain reachability test.
                return false;
            }
        }
        public static void RefreshToken()
        {
            var refresh_token = Instances.Instance.LoggedUser.OAuth.refresh_token;
            // Without a refresh token nothing is sent, and the current access token stays in
            // place.
            if (refresh_token != null)
            {
                var _refresh_token = JObject.FromObject(new { refresh_token = refresh_token });
                var response = CallService<JObject, CommonComponents.SharedEntities.Utenti.OAuth>("Utenti", "GetRefreshToken", _refresh_token);
                lock (_lockObj)
                {
                    // Only the new access token goes to the REST manager; the next line stores the
                    // whole response, so a later refresh uses the refresh token just returned.
                    Instances.Instance.RestManager.SetToken(response.access_token);
                }
                Instances.Instance.LoggedUser.OAuth = response;
            }
        }

    }
}
