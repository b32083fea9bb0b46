/*
 * Event arguments that carry one ClassificazioneGenerale to the handlers of a command event; the
 * constructor sets it, and handlers may replace it through the public setter.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;


namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public class ClassificazioneCommandEventArgs : EventArgs
    {
        public ClassificazioneGenerale Classificazione { get; set; }

        /// <summary>
        /// The value is stored exactly as passed, so a null argument reaches handlers as null.
        /// </summary>
        public ClassificazioneCommandEventArgs(ClassificazioneGenerale Classificazione)
        {
            this.Classificazione = Classificazione;
        }
    }
}
