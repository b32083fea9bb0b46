/*
 * Declares the event handler signature for user list commands.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public delegate void OnUtenteListaEventHandler(object sender, UtenteListaCommandEventArgs e);
}
