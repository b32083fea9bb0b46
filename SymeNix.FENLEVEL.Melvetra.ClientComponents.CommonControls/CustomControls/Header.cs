/*
 * A TextBlock with three extra properties, HeaderType, CharacterCasing and HeaderWeight, that this
 * class only stores. Any visual effect has to come from styles or triggers keyed to Header, whose
 * default style key the static constructor sets.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	public class Header : TextBlock
	{
		public Header()
		{
			// Bold becomes a local value here, which outranks style setters and triggers, so a
			// style cannot change the weight unless markup or code sets it again. The registered
			// default is still default(HeaderWeight).
			HeaderWeight = HeaderWeight.bold;
		}

		public static readonly DependencyProperty HeaderTypeProperty =
			DependencyProperty.Register("HeaderType", typeof(HeaderTypes), typeof(Header), new PropertyMetadata(default(HeaderTypes)));

		public HeaderTypes HeaderType
		{
			get { return (HeaderTypes)GetValue(HeaderTypeProperty); }
			set { SetValue(HeaderTypeProperty, value); }
		}


		/// <summary>
		/// TextBlock has no casing support of its own, so this property only stores the choice.
		/// </summary>
		public static readonly DependencyProperty CharacterCasingProperty =
			DependencyProperty.Register("CharacterCasing", typeof(CharacterCasing), typeof(Header), new PropertyMetadata(default(CharacterCasing)));

		public CharacterCasing CharacterCasing
		{
			get { return (CharacterCasing)GetValue(CharacterCasingProperty); }
			set { SetValue(CharacterCasingProperty, value); }
		}


		public static readonly DependencyProperty HeaderWeightProperty =
			DependencyProperty.Register("HeaderWeight", typeof(HeaderWeight), typeof(Header), new PropertyMetadata(default(HeaderWeight)));

		public HeaderWeight HeaderWeight
		{
			get { return (HeaderWeight)GetValue(HeaderWeightProperty); }
			set { SetValue(HeaderWeightProperty, value); }
		}

		static Header()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Header), new FrameworkPropertyMetadata(typeof(Header)));
		}
	}
}
