using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl
{
    /// <summary>
    /// Corner of the main window where short notices appear; each one goes away by itself after
    /// DisplaySeconds.
    /// </summary>
    public class NotifyArea : UserControl
    {
        private readonly StackPanel m_Messages = new StackPanel { VerticalAlignment = VerticalAlignment.Bottom };

        public NotifyArea()
        {
            DisplaySeconds = 5;
            IsHitTestVisible = false;
            HorizontalAlignment = HorizontalAlignment.Right;
            VerticalAlignment = VerticalAlignment.Bottom;
            Content = m_Messages;
        }

        public int DisplaySeconds { get; set; }

        /// <summary>Adds a notice; safe to call from any thread.</summary>
        public void ShowMessage(string Title, string Text, NotifyMessage.IconTypes IconType)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(() => ShowMessage(Title, Text, IconType)));
                return;
            }

            var message = new NotifyMessage(Title, Text, IconType);
            m_Messages.Children.Add(message);

            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(DisplaySeconds) };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                m_Messages.Children.Remove(message);
            };
            timer.Start();
        }
    }
}
