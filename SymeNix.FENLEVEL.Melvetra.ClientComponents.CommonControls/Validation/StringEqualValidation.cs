/*
 * Checks that a dependency property's value, taken as text, matches either a fixed string or the
 * same property on a second element, and returns Error when it does not. CompareType picks the
 * mode. PropertyToValidate names the property that is read in both modes, and in CONTROL mode it
 * is read on both elements. A value that is not a DependencyObject passes without being checked.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Globalization;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    public class StringEqualValidation : BaseValidator
    {
        public enum CompareTypes
        {
            STRING,
            CONTROL
        }
        /// <summary>
        /// When not set, this defaults to STRING, the enum's first member.
        /// </summary>
        public CompareTypes CompareType
        { get; set; }
        public object Error
        { get; set; }
        public DependencyProperty PropertyToValidate
        {
            get;
            set;
        }
        public DependencyObject ObjectToCompare
        {
            get;
            set;
        }
        public string StringToCompare
        {
            get;
            set;
        }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            switch (this.CompareType)
            {
                case CompareTypes.STRING:
                    DependencyObject dep = value as DependencyObject;
                    if (dep != null)
                    {
                        // string.Equals is ordinal and case-sensitive, so "abc" against "ABC"
                        // fails. A null property value fails even when StringToCompare is also
                        // null.
                        if (dep.GetValue(PropertyToValidate) == null || !string.Equals(StringToCompare, dep.GetValue(PropertyToValidate).ToString()))
                        {
                            return new ValidationResult(false, Error);
                        }
                    }
                    return new ValidationResult(true, null);
                case CompareTypes.CONTROL:
                    DependencyObject depObj = value as DependencyObject;
                    if (depObj != null)
                    {
                        // Both sides must be non-null and their ToString texts must be equal. For
                        // example, the integer 5 and the string "5" match because both give "5".
                        if (ObjectToCompare.GetValue(PropertyToValidate) == null || depObj.GetValue(PropertyToValidate) == null || !ObjectToCompare.GetValue(PropertyToValidate).ToString().Equals(depObj.GetValue(PropertyToValidate).ToString()))
                        {
                            return new ValidationResult(false, Error);
                        }
                    }
                    return new ValidationResult(true, null);
                // Reached only for a cast CompareTypes value outside the two named members, and
                // that passes.
                default:
                    return new ValidationResult(true, null);
            }
        }
    }
}
