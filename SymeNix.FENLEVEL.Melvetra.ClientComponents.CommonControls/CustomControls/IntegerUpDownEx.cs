/*
 * Limits the toolkit's integer spin box to an optional minus sign followed by digits; any other
 * text is replaced with the previous text.
 */
using System;
using System.Text.RegularExpressions;
using Xceed.Wpf.Toolkit;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    public class IntegerUpDownEx : IntegerUpDown
    {
        protected override void OnTextChanged(String oldValue, String newValue)
        {
            if (newValue != null)
            {
                if (Regex.IsMatch(newValue, @"^-?\d*$"))
                {
                    base.OnTextChanged(oldValue, newValue);
                }
                else
                {
                    // The caret moves back one place, so after one rejected keystroke it sits
                    // where that character was typed.
                    int caretPosition = TextBox.CaretIndex - 1;
                    TextBox.Text = oldValue;
                    if (caretPosition >= 0)
                    {
                        TextBox.CaretIndex = caretPosition;
                    }
                }
            }
        }
    }
}
