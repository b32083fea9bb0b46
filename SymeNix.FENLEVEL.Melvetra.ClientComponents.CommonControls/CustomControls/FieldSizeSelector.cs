/*
 * Maps a FieldSpace's FieldSize to one of three settable styles; FieldSpace calls it when it is
 * initialized and whenever its size changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
	public class FieldSizeSelector : StyleSelector
	{
		public Style SmallTemplate { get; set; }

		public Style MediumTemplate { get; set; }

		public Style LargeTemplate { get; set; }

		public override Style SelectStyle(object item, DependencyObject container)
		{
			var FieldSpaceCtrl = item as FieldSpace;
			// Any item that is not a FieldSpace, null included, gets the medium style, as does an
			// enum value the switch does not cover.
			if (FieldSpaceCtrl == null)
			{
				return MediumTemplate;
			}
			switch (FieldSpaceCtrl.FieldSize)
			{
				case FieldSize.Large:
					return LargeTemplate;

				case FieldSize.Medium:
					return MediumTemplate;

				case FieldSize.Small:
					return SmallTemplate;

				default:
					return MediumTemplate;
			}
		}
	}
}
