/*
 * Carries the header values of a prescription to be corrected, with its service and drug lines in
 * their DaCorreggere forms. Every member is a plain auto-property with no default, so every
 * reference, including both lists, is null until assigned.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class RicettaDemaDaCorreggere
    {
        public int? IdRDP { get; set; }
        public int? IdAna { get; set; }
        public int? IdLoginPrescrittore { get; set; }
        public string CodDiagnosi { get; set; }
        public string QuesitoDiagnostico { get; set; }
        public string ClassePriorita { get; set; }
        /// <summary>
        /// Altro is a string here, while PrestazioneDM stores Altro as an int flag.
        /// </summary>
        public string Altro { get; set; }
        public int? IdEsenzione { get; set; }
        public string CodEsenzione { get; set; }
        public string TipoRic { get; set; }
        public int? RicettaInterna { get; set; }
        public int? OscuramentoDati { get; set; }
        public TipoPrescrizione? TipoPrescrizione { get; set; }
        public List<PrestPrescrDMDaCorreggere> ListaPrestPrescrDM { get; set; }
        public List<FarmPrescrDMDaCorreggere> ListaFarmPrescrDM { get; set; }
        public int? IdRDSC { get; set; }
        public int? IdRDDispReg { get; set; }
    }
}
