using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Event data carrying the list of complication records (Scheda) a command applies to.
    /// </summary>
    public class ComplicanzaCommandEventArgs : EventArgs
    {
        public List<Scheda> ListaComplicanze { get; set; }

        /// <summary>
        /// Carries the list of complication records a command refers to.
        /// </summary>
        public ComplicanzaCommandEventArgs(List<Scheda> listaComplicanze)
        {
            ListaComplicanze = listaComplicanze;
        }
    }
}
