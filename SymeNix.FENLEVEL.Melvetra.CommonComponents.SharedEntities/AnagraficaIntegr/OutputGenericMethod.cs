/*
 * Generic reply with Esito and Messaggio as strings and any payload serialized into
 * DatiSerializzati.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class OutputGenericMethod
    {
        public string Esito { get; set; }
        public string Messaggio { get; set; }
        public string DatiSerializzati { get; set; }
    }
}
