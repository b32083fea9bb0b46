/*
 * Event argument that carries one settable true/false result back to handlers.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public class BooleanEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }
}
