/*
 * One entry of an AttributoAnag list: string Id and Descrizione.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AttributoItemAnag
    {
        public string Id { get; set; }
        public string Descrizione { get; set; }
    }
}
