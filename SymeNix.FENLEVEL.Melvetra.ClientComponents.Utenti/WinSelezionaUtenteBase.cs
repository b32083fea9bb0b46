/*
 * Declares the event handler signature raised when a user is selected.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public delegate void OnSelectedUtenteEventHandler(object sender, SelectedUtenteEventsArgs e);
}
