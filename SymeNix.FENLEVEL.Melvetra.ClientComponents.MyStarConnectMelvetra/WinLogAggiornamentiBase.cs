/*
 * Closes BaseStandardWindow over Centro input and bool result, passing either null or the given
 * Centro to the base.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class WinLogAggiornamentiBase : BaseStandardWindow<Centro, bool>
    {
        public WinLogAggiornamentiBase() : base(null)
        {
        }

        public WinLogAggiornamentiBase(Centro InputParameter) : base(InputParameter)
        {
        }
    }
}
