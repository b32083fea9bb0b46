using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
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
