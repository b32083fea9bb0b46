using System;
using System.Windows;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox
{
    /// <summary>Handler of the "report this error" choice of the error box.</summary>
    public delegate void OnSendErrorEventHandler(object sender, ThrownException error);

    /// <summary>The dialog window behind MessageBoxEx.</summary>
    public class MessageBoxExWindow : Window
    {
        private MessageBoxResult m_Result = MessageBoxResult.None;

        private MessageBoxExWindow(string caption, MessageBoxExControl control, MessageBoxResult closeResult)
        {
            Title = caption;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;
            Content = control;
            // Closing with the window's own button counts as the box's cancel choice.
            m_Result = closeResult;
            control.ResultChosen += (s, result) =>
            {
                m_Result = result;
                Close();
            };
        }

        /// <summary>
        /// Shows the box modally and returns the chosen button. SetOwner runs before showing, so the
        /// caller can set the owner window.
        /// </summary>
        public static MessageBoxResult Show(Action<MessageBoxExWindow> SetOwner, string messageBoxText, string caption, MessageBoxButton button,
                                            MessageBoxImage icon, MessageBoxResult defaultResult = MessageBoxResult.None,
                                            MessageBoxOptions options = MessageBoxOptions.None)
        {
            var control = new MessageBoxExControl(messageBoxText, button, icon, defaultResult);
            return ShowWindow(new MessageBoxExWindow(caption, control, CloseResult(button)), SetOwner);
        }

        /// <summary>
        /// Error box: as Show, with the error's details and, when OnSendError has handlers, a button
        /// that raises it with the error.
        /// </summary>
        public static MessageBoxResult ShowError(Action<MessageBoxExWindow> SetOwner, string messageBoxText, string caption, MessageBoxButton button,
                                                 MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options,
                                                 ThrownException thrownException, OnSendErrorEventHandler OnSendError)
        {
            MessageBoxExWindow window = null;
            Action send = null;
            if (OnSendError != null)
                send = () => OnSendError(window, thrownException);
            var control = new MessageBoxExControl(messageBoxText, button, icon, defaultResult, thrownException, send);
            window = new MessageBoxExWindow(caption, control, CloseResult(button));
            return ShowWindow(window, SetOwner);
        }

        private static MessageBoxResult ShowWindow(MessageBoxExWindow window, Action<MessageBoxExWindow> SetOwner)
        {
            if (SetOwner != null)
                SetOwner(window);
            if (window.Owner == null)
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.ShowDialog();
            return window.m_Result;
        }

        /// <summary>As with MessageBox: closing the box is Cancel when offered, No for Yes/No, else OK.</summary>
        private static MessageBoxResult CloseResult(MessageBoxButton button)
        {
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                case MessageBoxButton.YesNoCancel:
                    return MessageBoxResult.Cancel;
                case MessageBoxButton.YesNo:
                    return MessageBoxResult.No;
                default:
                    return MessageBoxResult.OK;
            }
        }
    }
}
