/*
 * Carries IdAna and IdSDC as plain auto-properties with no change notification.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class InputClassificazione
        {
            public int IdAna { get; set; }
            public int IdSDC { get; set; }
        }
}
