/*
 * Declares two plain enumerations numbered implicitly from zero; Schede and Jpeg are their
 * defaults.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public enum StatoFollowUpItemType
    {
        Schede,
        Esami
    }

    public enum TipoAllegato
    {
        Jpeg,
        Txt,
        Pdf,
        Doc,
        Docx,
        Xls,
        Xlsx
    }
}
