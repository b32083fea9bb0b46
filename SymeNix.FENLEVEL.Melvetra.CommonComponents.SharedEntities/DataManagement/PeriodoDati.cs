/*
 * An empty BaseModel subclass that adds no members or behavior of its own.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class PeriodoDati : BaseModel
    {
        public PeriodoDati()
        {

        }
    }
}
