using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core
{
    /// <summary>
    /// Process-wide settings of the data layer: the connection chosen in the configuration and its
    /// engine (set by ConnectionStringsManager or by the server managers).
    /// </summary>
    public static class Constants
    {
        public static string CurrentConnectionName { get; set; }

        public static DBEngineType CurrentDBEngineType { get; set; }
    }
}
