using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Event data carrying the id of the center a command applies to.
    /// </summary>
    public class CentroCommandEventArgs : EventArgs
    {
        public int IdCentro { get; set; }

        /// <summary>
        /// Carries the identifier of the centre a command refers to.
        /// </summary>
        public CentroCommandEventArgs(int idCentro)
        {
            IdCentro = idCentro;
        }
    }
}
