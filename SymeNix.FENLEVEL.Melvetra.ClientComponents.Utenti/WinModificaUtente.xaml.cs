/*
 * Fixes BaseStandardWindow to an int input parameter and a LoginUtenteDB output, so a derived
 * window inherits those types; both constructors only forward to the base.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinModificaUtenteBase : BaseStandardWindow<int, LoginUtenteDB>
    {
        public WinModificaUtenteBase()
        : base()
        {
        }

        public WinModificaUtenteBase(int InputParameter)
            : base(InputParameter)
        {
        }
    }
}
