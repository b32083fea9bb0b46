/*
 * Carries the parameters and outcome of an NRE block: the NRE string, a presidio code, an
 * enumEsitoBloccoNRE result and a list of integration options.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public class ParametriBloccoNRE
    {
        public ParametriBloccoNRE()
        {
        }

        public String NRE { get; set; }

        public String CodPresidioBloccoNRE { get; set; }

        public enumEsitoBloccoNRE EsitoBloccoNRE { get; set; }

        /// <summary>
        /// Not initialized by the constructor, so it is null until assigned.
        /// </summary>
        public List<OpzioneIntegrazione> OpzioneIntegrazione { get; set; }
    }
}
