/*
 * Event data that carries one date, set by the constructor and still writable afterwards.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
	public class DateDoubleClickEventArgs : EventArgs
	{
		public DateTime SelectedDate { get; set; }

		public DateDoubleClickEventArgs( DateTime date )
		{
			SelectedDate = date;
		}
	}
}
