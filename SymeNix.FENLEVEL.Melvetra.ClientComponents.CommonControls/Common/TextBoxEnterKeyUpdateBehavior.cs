/*
 * When attached to a TextBox, pressing Return moves keyboard focus to the next element in tab
 * order. The event is not marked handled, so the key still reaches other handlers.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
	public class TextBoxEnterKeyUpdateBehavior : Behavior<TextBox>
	{

		protected override void OnAttached()
		{
			// base.OnAttached and the subscription run only when there is an element, and
			// OnDetaching keeps the same guard.
			if (AssociatedObject != null)
			{
				base.OnAttached();
				AssociatedObject.KeyDown += AssociatedObject_KeyDown;
			}
		}

		protected override void OnDetaching()
		{
			if (AssociatedObject != null)
			{
				AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
				base.OnDetaching();
			}
		}

		private void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
		{

			TextBox textBox = sender as TextBox;
			if (textBox == null)
			{
				return;
			}

			if (e.Key != Key.Return)
			{
				return;
			}

			if (e.Key == Key.Return)
			{
				textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}

		}
	}
}
