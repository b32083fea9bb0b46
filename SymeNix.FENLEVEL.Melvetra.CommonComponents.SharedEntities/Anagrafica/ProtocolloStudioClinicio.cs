/*
 * Plain auto-property record of IdProt, Descrizione and Visibile; unlike the other models here,
 * its setters never call OnPropertyChanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class ProtocolloStudioClinicio : BaseModel
    {
        public int IdProt { get; set; }
        public string Descrizione { get; set; }
        public bool Visibile { get; set; }
    }
}
