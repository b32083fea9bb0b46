/*
 * Declares storage, signed-file and outcome enumerations; enumFileFirmato has No as 0 and Si as 1,
 * and EsitoPrestAgg defaults to OK.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DocumentiIntegrBase
{
    public enum enumTipoSupportoDocRPSY
    {
        FileSystem = 1,
        Database = 2
    }

    public enum enumFileFirmato
    {
        No = 0,
        Si = 1
    }

    public enum EsitoPrestAgg
    {
        OK = 0,
        Warning = 1,
        Error = 2,
        Annulla = 3
    }
}
