/*
 * Event arguments that carry one TemplateNota to handlers of a command event; the constructor sets
 * it, and the public setter lets handlers replace it.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{

    public class TemplateNotaCommandEventArgs : EventArgs
    {
        public TemplateNota TemplateNota { get; set; }

        /// <summary>
        /// The argument is stored as passed, with no null check.
        /// </summary>
        public TemplateNotaCommandEventArgs(TemplateNota templateNota)
        {
            this.TemplateNota = templateNota;
        }

    }
}
