/*
 * Event arguments that carry one DateTime, in Data, to event handlers; the constructor sets it and
 * handlers may reassign it.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;


namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public class DateTimeEventArgs : EventArgs
    {

        public DateTime Data { get; set; }

        public DateTimeEventArgs(DateTime data)
        {
            this.Data = data;
        }
    }
}
