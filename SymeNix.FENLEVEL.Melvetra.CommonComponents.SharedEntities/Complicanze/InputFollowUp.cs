/*
 * Carries an optional IdAna together with a FollowUp instance, both settable.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class InputFollowUp
        {
            public int? IdAna { get; set; }
            public FollowUp FollowUp { get; set; }
        }
}
