/*
 * Edits a time of day as hh:mm text and stores it in Valore as minutes since midnight. Setting
 * Valore formats Texts, and any change to Texts turns '.' or ',' into ':'. When the control loads,
 * it finds PART_TextBox in its template and attaches the editing handlers. Typing must match a
 * digits-and-colon pattern, and a colon is added after two digits. When the part loses focus, the
 * text is completed, parsed and written to Valore, or reset from Valore. PreviewKeyDown sets a
 * flag that lets the next TextChanged skip the pattern check.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    public class TimePickerEx : TextBox
    {
        #region PART

        /// <summary>
        /// Found in the applied template during Loaded; every editing handler below is attached to
        /// it.
        /// </summary>
        private TextBox PART_TextBox;

        #endregion PART

        #region Dependency Properties

        #region Valore

        /// <summary>
        /// Minutes since midnight, or null for no time; for example 615 is shown as "10:15".
        /// </summary>
        public static readonly DependencyProperty ValoreProperty = DependencyProperty.Register("Valore", typeof(Int16?), typeof(TimePickerEx),
            new PropertyMetadata(null, ValoreChanged));

        /// <summary>
        /// Raised by the part's focus handlers after their own work, with this control as sender.
        /// </summary>
        public event RoutedEventHandler OnLostPickerFocus;
        public event RoutedEventHandler OnGotPickerFocus;
        public Int16? Valore
        {
            get { return (Int16?)GetValue(ValoreProperty); }
            set { SetValue(ValoreProperty, value); }
        }

        #endregion Valore

        #region IsNullable

        public static readonly DependencyProperty IsNullableProperty = DependencyProperty.Register("IsNullable", typeof(bool), typeof(TimePickerEx),
            new PropertyMetadata(false));

        public bool IsNullable
        {
            get { return (bool)GetValue(IsNullableProperty); }
            set { SetValue(IsNullableProperty, value); }
        }

        #endregion IsNullable

        /// <summary>
        /// True after Back or Delete, so text left half-edited by a deletion passes through; for
        /// example, removing the colon from "10:15" leaves "1015", which the pattern would reject.
        /// </summary>
        private bool IsDeleted;
        /// <summary>
        /// Last text that matched the pattern or was present on focus; it is restored when new text
        /// fails the pattern.
        /// </summary>
        private string OldValue;

        /// <summary>
        /// Reads the new value from the property, not from e; null clears the text.
        /// </summary>
        private static void ValoreChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePickerEx timePicker = d as TimePickerEx;
            if (timePicker != null)
            {
                if (timePicker.Valore != null)
                {
                    TimeSpan ts = TimeSpan.FromMinutes(timePicker.Valore.Value);
                    timePicker.Texts = ts.ToString(@"hh\:mm");
                }
            }
            if (timePicker != null)
            {
                if (timePicker.Valore == null)
                {
                    timePicker.Texts = "";
                }
            }
        }

        #region Texts

        /// <summary>
        /// Changes run OnTextChanged, which sets Texts again.
        /// </summary>
        public static readonly DependencyProperty TextsProperty = DependencyProperty.Register("Texts", typeof(string), typeof(TimePickerEx),
            new PropertyMetadata(OnTextChanged));

        public string Texts
        {
            get { return (string)GetValue(TextsProperty); }
            set { SetValue(TextsProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePickerEx timePicker = d as TimePickerEx;
            if (timePicker != null)
            {
                // "10.15" becomes "10:15". The nested set changes the value once more, but the
                // second replacement yields the same string, so the recursion stops there.
                timePicker.Texts = timePicker.Texts.Replace('.', ':').Replace(',', ':');
            }
        }

        #endregion Texts

        #endregion Dependency Properties

        public TimePickerEx()
        {
            // The handler removes itself, so the template wiring runs only on the first Loaded.
            Loaded += TimePickerEx_Loaded;
        }

        static TimePickerEx()
        {
            // Uses the control's own default style, which is expected to supply PART_TextBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePickerEx), new FrameworkPropertyMetadata(typeof(TimePickerEx)));
        }

        private void TimePickerEx_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Loaded -= TimePickerEx_Loaded;

                PART_TextBox = this.GetTemplateChild("PART_TextBox") as TextBox;

                if (PART_TextBox != null)
                {
                    // Removing each handler before adding it keeps a single subscription if the
                    // part is wired again.
                    PART_TextBox.GotFocus -= PART_TextBox_GotFocus;
                    PART_TextBox.GotFocus += PART_TextBox_GotFocus;

                    PART_TextBox.LostFocus -= PART_TextBox_LostFocus;
                    PART_TextBox.LostFocus += PART_TextBox_LostFocus;

                    PART_TextBox.TextChanged -= new TextChangedEventHandler(PART_TextBox_TextChanged);
                    PART_TextBox.TextChanged += new TextChangedEventHandler(PART_TextBox_TextChanged);

                    PART_TextBox.PreviewKeyDown -= new KeyEventHandler(PART_TextBox_PreviewKeyDown);
                    PART_TextBox.PreviewKeyDown += new KeyEventHandler(PART_TextBox_PreviewKeyDown);

                    PART_TextBox.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);
                    PART_TextBox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(PART_TextBox_PreviewMouseLeftButtonDown);

                    // Focusing here runs PART_TextBox_GotFocus, which records OldValue and selects
                    // the text.
                    PART_TextBox.Focus();
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped in ThrownException so MessageBoxEx shows every
                // error the same way.
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        #region Eventhandlers

        private void PART_TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // A deletion key was the last key pressed, so the pattern check and auto-colon are
                // skipped.
                if (IsDeleted)
                {
                    return;
                }

                TextBox textbox = sender as TextBox;
                // Accepts one or two digits, optionally followed by a colon and one or two more
                // digits, such as "9", "09:" or "9:5"; an empty string does not match.
                Regex regex = new Regex(@"^([0-9]{1,2}|[0-9]{1,2}:|[0-9]{1,2}:[0-9]{1,2})$");


                if (textbox != null && regex.IsMatch(textbox.Text))
                {
                    OldValue = textbox.Text;

                    int oraI;
                    // Exactly two digits get a colon and the caret moves to the end: typing "1"
                    // then "2" gives "12:".
                    if (textbox.Text.Count() == 2 && int.TryParse(textbox.Text, out oraI))
                    {
                        textbox.Text = textbox.Text + ":";
                        textbox.CaretIndex = textbox.Text.Count();
                    }
                }
                else
                {
                    // Without a TextBox there is nothing to restore.
                    if (textbox == null)
                    {
                        return;
                    }

                    // Setting the text raises TextChanged again, and the restored text then passes
                    // the pattern.
                    textbox.Text = OldValue;
                    textbox.CaretIndex = OldValue.Count();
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

        private void PART_TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox textbox = sender as TextBox;
                if (textbox != null)
                {
                    // Sets the baseline that TextChanged falls back to, and selects all so that
                    // typing replaces the whole time.
                    OldValue = textbox.Text;
                }

                TextBox tb = sender as TextBox;
                if (tb != null) { tb.SelectAll(); }

                if (OnGotPickerFocus != null)
                {
                    OnGotPickerFocus(this, e);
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
        /// The tunnelling preview reaches this control before the template part, so the separators
        /// in Texts are normalised first.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            try
            {
                if (Texts != null) Texts = Texts.Replace('.', ':').Replace(',', ':');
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

        private void PART_TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TimeSpan oraT;

                TextBox txtOra = sender as TextBox;
                if (txtOra != null && !string.IsNullOrEmpty(txtOra.Text))
                {
                    // Short entries are completed before parsing: "7" becomes "07:00", "12"
                    // becomes "12:00" and "12:" becomes "12:00"; other text, such as "9:5", is
                    // parsed as typed.
                    string oraString = txtOra.Text;

                    // Inserisco 00 e :00
                    if (txtOra.Text.Count() == 1)
                    {
                        oraString = "0" + txtOra.Text + ":00";
                    }
                    else if (txtOra.Text.Count() == 2)
                    {
                        int intOra;
                        if (int.TryParse(oraString, out intOra))
                        {
                            oraString = txtOra.Text + ":00";
                        }
                    }
                    else if (txtOra.Text.Count() == 3)
                    {
                        int intOra;
                        if (!int.TryParse(oraString, out intOra) && oraString.EndsWith(":"))
                        {
                            oraString = txtOra.Text + "00";
                        }
                    }

                    // Converto la stringa in orario
                    if (TimeSpan.TryParse(oraString, out oraT) && oraT.TotalMinutes < 1440 && oraT.TotalMinutes != Valore)
                    {
                        // Only times under 1440 minutes that differ from Valore are stored;
                        // "08:30" gives 510. "1015" parses as 1015 days and fails the limit, and a
                        // time equal to Valore goes to the else branch, which reformats it.
                        Valore = Convert.ToInt16(oraT.TotalMinutes);
                    }
                    else
                    {
                        // Unparsable or rejected text is replaced by the formatted Valore, or by
                        // an empty string when Valore is null.
                        if (Valore != null)
                        {
                            TimeSpan ts = TimeSpan.FromMinutes(Valore.Value);
                            Texts = ts.ToString(@"hh\:mm");
                        }
                        else
                        {
                            Texts = string.Empty;
                        }
                    }
                }
                else
                {
                        // An emptied field shows the last Valore again rather than setting Valore
                        // to null.
                        if (Valore != null)
                        {
                            TimeSpan ts = TimeSpan.FromMinutes(Valore.Value);
                            Texts = ts.ToString(@"hh\:mm");
                        }
                        else
                        {
                            Texts = string.Empty;
                        }
                }

                // Raised after Valore or Texts has been updated, so listeners see the final value.
                if (OnLostPickerFocus != null)
                {
                    OnLostPickerFocus(this, e);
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

        private void PART_TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The flag stays set until the next key press, so any text change in between also
            // skips the pattern check.
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                IsDeleted = true;
                return;
            }
            
            IsDeleted = false;
        }

        private void PART_TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (textBox != null)
            {
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // The first click on an unfocused part only gives it focus; the click's own
                    // caret placement is suppressed, so the selection made in GotFocus remains.
                    e.Handled = true;
                    textBox.Focus();
                }
            }
        }

        #endregion Eventhandlers

        public void GetFocus()
        {
            // Needs PART_TextBox, which is set only once Loaded has run.
            PART_TextBox.Focus();
        }
    }
}
