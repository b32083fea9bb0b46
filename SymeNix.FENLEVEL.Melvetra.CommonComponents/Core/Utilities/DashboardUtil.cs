using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities
{
    /// <summary>
    /// Rules of the dashboard tiles.
    /// </summary>
    public static class DashboardUtil
    {
        /// <summary>
        /// State of the glucose-range tile from the share of readings in the normal bands
        /// (percent): 70 or more green, 50 to 69 orange, less red; no value, no status (white).
        /// </summary>
        public static TileStatus GetStatoGlucoseRange(int? normal)
        {
            if (!normal.HasValue)
                return TileStatus.Bianco;
            if (normal.Value >= 70)
                return TileStatus.Verde;
            if (normal.Value >= 50)
                return TileStatus.Arancione;
            return TileStatus.Rosso;
        }
    }
}
