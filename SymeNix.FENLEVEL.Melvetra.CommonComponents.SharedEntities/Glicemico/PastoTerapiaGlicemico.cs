/*
 * Pairs a meal id and name with two FarmacoValore lists. The constructor creates only
 * Ipoglicemizzanti, so AltriFarmaci stays null until it is assigned.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Glicemico
{
    public class PastoTerapiaGlicemico
    {
        public short IdPasto { get; set; }
        public string Nome { get; set; }
        public List<FarmacoValore> Ipoglicemizzanti { get; set; }
        public List<FarmacoValore> AltriFarmaci { get; set; }
        public PastoTerapiaGlicemico()
        {
            Ipoglicemizzanti = new List<FarmacoValore>();
        }
    }
}
