/*
 * Fails when the chosen dependency property on the validated object is null or its text is empty,
 * and returns Error as the message; any other value passes.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Globalization;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    public class StringEmptyValidation : BaseValidator
    {
        public object Error
        { get; set; }
        public DependencyProperty PropertyToValidate
        {
            get;
            set;
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            DependencyObject dep = (value as DependencyObject);
            // The value is turned into text with ToString before the emptiness check, so a
            // non-string such as the integer 0 gives "0" and passes.
            if (dep.GetValue(PropertyToValidate) == null || String.IsNullOrEmpty(dep.GetValue(PropertyToValidate).ToString()))
            {
                return new ValidationResult(false, Error);
            }
            return new ValidationResult(true, null);
        }
    }
}
