/*
 * Groups many lists and records, from profiles and PrestazioneDM to FarmacoDM, motivations and
 * exemptions, into one object that a caller fills and then reads. It has no logic of its own, and
 * every list starts null rather than empty, so a reader needs to check each one before enumerating
 * it.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ParametriInitRicettaDM
    {
        public int? IdProfiloDefault { get; set; }
        public List<ProfiloDM> ListaProfili { get; set; }
        public List<PrestazioneDM> ListaPrestazioniDM { get; set; }
        public List<EsenzioneDM> ListaEsenzioPaz { get; set; }
        public List<QuesitoDiagnosticoDM> ListaQD { get; set; }
        public List<PrescrittoreDM> ListaPrescrittoriDM { get; set; }
        public DatiAnagExt DatiAnagExt { get; set; }
        public List<DiagnosiCodificata> ListaDiagnosiRicorrenti { get; set; }
        public List<RicettaDemaStrutturaConf> ListaRicettaDemaStrutturaConf { get; set; }
        public List<FarmacoDM> ListaFarmacoDM { get; set; }
        public List<FarmacoMotivazioneDM> ListaFarmacoMotivazione { get; set; }
        public List<EsenzioneFarmaco> ListaEsenzioniFarmacoPaz { get; set; }
        public List<PrestBrancheAffini> ListaPrestBrancheAffini { get; set; }

        public ParametriInitRicettaDM()
        {
            // IdProfiloDefault stays null unless assigned, the same value the default would give.
            IdProfiloDefault = null;
        }
    }
}
