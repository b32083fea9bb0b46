// Test helper for running under Mono, which ships no WPF (no PresentationFramework.dll). The classes
// under test only name a few WPF types: the enum of a field of Instances, MessageBoxResult, the
// assembly's ThemeInfo attribute, the converter interfaces and ValidationRule/ValidationResult. MonoWpf.cs hands requests for PresentationFramework to this
// assembly when the real one cannot be loaded, so those classes load; nothing here draws anything.
using System.Globalization;

namespace System.Windows
{
    public enum WindowState { Normal, Minimized, Maximized }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public enum ResourceDictionaryLocation { None, SourceAssembly, ExternalAssembly }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ThemeInfoAttribute : Attribute
    {
        public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation) { }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Controls
{
    public abstract class ValidationRule
    {
        protected ValidationRule() { }
        public abstract ValidationResult Validate(object value, CultureInfo cultureInfo);
    }

    public class ValidationResult
    {
        public ValidationResult(bool isValid, object errorContent)
        {
            IsValid = isValid;
            ErrorContent = errorContent;
        }

        public bool IsValid { get; private set; }
        public object ErrorContent { get; private set; }
    }
}
