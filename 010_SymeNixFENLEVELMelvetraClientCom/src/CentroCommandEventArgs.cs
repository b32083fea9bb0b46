using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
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
