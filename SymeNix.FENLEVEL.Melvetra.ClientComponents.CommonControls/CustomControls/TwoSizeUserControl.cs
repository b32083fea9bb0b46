/*
 * A UserControl holding a size mode and two DataTemplates, SmallTemplate and HiddenTemplate, which
 * this class never applies itself. Changing ControlSizeMode only calls ApplyTemplate, which in WPF
 * builds the visual tree only if it is not built yet. Choosing between the templates is left to
 * the style found through the default style key set in the static constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	public class TwoSizeUserControl : UserControl
	{
		/// <summary>
		/// No default is given, so ControlSizeMode starts at the enum's zero value and the callback
		/// fires only once it is set to something else.
		/// </summary>
		public static readonly DependencyProperty ControlSizeModeProperty =
			DependencyProperty.Register("ControlSizeMode", typeof(ControlSize), typeof(TwoSizeUserControl), new PropertyMetadata(ControlSizeModeChangedCallback));

		public ControlSize ControlSizeMode
		{
			get { return (ControlSize)GetValue(ControlSizeModeProperty); }
			set { SetValue(ControlSizeModeProperty, value); }
		}

		private static void ControlSizeModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = d as TwoSizeUserControl;
			if (ctrl != null)
			{
				ctrl.ApplyTemplate();
			}
		}

		public static readonly DependencyProperty SmallTemplateProperty =
			DependencyProperty.Register("SmallTemplate", typeof(DataTemplate), typeof(TwoSizeUserControl), new PropertyMetadata(null));

		public DataTemplate SmallTemplate
		{
			get { return (DataTemplate)GetValue(SmallTemplateProperty); }
			set { SetValue(SmallTemplateProperty, value); }
		}

		public static readonly DependencyProperty HiddenTemplateProperty =
			DependencyProperty.Register("HiddenTemplate", typeof(DataTemplate), typeof(TwoSizeUserControl), new PropertyMetadata(null));

		public DataTemplate HiddenTemplate
		{
			get { return (DataTemplate)GetValue(HiddenTemplateProperty); }
			set { SetValue(HiddenTemplateProperty, value); }
		}

		static TwoSizeUserControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TwoSizeUserControl),
				 new FrameworkPropertyMetadata(typeof(TwoSizeUserControl)));
		}
	}
}
