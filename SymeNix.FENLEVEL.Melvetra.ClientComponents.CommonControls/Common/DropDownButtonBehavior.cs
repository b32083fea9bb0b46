using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
	public class DropDownButtonBehavior : Behavior<Button>
	{
		private bool isContextMenuOpen;

		protected override void OnAttached()
		{
			base.OnAttached();
			// The handler is registered with handledEventsToo set to true, so the menu opens even
			// if another handler has already marked the click handled.
			AssociatedObject.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(AssociatedObject_Click), true);
		}

		private void AssociatedObject_Click(object sender, RoutedEventArgs e)
		{
			var button = sender as Button;
			// The flag stops a second click from reopening the menu or adding another Closed
			// handler while the menu is open.
			if (button != null && button.ContextMenu != null && !isContextMenuOpen)
			{
				// The Closed handler is added for each opening and removed in ContextMenu_Closed,
				// so handlers do not pile up.
				button.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed), true);
				button.ContextMenu.PlacementTarget = button;
				button.ContextMenu.Placement = PlacementMode.Bottom;
				// The DataContext is copied after IsOpen, so bindings inside the menu resolve
				// against the button's data.
				button.ContextMenu.IsOpen = true;
#region Modifica 20120704
				//Workaround per risolvere un bug di WPF dovuto al doppio pattern di binding impiegato.
				//Workaround è di effettuare il Data Binding diretto sulla propietà DataContext del ContextMenu associato al bottone
				//prendendolo dal DataContext del pulsante.
				button.ContextMenu.DataContext = ((FrameworkElement)sender).DataContext;
#endregion

				isContextMenuOpen = true;
			}
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.RemoveHandler(ButtonBase.ClickEvent, new RoutedEventHandler(AssociatedObject_Click));
		}

		/// <summary>
		/// Resets the flag so the next click can open the menu again, then detaches this handler
		/// from the menu.
		/// </summary>
		private void ContextMenu_Closed(object sender, RoutedEventArgs e)
		{
			isContextMenuOpen = false;

			var contextMenu = sender as ContextMenu;
			if (contextMenu != null)
			{
				contextMenu.RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed));
			}
		}
	}
}
