/*
 * A TextBlock with one extra property, TextBlockType, that defaults to the enum's zero value and
 * is not used here. The static constructor points default style lookup at TextBlockEx, so a style
 * for this type can react to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	public class TextBlockEx : TextBlock
	{
		public static readonly DependencyProperty TextBlockTypeProperty = DependencyProperty.Register("TextBlockType", typeof(TextBlockTypes), typeof(TextBlockEx), new PropertyMetadata(default(TextBlockTypes)));

		public TextBlockTypes TextBlockType
		{
			get { return (TextBlockTypes)GetValue(TextBlockTypeProperty); }
			set { SetValue(TextBlockTypeProperty, value); }
		}

		static TextBlockEx()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBlockEx), new FrameworkPropertyMetadata(typeof(TextBlockEx)));
		}
	}
}
