using System;
using System.Windows.Data;
using System.Windows.Media;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class BooleanToBrushConverter : IValueConverter
    {
        /// <summary>
        /// Resolved once, when the type is first used; if the FENLEVEL_SelectedItem resource cannot be
        /// found, FindResource throws and the type cannot be used.
        /// </summary>
        private static SolidColorBrush _color = (SolidColorBrush)new System.Windows.FrameworkElement().FindResource("FENLEVEL_SelectedItem");

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null gets the selection brush; any other value, false included, gives LightGreen.
            if (value == null)
            {
                return _color;
            }
            return Brushes.LightGreen;
         }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
