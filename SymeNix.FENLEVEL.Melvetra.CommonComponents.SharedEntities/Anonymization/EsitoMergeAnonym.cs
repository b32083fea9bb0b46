/*
 * Pairs an IsOK flag, false from construction, with a Log string that stays null until assigned.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class EsitoMergeAnonym
    {
        public EsitoMergeAnonym()
        {
            IsOK = false;
        }

        public bool IsOK { get; set; }
        public string Log { get; set; }
    }
}
