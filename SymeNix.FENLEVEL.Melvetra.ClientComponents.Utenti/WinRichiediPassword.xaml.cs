/*
 * Declares the base for the password-request window. It is a standard window that takes a
 * LoginUtenteDB as input and gives a ParametriOutputRichiediPassword as output, and its only
 * constructor passes the input on to the base.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.LocalEntry;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Microsoft.Win32;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public class WinRichiediPasswordBase : CommonControls.BaseClasses.BaseStandardWindow<LoginUtenteDB, ParametriOutputRichiediPassword>
    {
        public WinRichiediPasswordBase(LoginUtenteDB InputParameter) : base(InputParameter)
        { }
    }
}
