/*
 * Thin base class that only forwards the input parameter to WinModificaUtente_Base.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinModificaUtenteBase : WinModificaUtente_Base
    {
        public WinModificaUtenteBase(int InputParameter) : base (InputParameter)
        {
        }
    }
}
