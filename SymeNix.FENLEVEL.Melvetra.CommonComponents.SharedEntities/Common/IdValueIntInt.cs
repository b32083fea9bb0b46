 
/*
 * Pairs an integer Id with an integer Value; both default to 0.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
  public class IdValueIntInt
  {
    public int Id { get; set; }
    public int Value { get; set; }
  }
}
