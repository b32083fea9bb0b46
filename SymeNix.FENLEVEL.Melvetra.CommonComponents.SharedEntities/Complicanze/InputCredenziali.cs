/*
 * Carries IdLogin and a nullable IdCentro as plain auto-properties.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
   public class InputCredenziali
        {
            public int IdLogin { get; set; }
            public int? IdCentro { get; set; }
        }
}
