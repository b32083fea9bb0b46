/*
 * A separator whose Style is picked by an attached FieldSizeSelector from its FieldSize, once in
 * OnInitialized and again on each FieldSize change. Setting a new selector does not reapply a
 * style, and with no selector the default style keyed in the static constructor stays.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	public class FieldSpace : Separator
	{
		/// <summary>
		/// The default is Medium. If markup sets FieldSize before FieldSizeSelector, this callback
		/// finds no selector and returns, so OnInitialized repeats the selection once all
		/// properties are set.
		/// </summary>
		public static readonly DependencyProperty FieldSizeProperty =
			DependencyProperty.Register("FieldSize", typeof(FieldSize), typeof(FieldSpace), new PropertyMetadata(FieldSize.Medium, FieldSizeChangedCallback));

		public FieldSize FieldSize
		{
			get { return (FieldSize)GetValue(FieldSizeProperty); }
			set { SetValue(FieldSizeProperty, value); }
		}

		private static void FieldSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = d as FieldSpace;
			if (ctrl == null || ctrl.FieldSizeSelector == null)
			{
				return;
			}

			ctrl.Style = ctrl.FieldSizeSelector.SelectStyle(ctrl, ctrl);
		}


		public FieldSizeSelector FieldSizeSelector
		{
			get { return (FieldSizeSelector)GetValue(FieldSizeSelectorProperty); }
			set { SetValue(FieldSizeSelectorProperty, value); }
		}

		public static readonly DependencyProperty FieldSizeSelectorProperty =
				DependencyProperty.Register("FieldSizeSelector", typeof(FieldSizeSelector), typeof(FieldSpace));

		static FieldSpace()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(FieldSpace), new FrameworkPropertyMetadata(typeof(FieldSpace)));
		}

		protected override void OnInitialized(System.EventArgs e)
		{
			base.OnInitialized(e);
			if (this.FieldSizeSelector != null)
			{
				this.Style = this.FieldSizeSelector.SelectStyle(this, this);
			}
		}
	}
}
