/*
 * Declares one enumeration with explicit values 0 to 6, so reordering its lines keeps each value.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public enum TipiPercorso
    {
        PiedeOnePercorso = 0,
        PiedeTwoPercorso = 1,
        CutePercorso = 2,
        GlicemiaPercorso = 3,
        TerapiaPercorso = 4,
        NutrizioneOnePercorso = 5,
        NutrizioneTwoPercorso = 6
    }
}
