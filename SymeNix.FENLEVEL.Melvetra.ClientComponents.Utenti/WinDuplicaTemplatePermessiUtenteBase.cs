/*
 * Declares the event handler signature for duplicating a user permission template.
 */
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    public delegate void OnDuplicaTemplatePermessiUtenteClickEventHandler(object sender, DuplicaTemplatePermessiUtenteEventArgs e);
}
