using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl
{
    /// <summary>One message of the NotifyArea: an icon mark, a title and a text.</summary>
    public class NotifyMessage : Border
    {
        public enum IconTypes
        {
            OK,
            Success,
            Done,
            INFO,
            Warning,
            Error
        }

        public NotifyMessage(string Title, string Text, IconTypes IconType)
        {
            this.Title = Title;
            this.Text = Text;
            this.IconType = IconType;

            Margin = new Thickness(4);
            Padding = new Thickness(8);
            MinWidth = 250;
            MaxWidth = 400;
            Background = Brushes.WhiteSmoke;
            BorderThickness = new Thickness(0, 0, 0, 3);
            BorderBrush = IconType == IconTypes.Warning ? Brushes.DarkOrange
                        : IconType == IconTypes.Error ? Brushes.Red
                        : IconType == IconTypes.INFO ? Brushes.SteelBlue
                        : Brushes.Green;

            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = Title, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(new TextBlock { Text = Text, TextWrapping = TextWrapping.Wrap });
            Child = panel;
        }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public IconTypes IconType { get; private set; }
    }
}
