/*
 * Declares the event handler signature for a selected permission template.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public delegate void OnSelectedTemplatePermessiUtenteEventHandler(object sender, SelectedTemplatePermessiUtenteEventsArgs e);
}
