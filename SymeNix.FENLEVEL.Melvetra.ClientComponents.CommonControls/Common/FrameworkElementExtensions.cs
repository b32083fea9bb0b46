using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
    /// <summary>Handler of a double-click on a selectable day of CalendarEx.</summary>
    public delegate void OnDateDoubleClickEventHandler(object sender, DateDoubleClickEventArgs e);

    public static class FrameworkElementExtensions
    {
        /// <summary>Animates Opacity from 0 to 1 over Duration milliseconds.</summary>
        public static void FadeIn(UIElement element, int Duration)
        {
            if (element == null)
                return;
            element.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(Duration)));
        }

        /// <summary>Animates Opacity to 0 over Duration milliseconds, then runs Completed.</summary>
        public static void FadeOut(UIElement element, int Duration, Action Completed = null)
        {
            if (element == null)
            {
                if (Completed != null)
                    Completed();
                return;
            }
            var animation = new DoubleAnimation(0, TimeSpan.FromMilliseconds(Duration));
            if (Completed != null)
                animation.Completed += (s, e) => Completed();
            element.BeginAnimation(UIElement.OpacityProperty, animation);
        }

        /// <summary>
        /// Queues Action on the element's dispatcher at Priority, so it runs on the UI thread once
        /// the caller returns. A failure is shown through MessageBoxEx, unless HideErrors is set
        /// (background checks).
        /// </summary>
        public static void RunAsync(this DispatcherObject element, Action Action, DispatcherPriority Priority = DispatcherPriority.Normal, bool HideErrors = false)
        {
            element.Dispatcher.BeginInvoke(Priority, new Action(() =>
            {
                try
                {
                    Action();
                }
                catch (Exception ex)
                {
                    if (HideErrors)
                        return;
                    MessageBoxEx.ShowError(ex as ThrownException ?? new ThrownException(ex.Message, ex));
                }
            }));
        }
    }
}
