/*
 * A WPF templated control that shows a date range as two editable text boxes and a popup holding a
 * start and an end calendar. The Range dependency property holds a DateRange object whose Minimum
 * and Maximum are rendered into Text1 and Text2 using DateFormat. The control also listens to that
 * object's PropertyChanged, so changes made inside the same instance refresh the text as well.
 * OnApplyTemplate finds the named template parts and wires them. The main button toggles the
 * popup, and opening it loads the range into the calendars. The apply button, or leaving a text
 * box, validates the dates, writes them into Range and raises OnDateRangeSelected. Invalid input
 * turns the border red.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    /// <summary>
    /// These attributes declare the named parts a template should supply; OnApplyTemplate looks
    /// each one up by exactly these names.
    /// </summary>
    [TemplatePart(Name = "PART_Border", Type = typeof(Border))]
    [TemplatePart(Name = "PART_TextBox1", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_TextBox2", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_Button", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_CalendarStart", Type = typeof(Calendar))]
    [TemplatePart(Name = "PART_CalendarEnd", Type = typeof(Calendar))]
    [TemplatePart(Name = "PART_ButtonAnnulla", Type = typeof(Button))]
    [TemplatePart(Name = "PART_ButtonApplica", Type = typeof(Button))]
    public class DateRangePicker : Control
    {
        #region Template Parts
        private Border PART_Border;
        private TextBox PART_TextBox1;
        private TextBox PART_TextBox2;
        private Button PART_Button;
        private Popup PART_Popup;
        private Calendar PART_CalendarStart;
        private Calendar PART_CalendarEnd;
        private Button PART_ButtonAnnulla;
        private Button PART_ButtonApplica;
        #endregion

        #region New Events

        /// <summary>
        /// Raised only after the apply button or a text box edit has written a validated range into
        /// Range; the event args are built from that Range.
        /// </summary>
        public event EventHandler<DateRangeSelectedEventArgs> OnDateRangeSelected;

        #endregion

        #region Dependency Property

        public static readonly DependencyProperty DateFormatProperty =
            DependencyProperty.Register("DateFormat", typeof(string), typeof(DateRangePicker), new PropertyMetadata(RefreshTextCallback));
        public string DateFormat
        {
            get { return (string)GetValue(DateFormatProperty); }
            set { SetValue(DateFormatProperty, value); }
        }

        /// <summary>
        /// The callback is RangeCallback, whose DateRange type checks both fail for Visibility
        /// values, so changing this property does not refresh anything.
        /// </summary>
        public static readonly DependencyProperty DateRangeTextVisibilityProperty =
            DependencyProperty.Register("DateRangeTextVisibility", typeof(Visibility), typeof(DateRangePicker), new PropertyMetadata(RangeCallback));
        public Visibility DateRangeTextVisibility
        {
            get { return (Visibility)GetValue(DateRangeTextVisibilityProperty); }
            set { SetValue(DateRangeTextVisibilityProperty, value); }
        }

        public static readonly DependencyProperty RangeProperty =
            DependencyProperty.Register("Range", typeof(DateRange), typeof(DateRangePicker), new PropertyMetadata(RangeCallback));
        public DateRange Range
        {
            get { return (DateRange)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }
        /// <summary>
        /// Reads Range and DateFormat from the control and ignores e, which is why
        /// Range_PropertyChanged can pass an empty args value.
        /// </summary>
        protected static void RefreshTextCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var text = d as DateRangePicker;
            if (text != null)
            {
                text.Text1 = text.Range.Minimum.ToString(text.DateFormat);
                text.Text2 = text.Range.Maximum.ToString(text.DateFormat);
            }
        }
        /// <summary>
        /// Moves the PropertyChanged subscription from the old DateRange to the new one, so only
        /// the current object can refresh the text. If the new value is null, the second check
        /// fails and Text1 and Text2 keep their previous strings.
        /// </summary>
        protected static void RangeCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = d as DateRangePicker;
            if (e.OldValue is DateRange && picker != null)
            {
                ((e.OldValue as DateRange)).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(picker.Range_PropertyChanged);
            }

            if (e.NewValue is DateRange && picker != null)
            {
                ((e.NewValue as DateRange)).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(picker.Range_PropertyChanged);
                RefreshTextCallback(picker, e);
            }
        }
        /// <summary>
        /// Runs whenever the currently subscribed DateRange raises PropertyChanged, re-rendering
        /// both texts from the current Range.
        /// </summary>
        private void Range_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshTextCallback(this, new DependencyPropertyChangedEventArgs());
        }

        public static readonly DependencyProperty SetDefaultDisplayStartDDNProperty =
            DependencyProperty.Register("SetDefaultDisplayStartDDN", typeof(bool), typeof(DateRangePicker),
                                        new PropertyMetadata(false));
        public bool SetDefaultDisplayStartDDN
        {
            get { return (bool)GetValue(SetDefaultDisplayStartDDNProperty); }
            set { SetValue(SetDefaultDisplayStartDDNProperty, value); }
        }

        /// <summary>
        /// Text1 and Text2 hold the formatted start and end dates written by RefreshTextCallback.
        /// </summary>
        public static readonly DependencyProperty Text1Property =
            DependencyProperty.Register("Text1", typeof(string), typeof(DateRangePicker), new PropertyMetadata());
        public string Text1
        {
            get { return (string)GetValue(Text1Property); }
            set { SetValue(Text1Property, value); }
        }

        public static readonly DependencyProperty Text2Property =
            DependencyProperty.Register("Text2", typeof(string), typeof(DateRangePicker), new PropertyMetadata());
        public string Text2
        {
            get { return (string)GetValue(Text2Property); }
            set { SetValue(Text2Property, value); }
        }

        public static readonly DependencyProperty Watermark1Property =
                        DependencyProperty.Register("Watermark1", typeof(string), typeof(DateRangePicker), new PropertyMetadata());
        public string Watermark1
        {
            get { return (string)GetValue(Watermark1Property); }
            set { SetValue(Watermark1Property, value); }
        }

        public static readonly DependencyProperty Watermark2Property =
            DependencyProperty.Register("Watermark2", typeof(string), typeof(DateRangePicker), new PropertyMetadata());
        public string Watermark2
        {
            get { return (string)GetValue(Watermark2Property); }
            set { SetValue(Watermark2Property, value); }
        }

        /// <summary>
        /// Defaults to a hyphen.
        /// </summary>
        public static readonly DependencyProperty SeparatorProperty =
                        DependencyProperty.Register("Separator", typeof(string), typeof(DateRangePicker), new PropertyMetadata("-"));
        public string Separator
        {
            get { return (string)GetValue(SeparatorProperty); }
            set { SetValue(SeparatorProperty, value); }
        }

        #endregion

        /// <summary>
        /// Makes WPF look up the default style keyed by this type, which is where the control gets
        /// its template.
        /// </summary>
        static DateRangePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateRangePicker), new FrameworkPropertyMetadata(typeof(DateRangePicker)));
        }

        public DateRangePicker()
        {
            // The default range runs from seven days before today to today. Setting Range runs
            // RangeCallback while DateFormat is still null, so ToString(null) first renders with
            // the general "G" pattern. The next line then re-renders both texts through
            // RefreshTextCallback.
            Range = new DateRange
            {
                Minimum = DateTime.Today.AddDays(-7),
                Maximum = DateTime.Today
            };
            // "d" is the standard short date pattern of the current culture.
            DateFormat = "d";//short Date
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The text boxes and the border are null-checked, but the buttons, popup and calendars
            // are dereferenced directly. If one of those parts is absent, the exception stops the
            // wiring at that point, and the empty catch leaves any later handlers unattached.
            try
            {
                PART_Button = this.GetTemplateChild("PART_Button") as Button;
                PART_ButtonAnnulla = this.GetTemplateChild("PART_ButtonAnnulla") as Button;
                PART_ButtonApplica = this.GetTemplateChild("PART_ButtonApplica") as Button;
                PART_CalendarEnd = this.GetTemplateChild("PART_CalendarEnd") as Calendar;
                PART_CalendarStart = this.GetTemplateChild("PART_CalendarStart") as Calendar;
                PART_Popup = this.GetTemplateChild("PART_Popup") as Popup;
                PART_Border = this.GetTemplateChild("PART_Border") as Border;
                // The border starts transparent; it is turned red only to mark a rejected range.
                if (PART_Border != null)
                {
                    PART_Border.BorderBrush = Brushes.Transparent;
                }
                PART_TextBox1 = this.GetTemplateChild("PART_TextBox1") as TextBox;
                if (PART_TextBox1 != null)
                {
                    // Removing each handler before adding it keeps exactly one subscription if the
                    // template is applied again with the same text box.
                    PART_TextBox1.GotFocus -= new RoutedEventHandler(PART_TextBox_GotFocus);
                    PART_TextBox1.GotFocus += new RoutedEventHandler(PART_TextBox_GotFocus);
                    PART_TextBox1.LostFocus -= new RoutedEventHandler(PART_TextBox_LostFocus);
                    PART_TextBox1.LostFocus += new RoutedEventHandler(PART_TextBox_LostFocus);
                    PART_TextBox1.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                    PART_TextBox1.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                }
                PART_TextBox2 = this.GetTemplateChild("PART_TextBox2") as TextBox;
                if (PART_TextBox2 != null)
                {
                    PART_TextBox2.GotFocus -= new RoutedEventHandler(PART_TextBox_GotFocus);
                    PART_TextBox2.GotFocus += new RoutedEventHandler(PART_TextBox_GotFocus);
                    PART_TextBox2.LostFocus -= new RoutedEventHandler(PART_TextBox_LostFocus);
                    PART_TextBox2.LostFocus += new RoutedEventHandler(PART_TextBox_LostFocus);
                    PART_TextBox2.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                    PART_TextBox2.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                }
                PART_Button.Click += (ss, ee) => { PART_Popup.IsOpen = !PART_Popup.IsOpen; };
                PART_ButtonAnnulla.Click += (ss, ee) => { PART_Popup.IsOpen = false; };
                // If the start date is after the end date, the border turns red, the popup stays
                // open and Range is left unchanged. Equal start and end dates are accepted.
                PART_ButtonApplica.Click += (ss, ee) =>
                {
                    if (PART_CalendarStart.SelectedDate.Value > PART_CalendarEnd.SelectedDate.Value)
                    {
                        if (PART_Border != null)
                        {
                            PART_Border.BorderBrush = Brushes.Red;
                        }
                        return;
                    }
                    PART_Popup.IsOpen = false;
                    if (PART_Border != null)
                    {
                        PART_Border.BorderBrush = Brushes.Transparent;
                    }
                    // Assigns into the existing DateRange rather than replacing Range, so
                    // RangeCallback does not run. The texts update only if DateRange raises
                    // PropertyChanged for these assignments.
                    Range.Minimum = PART_CalendarStart.SelectedDate.Value;
                    Range.Maximum = PART_CalendarEnd.SelectedDate.Value;
                    if (OnDateRangeSelected != null)
                    {
                        OnDateRangeSelected(this, new DateRangeSelectedEventArgs(Range));
                    }
                };
                // Each opening reloads both calendars from Range, so selections from a session
                // closed with the cancel button are discarded.
                PART_Popup.Opened += (ss, ee) =>
                {
                    PART_CalendarStart.DisplayDate = Range.Minimum;
                    PART_CalendarEnd.DisplayDate = Range.Maximum;
                    PART_CalendarStart.SelectedDate = Range.Minimum;
                    PART_CalendarEnd.SelectedDate = Range.Maximum;
                };

                // A Calendar keeps mouse capture after a date click; releasing it on mouse up lets
                // the next click reach other controls such as the apply button directly.
                PART_CalendarStart.PreviewMouseUp += (ss, ee) =>
                {
                    if (System.Windows.Input.Mouse.Captured is Calendar
                        || System.Windows.Input.Mouse.Captured is System.Windows.Controls.Primitives.CalendarItem)
                        System.Windows.Input.Mouse.Capture(null);
                };
                PART_CalendarEnd.PreviewMouseUp += (ss, ee) =>
                {
                    if (System.Windows.Input.Mouse.Captured is Calendar
                        || System.Windows.Input.Mouse.Captured is System.Windows.Controls.Primitives.CalendarItem)
                        System.Windows.Input.Mouse.Capture(null);
                };
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Selecting all text on focus means typing replaces the whole date. Errors are shown
        /// through MessageBoxEx, and any exception other than ThrownException is wrapped in one
        /// with the same message.
        /// </summary>
        private void PART_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                var tb = sender as TextBox;
                if (tb != null)
                {
                    tb.SelectAll();
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        /// <summary>
        /// Both text boxes share this handler, and it always checks the pair together. If either
        /// box is empty, nothing changes: Range, the texts and the border colour stay as they were.
        /// </summary>
        private void PART_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(PART_TextBox1.Text) && !string.IsNullOrEmpty(PART_TextBox2.Text))
                {
                    DateTime dt1;
                    Boolean isValid1 = DateTime.TryParse(PART_TextBox1.Text, out dt1);

                    DateTime dt2;
                    Boolean isValid2 = DateTime.TryParse(PART_TextBox2.Text, out dt2);

                    // TryParse uses the current culture. Each date must also pass its own
                    // calendar's limits, and the start must not be after the end.
                    if (isValid1 && isValid2 && IsDateValid(dt1, PART_CalendarStart) && IsDateValid(dt2, PART_CalendarEnd) && (dt1 <= dt2))
                    {
                        if (PART_Border != null) PART_Border.BorderBrush = Brushes.Transparent;
                        // Updates the existing DateRange in place, as the apply button does, then
                        // notifies listeners.
                        Range.Minimum = dt1;
                        Range.Maximum = dt2;
                        if (OnDateRangeSelected != null)
                        {
                            OnDateRangeSelected(this, new DateRangeSelectedEventArgs(Range));
                        }
                    }
                    else
                    {
                        // Only a box that failed to parse or failed its calendar check is reset
                        // from Range. For example, a valid start with "abc" as the end resets only
                        // the end text, leaving the typed start visible although Range was not
                        // updated. If both dates are valid but in the wrong order, neither text is
                        // reset and only the border turns red.
                        if (!isValid1 || !IsDateValid(dt1, PART_CalendarStart))
                        {
                            PART_TextBox1.Text = Range.Minimum.ToString(DateFormat);
                        }
                        if (!isValid2 || !IsDateValid(dt2, PART_CalendarEnd))
                        {
                            PART_TextBox2.Text = Range.Maximum.ToString(DateFormat);
                        }
                        if (PART_Border != null) PART_Border.BorderBrush = Brushes.Red;
                    }
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
        /// <summary>
        /// A date is rejected if it falls before DisplayDateStart or after DisplayDateEnd (each
        /// only when set) or inside any blackout range, both ends inclusive. The comparisons use
        /// full DateTime values, including the time of day.
        /// </summary>
        private bool IsDateValid(DateTime date, Calendar calendar)
        {
            if (calendar.DisplayDateStart != null && date < calendar.DisplayDateStart)
            {
                return false;
            }
            if (calendar.DisplayDateEnd != null && date > calendar.DisplayDateEnd)
            {
                return false;
            }
            if (calendar.BlackoutDates != null && calendar.BlackoutDates.Any(x => date >= x.Start && date <= x.End))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The first click on an unfocused text box is marked handled and turned into a Focus call.
        /// The click therefore does not place the caret and undo the SelectAll done in GotFocus.
        /// Later clicks, once the box has keyboard focus, behave normally.
        /// </summary>
        private void PART_TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null && !tb.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                tb.Focus();
            }
        }
    }
}
