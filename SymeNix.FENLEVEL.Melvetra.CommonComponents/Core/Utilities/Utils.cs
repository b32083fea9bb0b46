using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities
{
    /// <summary>Helpers the client uses when it runs without the web service (Local mode).</summary>
    public static class Utils
    {
        /// <summary>
        /// Keeps an error report (the JSON the client builds: exception, user, screenshot) where the
        /// service would have received it: one file per report under
        /// %LOCALAPPDATA%\SYMENIX\ErrorReports, named by the report's GuidId when it has one.
        /// </summary>
        public static void SendError(JObject Trace)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SYMENIX", "ErrorReports");
            Directory.CreateDirectory(folder);
            JToken id = Trace["GuidId"];
            string name = id != null && id.Type != JTokenType.Null ? id.ToString() : DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            File.WriteAllText(Path.Combine(folder, name + ".json"), Trace.ToString(Formatting.Indented));
        }
    }
}
