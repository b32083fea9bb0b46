/*
 * Declares one result enumeration; Ok is 0, so it is the default.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public enum StatusEsitoEstCodAnaCambioCentro
    {
        Ok,
        WarningBloccante,
        Error,
    }

}
