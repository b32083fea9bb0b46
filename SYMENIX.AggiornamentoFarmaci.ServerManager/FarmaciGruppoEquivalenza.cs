/*
 * Three string properties with no logic; each is null until assigned.
 */
namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciGruppoEquivalenza
    {
        public string CodGruppoEquivalenza { get; set; }

        public string DescrizioneBreve { get; set; }

        public string Descrizione { get; set; }
    }
}
