/*
 * Pairs a short count with a DateTime and has no logic.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    public class MessaggiPaziente
    {
        public short Count { get; set; }
        public DateTime Maxdata { get; set; }
    }
}
