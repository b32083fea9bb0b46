/*
 * Pairs CodUnitaErogante with CodPresidio, the same two codes ParametriPrestazione carries.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
    public class UnitaErogante
    {
        public string CodUnitaErogante { get; set; }
        public string CodPresidio { get; set; }
    }
}
