/*
 * Pairs an integer Id with a string Value, which defaults to null.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
  public class IdValueIntString
  {
    public int Id { get; set; }
    public string Value { get; set; }
  }
}
