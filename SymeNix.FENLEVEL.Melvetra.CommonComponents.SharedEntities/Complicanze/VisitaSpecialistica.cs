/*
 * Plain pair of an int IdPrest and an enVisiteSpecialistiche value, using auto-properties with no
 * change notification.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class VisitaSpecialistica
    {
        public int IdPrest { get; set; }
        public enVisiteSpecialistiche TipoVisitaSpecialistica { get; set; }
    }
}
