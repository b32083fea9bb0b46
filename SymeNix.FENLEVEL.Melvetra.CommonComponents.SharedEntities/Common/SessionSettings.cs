/*
 * Pairs an optional InputRicercaPazienteIdCentro with a separate Boolean flag; nothing here keeps
 * the two in step.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class SessionSettings
    {
        public Boolean InputRicercaPazienteIdCentroChanged { get; set; }
        public Int32? InputRicercaPazienteIdCentro { get; set; }
    }
}
