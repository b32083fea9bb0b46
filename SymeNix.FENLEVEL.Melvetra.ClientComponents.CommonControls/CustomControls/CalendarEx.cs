/*
 * Extends the WPF Calendar to pick single dates, apply default display bounds once it is loaded,
 * and raise DateDoubleClick when a selectable day is double-clicked. Two small EventArgs classes
 * for a selected date and a date range sit beside it. Setup is split in two: the constructor sets
 * the selection mode and subscribes to Loaded, and the Loaded handler applies the bounds and only
 * then subscribes to MouseDoubleClick. Both handlers show any exception through MessageBoxEx
 * instead of letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    public class CalendarEx : Calendar
    {
        #region Events

        public event OnDateDoubleClickEventHandler DateDoubleClick;

        #endregion



        #region Dependency Property

        public static readonly DependencyProperty SetDefaultDisplayStartDDNProperty = DependencyProperty.Register("SetDefaultDisplayStartDDN", typeof(bool), typeof(CalendarEx), new PropertyMetadata(false));

        /// <summary>
        /// This defaults to true, so unless it is turned off, a calendar without its own
        /// DisplayDateEnd cannot be browsed past today's month.
        /// </summary>
        public static readonly DependencyProperty SetDefaultDisplayEndTodayProperty = DependencyProperty.Register("SetDefaultDisplayEndToday", typeof(bool), typeof(CalendarEx), new PropertyMetadata(true));
        #endregion


        #region Properties

        public bool SetDefaultDisplayStartDDN
        {
            get { return (bool)GetValue(SetDefaultDisplayStartDDNProperty); }
            set { SetValue(SetDefaultDisplayStartDDNProperty, value); }
        }

        public bool SetDefaultDisplayEndToday
        {
            get { return (bool)GetValue(SetDefaultDisplayEndTodayProperty); }
            set { SetValue(SetDefaultDisplayEndTodayProperty, value); }
        }
        #endregion



        #region Contructors
        public CalendarEx()
            : base()
        {
            Loaded += CalendarEx_Loaded;
            // These are local values set before XAML attributes are applied, so markup on the
            // control can still override them.
            SelectionMode = CalendarSelectionMode.SingleDate;
            IsTodayHighlighted = false;
        }

        #endregion



        #region Events


        private void CalendarEx_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unsubscribing first makes this handler run once, even though Loaded fires again
                // each time the control re-enters the visual tree. Otherwise MouseDoubleClick
                // would be hooked again and DateDoubleClick raised several times per double click.
                Loaded -= CalendarEx_Loaded;

                if (SetDefaultDisplayStartDDN)
                {
                    // Running at Loaded lets a DisplayDateStart set in XAML or by binding take
                    // precedence. The default is used only when none was set and
                    // Instances.Instance.Paziente is not null.
                    if (!DisplayDateStart.HasValue && Instances.Instance.Paziente != null)
                        DisplayDateStart=Instances.Instance.Paziente.DDN;
                }

                if (SetDefaultDisplayEndToday)
                {
                    if (!DisplayDateEnd.HasValue)
                        DisplayDateEnd = DateTime.Today;
                }



                MouseDoubleClick += CalendarEx_MouseDoubleClick;
            }
            catch (ThrownException tEx)
            {
                MessageBoxEx.ShowError(tEx);
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped, so MessageBoxEx always receives a ThrownException
                // with the original exception as its inner exception.
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        private void CalendarEx_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.OriginalSource is FrameworkElement)
                {
                    // OriginalSource can be an inner element of the day button's template, such as
                    // its text, so the button is looked up starting from that element.
                    CalendarDayButton day = VisualTreeHelperEx.FindAnchestor<CalendarDayButton>(e.OriginalSource as FrameworkElement);
                    // A day button's DataContext holds its date. Double clicks on blacked-out
                    // days, on month or year buttons, or when there is no subscriber raise
                    // nothing.
                    if (day != null && day.DataContext is DateTime && !day.IsBlackedOut && DateDoubleClick != null)
                        DateDoubleClick(this, new DateDoubleClickEventArgs((DateTime)day.DataContext));
                }
            }
            catch (ThrownException tEx)
            {
                MessageBoxEx.ShowError(tEx);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        #endregion
    }

    public class DateSelectedEventArgs : EventArgs
    {
        public DateTime? SelectedDate { get; set; }

        public DateSelectedEventArgs(DateTime? date)
        {
            this.SelectedDate = date;
        }
    }

    public class DateRangeSelectedEventArgs : EventArgs
    {
        public DateRange Range { get; set; }

        public DateRangeSelectedEventArgs(DateTime dateStart, DateTime dateEnd)
        {
            // Builds a new DateRange from the two dates as given; for example, 1 and 31 March
            // become Minimum and Maximum of that range.
            Range = new DateRange();
            Range.Minimum = dateStart;
            Range.Maximum = dateEnd;
        }

        public DateRangeSelectedEventArgs(DateRange range)
        {
            Range = range;
        }
    }
}
