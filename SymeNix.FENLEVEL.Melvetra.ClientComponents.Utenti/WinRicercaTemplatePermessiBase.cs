/*
 * Declares the event handler signature for permission template search clicks.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public delegate void OnRicercaTemplatePermessiClickEventHandler(object sender, TemplatePermessiUtenteEventArgs e);
}
