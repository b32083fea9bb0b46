/*
 * Extends the WPF DatePicker with its own SelectedDate and Text dependency properties, so the date
 * the control reports is kept apart from the base picker's SelectedDate, which only carries the
 * pick made in the popup calendar. A date reaches the control's own SelectedDate in one of two
 * ways: from the calendar, where OnCalendarOpened clears the base value and OnCalendarClosed
 * passes a fresh pick on, or from text typed into the template's text box and parsed when it loses
 * focus. Both paths meet in SelectDate, which stores the date, raises DateSelected and can black
 * the date out. The Loaded handler looks up the PART_ template elements and wires their events,
 * and Unloaded re-arms Loaded for the next time the control is shown. Event handlers show any
 * exception in an error message box, while the public blackout and clearing methods rethrow it as
 * a ThrownException.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    public class DatePickerEx : DatePicker, IDisposable
    {
        #region private fields

        /// <summary>
        /// Template parts found by name in the Loaded handler. Each one stays null when the applied
        /// template has no element of that name and type, because the lookup uses an "as" cast.
        /// </summary>
        private ToolBarButton PART_ButtonEmptyDate;
        private TextBox PART_TextBox;
        private Border PART_Border;

        #endregion private fields

        #region public bool ShowIconOnly { set; get; }

        public bool ShowIconOnly { set; get; }

        #endregion public bool ShowIconOnly { set; get; }

        #region public bool AddSelectedToBlockoutDates { set; get; }

        /// <summary>
        /// When set, every date chosen through SelectDate is added to BlackoutDates as a single-day
        /// range, so it cannot be picked again. Only EmptyDate removes it, and only for the date
        /// that is current at that moment; dates selected earlier stay blacked out.
        /// </summary>
        public bool AddSelectedToBlockoutDates { set; get; }

        #endregion public bool AddSelectedToBlockoutDates { set; get; }

        #region public bool ReturnNullIfNotSelected { set; get; }

        /// <summary>
        /// When set, closing the calendar without picking a day clears the control's own
        /// SelectedDate instead of keeping the previous one.
        /// </summary>
        public bool ReturnNullIfNotSelected { set; get; }

        #endregion public bool ReturnNullIfNotSelected { set; get; }

        #region public event EventHandler<DateSelectedEventArgs> DateSelected

        /// <summary>
        /// Raised by SelectDate with the new date and by EmptyDate with null. It is not raised when
        /// SelectedDate is assigned directly, including the SetNullIfDateNotValid path in the
        /// LostFocus handler.
        /// </summary>
        public event EventHandler<DateSelectedEventArgs> DateSelected;

        #endregion public event EventHandler<DateSelectedEventArgs> DateSelected

        #region public bool ShowEmptyIcon

        public static readonly DependencyProperty ShowEmptyIconProperty
                            = DependencyProperty.Register("ShowEmptyIcon",
                                                           typeof(bool),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(false));

        public bool ShowEmptyIcon
        {
            set
            {
                SetValue(ShowEmptyIconProperty, value);
            }
            get
            {
                return (bool)GetValue(ShowEmptyIconProperty);
            }
        }

        #endregion public bool ShowEmptyIcon

        #region public System.Windows.Visibility VisibilityIfShowEmptyIconFalse

        public static readonly DependencyProperty VisibilityIfShowEmptyIconFalseProperty
                                    = DependencyProperty.Register("VisibilityIfShowEmptyIconFalse",
                                                                       typeof(Visibility),
                                                                       typeof(DatePickerEx),
                                                                       new PropertyMetadata(Visibility.Collapsed));

        public Visibility VisibilityIfShowEmptyIconFalse
        {
            set
            {
                SetValue(VisibilityIfShowEmptyIconFalseProperty, value);
            }
            get
            {
                return (Visibility)GetValue(VisibilityIfShowEmptyIconFalseProperty);
            }
        }

        #endregion public System.Windows.Visibility VisibilityIfShowEmptyIconFalse

        #region public string DateFormat

        /// <summary>
        /// Shares the selectedDateChanged callback with SelectedDate, so changing the format
        /// reformats Text at once. The empty default makes DateTime.ToString fall back to the
        /// general "G" format.
        /// </summary>
        public static readonly DependencyProperty DateFormatProperty
                            = DependencyProperty.Register("DateFormat",
                                                           typeof(string),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(string.Empty,
                                                                                new PropertyChangedCallback(selectedDateChanged)));

        public string DateFormat
        {
            set
            {
                SetValue(DateFormatProperty, value);
            }
            get
            {
                return (string)GetValue(DateFormatProperty);
            }
        }

        #endregion public string DateFormat

        #region public DateTime? SelectedDate

        /// <summary>
        /// Registered on DatePickerEx, separate from DatePicker's own SelectedDate. The accessor
        /// below hides the inherited one, which stays reachable as base.SelectedDate and only holds
        /// a day picked in the calendar popup.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty
                            = DependencyProperty.Register("SelectedDate",
                                                           typeof(DateTime?),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(null,
                                                                                new PropertyChangedCallback(selectedDateChanged)));

        public DateTime? SelectedDate
        {
            set
            {
                SetValue(SelectedDateProperty, value);
            }
            get
            {
                return (DateTime?)GetValue(SelectedDateProperty);
            }
        }

        /// <summary>
        /// Runs on changes to both SelectedDate and DateFormat. It rebuilds Text from the current
        /// pair, so Text always mirrors the selection: a null date gives an empty string.
        /// </summary>
        private static void selectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = d as DatePickerEx;

            if (sender != null)
            {
                sender.Text = sender.SelectedDate.HasValue
                                ? sender.SelectedDate.Value.ToString(sender.DateFormat)
                                : string.Empty;
            }
        }

        #endregion public System.DateTime? SelectedDate

        #region public string Text

        /// <summary>
        /// Also hides the inherited DatePicker.Text. In this class it is written only by the
        /// selectedDateChanged callback.
        /// </summary>
        public static readonly DependencyProperty TextProperty
                            = DependencyProperty.Register("Text",
                                                           typeof(string),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(null));

        public string Text
        {
            set
            {
                SetValue(TextProperty, value);
            }
            get
            {
                return (string)GetValue(TextProperty);
            }
        }

        #endregion public string Text

        #region public string Watermark

        public static readonly DependencyProperty WatermarkProperty
                            = DependencyProperty.Register("Watermark",
                                                           typeof(string),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(null));

        public string Watermark
        {
            set
            {
                SetValue(WatermarkProperty, value);
            }
            get
            {
                return (string)GetValue(WatermarkProperty);
            }
        }

        #endregion public string Watermark

        #region public bool IsEditing

        public static readonly DependencyProperty IsEditingProperty
                    = DependencyProperty.Register("IsEditing",
                                                   typeof(bool),
                                                   typeof(DatePickerEx),
                                                   new PropertyMetadata(true));

        public bool IsEditing
        {
            set
            {
                SetValue(IsEditingProperty, value);
            }
            get
            {
                return (bool)GetValue(IsEditingProperty);
            }
        }

        #endregion public bool IsEditing

        #region public bool SetDefaultDisplayStartDDN

        /// <summary>
        /// Read only in the Loaded handler, so changing it after the control has loaded takes
        /// effect at the next Loaded.
        /// </summary>
        public static readonly DependencyProperty SetDefaultDisplayStartDDNProperty
                            = DependencyProperty.Register("SetDefaultDisplayStartDDN",
                                                           typeof(bool),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(false));

        public bool SetDefaultDisplayStartDDN
        {
            set
            {
                SetValue(SetDefaultDisplayStartDDNProperty, value);
            }
            get
            {
                return (bool)GetValue(SetDefaultDisplayStartDDNProperty);
            }
        }

        #endregion public bool SetDefaultDisplayStartDDN

        #region public bool SetNullIfDateNotValid

        /// <summary>
        /// Chooses what an invalid typed date does on lost focus: clear the selection when set, or
        /// write the previous selection back into the text box when not.
        /// </summary>
        public static readonly DependencyProperty SetNullIfDateNotValidProperty
                            = DependencyProperty.Register("SetNullIfDateNotValid",
                                                           typeof(bool),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(false));

        public bool SetNullIfDateNotValid
        {
            set
            {
                SetValue(SetNullIfDateNotValidProperty, value);
            }
            get
            {
                return (bool)GetValue(SetNullIfDateNotValidProperty);
            }
        }

        #endregion public bool SetNullIfDateNotValid

        #region public bool ForceDateNotNull

        /// <summary>
        /// When set, an empty text box is not treated as a request to clear the date. The empty
        /// string goes through the parse, fails, and is handled like any invalid entry.
        /// </summary>
        public static readonly DependencyProperty ForceDateNotNullProperty
                            = DependencyProperty.Register("ForceDateNotNull",
                                                           typeof(bool),
                                                           typeof(DatePickerEx),
                                                           new PropertyMetadata(false));

        public bool ForceDateNotNull
        {
            set
            {
                SetValue(ForceDateNotNullProperty, value);
            }
            get
            {
                return (bool)GetValue(ForceDateNotNullProperty);
            }
        }

        #endregion public bool ForceDateNotNull

        #region public DatePickerEx()

        public DatePickerEx()
        {
            // Template parts are read in Loaded rather than here, because the template is not yet
            // applied when the constructor runs.
            Loaded += new RoutedEventHandler(DatePickerEx_Loaded);
        }

        #endregion public DatePickerEx()

        #region static DatePickerEx()

        static DatePickerEx()
        {
            // Makes WPF look up the default style keyed by DatePickerEx, whose template supplies
            // the PART_ elements that the Loaded handler expects.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DatePickerEx), new FrameworkPropertyMetadata(typeof(DatePickerEx)));
        }

        #endregion static DatePickerEx()

        #region event functions

        private void DatePickerEx_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler removes itself until the next Unloaded, so the template parts and the
                // start date below are read once per load.
                Loaded -= new RoutedEventHandler(DatePickerEx_Loaded);
                // Removing before adding keeps a single Unloaded subscription however many times
                // Loaded fires.
                Unloaded -= new RoutedEventHandler(DatePickerEx_Unloaded);
                Unloaded += new RoutedEventHandler(DatePickerEx_Unloaded);

                //Bottone per cancellare la data
                PART_ButtonEmptyDate = GetTemplateChild("PART_ButtonEmptyDate") as ToolBarButton;
                if (PART_ButtonEmptyDate != null)
                {
                    // The same remove-then-add pairing keeps a single Click handler when the
                    // control is loaded again after an Unloaded.
                    PART_ButtonEmptyDate.Click -= new RoutedEventHandler(BtnEmptyDate_Click);
                    PART_ButtonEmptyDate.Click += new RoutedEventHandler(BtnEmptyDate_Click);
                }

                PART_TextBox = GetTemplateChild("PART_TextBox") as TextBox;
                if (PART_TextBox != null)
                {
                    // The text box handlers are not detached in Unloaded, so this pairing is what
                    // stops them from stacking up over repeated loads.
                    PART_TextBox.GotFocus -= new RoutedEventHandler(PART_TextBox_GotFocus);
                    PART_TextBox.GotFocus += new RoutedEventHandler(PART_TextBox_GotFocus);

                    PART_TextBox.LostFocus -= new RoutedEventHandler(PART_TextBox_LostFocus);
                    PART_TextBox.LostFocus += new RoutedEventHandler(PART_TextBox_LostFocus);

                    PART_TextBox.PreviewMouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                    PART_TextBox.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                }

                PART_Border = GetTemplateChild("PART_Border") as Border;
                if (PART_Border != null)
                {
                    // Starts without the red invalid-date border.
                    PART_Border.BorderBrush = Brushes.Transparent;
                }

                // Applied at load only when no DisplayDateStart was set. With no current Paziente,
                // the start stays open.
                if (SetDefaultDisplayStartDDN)
                {
                    if (!DisplayDateStart.HasValue)
                    {
                        if (Instances.Instance.Paziente != null)
                        {
                            DisplayDateStart = Instances.Instance.Paziente.DDN;
                        }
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
        /// Selecting the whole text on focus lets a new typed date replace the old one in a single
        /// pass.
        /// </summary>
        private void PART_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox pTextbox = sender as TextBox;
                if (pTextbox != null)
                {
                    pTextbox.SelectAll();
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
        /// Se la data è inclusa dei vincoli delle date in comune (DisplayDateStart, DisplayDateEnd, BlackoutDates)
        /// </summary>
        /// <param name="pDate"></param>
        /// <returns></returns>
        private bool IsDateValid(DateTime pDate)
        {
            // Bounds are inclusive: a date equal to DisplayDateStart or DisplayDateEnd passes. The
            // comparison uses the full DateTime, so a start value with a time part rejects
            // midnight of that same day.
            if ((DisplayDateStart.HasValue) && (pDate < DisplayDateStart.Value)) return false;
            if ((DisplayDateEnd.HasValue) && (pDate > DisplayDateEnd.Value)) return false;
            // A date inside any blackout range, endpoints included, is refused. The single-day
            // ranges added by this class therefore block exactly that day.
            if ((BlackoutDates != null) && (BlackoutDates.Any(x => pDate >= x.Start && pDate <= x.End))) return false;

            return true;
        }

        /// <summary>
        /// Data riconosciuta e valida
        /// </summary>
        /// <param name="pDate"></param>
        private void SelectDate(DateTime pDate)
        {
            // A successful selection clears any red border left by an earlier invalid entry.
            if (PART_Border != null)
            {
                PART_Border.BorderBrush = Brushes.Transparent;
            }

            this.SelectedDate = pDate;//quando viene impostata la data, l'evento OnCalendarClosed updata la textbox correttamente
            // Clearing the base value leaves the base picker empty, so the next OnCalendarClosed
            // sees a base date only if a day was actually picked after that.
            base.SelectedDate = null;
            if (DateSelected != null)
            {
                DateSelected(this, new DateSelectedEventArgs(SelectedDate));
            }

            // The blackout is added after DateSelected is raised, so handlers still see the date
            // as selectable at that point.
            if (AddSelectedToBlockoutDates)
            {
                if (SelectedDate != null)
                {
                    BlackoutDates.Add(new CalendarDateRange(SelectedDate.Value, SelectedDate.Value));
                }
            }
        }

        /// <summary>
        /// Commits or rejects the typed text. For example, with AddSelectedToBlockoutDates off and
        /// no bounds, typed text that parses goes to SelectDate, while text that does not parse
        /// turns the border red and then either clears the selection or restores it.
        /// </summary>
        private void PART_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(PART_TextBox.Text) || ForceDateNotNull)
                {
                    DateTime pDateTime;
                    // TryParse uses the current culture, so the accepted forms include the
                    // ToShortDateString text that this class writes back into the box.
                    bool pParseOk = DateTime.TryParse(PART_TextBox.Text, out pDateTime);
                    // This test comes before IsDateValid because the current date sits in
                    // BlackoutDates and would otherwise be rejected. With no selection, the
                    // nullable comparison is false.
                    if (pParseOk && AddSelectedToBlockoutDates && pDateTime == SelectedDate)
                    {
                        // The shown date is the current selection, already blacked out, so it is kept.
                        PART_Border.BorderBrush = Brushes.Transparent;
                    }
                    else if (pParseOk && IsDateValid(pDateTime))
                    {
                        SelectDate(pDateTime);
                    }
                    else
                    {
                        // The red border marks rejected input. It stays until a later selection, a
                        // calendar close or EmptyDate resets it.
                        PART_Border.BorderBrush = Brushes.Red;
                        if (SetNullIfDateNotValid)
                        {
                            // Clearing here goes through the property setter only. Unlike
                            // EmptyDate, it neither removes a blackout nor raises DateSelected.
                            SelectedDate = null;
                        }
                        else
                        {
                            //ripristino il testo precedente
                            PART_TextBox.Text = SelectedDate != null ? SelectedDate.Value.ToShortDateString() : string.Empty;
                        }
                    }
                }
                else
                {
                    EmptyDate();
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

        #region PART_TextBox_PreviewMouseLeftButtonDown

        /// <summary>
        /// Without this, the first click into an unfocused box would place the caret and undo the
        /// SelectAll done in GotFocus. Marking the press handled and focusing keeps the whole text
        /// selected.
        /// </summary>
        private void PART_TextBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TextBox pTextBox = sender as TextBox;
            if (pTextBox != null)
            {
                if (!pTextBox.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    pTextBox.Focus();
                }
            }
        }

        #endregion

        private void DatePickerEx_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the button's Click is detached here; the text box handlers rely on the
                // remove-then-add pairing in Loaded.
                if (PART_ButtonEmptyDate != null)
                {
                    PART_ButtonEmptyDate.Click -= new RoutedEventHandler(BtnEmptyDate_Click);
                }
                // Re-arms the Loaded handler that removed itself, so template parts are read again
                // when the control is shown once more.
                Loaded -= new RoutedEventHandler(DatePickerEx_Loaded);
                Loaded += new RoutedEventHandler(DatePickerEx_Loaded);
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
        /// Clears the date through the same path as empty text on lost focus.
        /// </summary>
        private void BtnEmptyDate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EmptyDate();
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
        /// Chiusura del calendario
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCalendarClosed(RoutedEventArgs e)
        {
            try
            {
                base.OnCalendarClosed(e);
                if (PART_Border != null)
                {
                    PART_Border.BorderBrush = Brushes.Transparent;
                }

                // OnCalendarOpened cleared the base value, so a non-null value here means the user
                // picked a day in this opening. A dismissal without a pick takes the
                // ReturnNullIfNotSelected branch instead.
                if (base.SelectedDate != null)
                {
                    this.SelectDate(base.SelectedDate.Value);

                    // After a calendar pick the text box gets the short date form, which the
                    // LostFocus parse accepts back unchanged.
                    PART_TextBox.Text = SelectedDate != null ? SelectedDate.Value.ToShortDateString() : string.Empty;
                }
                else if (ReturnNullIfNotSelected)
                {
                    this.SelectedDate = null;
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
        /// Prepares the popup so that closing it can tell a fresh pick from a dismissal.
        /// </summary>
        protected override void OnCalendarOpened(RoutedEventArgs e)
        {
            try
            {
                base.OnCalendarOpened(e);

                // Clears the base picker's value so that no previous pick survives into this
                // opening.
                base.SelectedDate = null;
                // Opens the calendar on the month of the current selection, or of today when
                // nothing is selected.
                this.DisplayDate = SelectedDate != null ? SelectedDate.GetValueOrDefault() : DateTime.Today;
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
        /// Has no body: disposing releases nothing and leaves event subscriptions as they are.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion event functions

        #region public methods

        #region public void RemoveBlockoutDate(DateTime date)

        /// <summary>
        /// Rimuove la data dalle BlackoutDates
        /// </summary>
        /// <param name="date"></param>
        public void RemoveBlockoutDate(DateTime date)
        {
            try
            {
                // Matches only a single-day range whose start and end both equal the date, time
                // part included. Wider ranges that contain the date are left alone.
                var pBlackoutDateToRemove = BlackoutDates.FirstOrDefault(x => x.Start == date && x.End == date);
                // When nothing matches, FirstOrDefault gives null and Remove returns false,
                // leaving the collection unchanged.
                BlackoutDates.Remove(pBlackoutDateToRemove);
            }
            catch (ThrownException) { throw; }
            catch (Exception ex)
            {
                // A ThrownException passes through unchanged; any other exception is wrapped with
                // a message and the date that failed.
                throw new ThrownException("Errore durante la rimozione dalle BlockoutDates", ex, date);
            }
        }

        #endregion

        #region public void InitBlockoutDates(List<DateTime> dates)

        /// <summary>
        /// Svuota le BlackoutDates e vi inserisce le date indicate
        /// </summary>
        /// <param name="dates"></param>
        public void InitBlockoutDates(List<DateTime> dates)
        {
            try
            {
                // Clearing first means the list replaces all earlier blackouts, including dates
                // added by AddSelectedToBlockoutDates.
                BlackoutDates.Clear();

                // Each date becomes its own single-day range. Duplicate dates in the list each add
                // a separate range.
                dates.ForEach(date => BlackoutDates.Add(new CalendarDateRange(date, date)));
            }
            catch (ThrownException) { throw; }
            catch (Exception ex)
            {
                throw new ThrownException("Errore durante l'inizializzazione delle BlockoutDates", ex, dates);
            }
        }

        #endregion

        #region public void AddBlockOutDate(DateTime date)

        /// <summary>
        /// Aggiunge la data alla BlackoutDates lasciando intatti eventuali elementi già presenti
        /// </summary>
        /// <param name="date"></param>
        public void AddBlockOutDate(DateTime date)
        {
            try
            {
                // Existing ranges are kept, and the date becomes a single-day range that
                // RemoveBlockoutDate can later match exactly.
                BlackoutDates.Add(new CalendarDateRange(date, date));
            }
            catch (ThrownException) { throw; }
            catch (Exception ex)
            {
                throw new ThrownException("Errore durante l'aggiunta della BlockoutDate", ex, date);
            }
        }

        #endregion

        #region public void EmptyDate()

        /// <summary>
        /// Used by the clear button, by empty text on lost focus, and by callers. It resets the
        /// border, releases the current date's blackout, clears the selection and reports the
        /// change.
        /// </summary>
        public void EmptyDate()
        {
            try
            {
                // Runs before the selection is cleared. If the template has no PART_Border, the
                // null access is wrapped into a ThrownException and nothing else here runs.
                PART_Border.BorderBrush = Brushes.Transparent;

                if (SelectedDate != null)
                {
                    // Removes a single-day blackout for the outgoing date whether or not
                    // AddSelectedToBlockoutDates is set. A date added through AddBlockOutDate is
                    // released the same way.
                    RemoveBlockoutDate(SelectedDate.Value);
                }

                // Setting null through the property also clears Text via the selectedDateChanged
                // callback.
                SelectedDate = null;

                if (DateSelected != null)
                {
                    // Subscribers receive null as the new date.
                    DateSelected(this, new DateSelectedEventArgs(SelectedDate));
                }
            }
            catch (ThrownException) { throw; }
            catch (Exception ex)
            {
                throw new ThrownException("Errore durante la cancellazione della data selezionata", ex);
            }
        }

        #endregion

        #endregion public methods
    }
}
