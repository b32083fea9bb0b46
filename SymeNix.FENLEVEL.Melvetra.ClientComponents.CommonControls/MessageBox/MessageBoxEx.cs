/*
 * Shows message boxes owned by the main window when it is loaded, with the application name as the
 * default caption. Plain Show overloads funnel into ShowCore and error overloads into
 * ShowCoreError, which picks a box by the inner exception type. A SilentException shows nothing
 * and sets a shared static flag, cleared by a one-second timer, that silences later errors until
 * the timer fires. A LoginException becomes a localized warning, and any other error goes to the
 * error window together with the OnSendError handlers. ShowPrompt reads a typed value through an
 * input dialog.
 */
using System;
using System.Text;
using System.Media;
using System.Windows;
using System.Windows.Threading;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Properties;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Windows;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox
{
    public static class MessageBoxEx
    {
        /// <summary>
        /// While true, ShowCoreError returns OK without showing anything; only a SilentException
        /// sets it and only the timer clears it.
        /// </summary>
        private static bool SuppressError;
        /// <summary>
        /// The timer is bound to the dispatcher of whichever thread first touches this class, so
        /// its tick runs there; the tick clears the flag and stops the timer, so each suppression
        /// lasts about one second.
        /// </summary>
        private static readonly DispatcherTimer SuppressErrorTimer =
            new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal,
                                (s, e) =>
                                    {
                                        SuppressError = false;
                                        SuppressErrorTimer.Stop();
                                    }, Dispatcher.CurrentDispatcher);

        /// <summary>
        /// Handed unchanged to the error window for errors that are neither silent nor login
        /// errors; it is null when nobody has subscribed.
        /// </summary>
        public static event OnSendErrorEventHandler OnSendError;

        private static Window GetMainWindow()
        {
            // Any exception, such as reading MainWindow from a thread other than the UI thread,
            // yields null, and the box then opens with no owner.
            try
            {
                return (Application.Current != null && Application.Current.MainWindow != null) ? Application.Current.MainWindow : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static MessageBoxResult Show(string messageBoxText)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText);
        }

        public static MessageBoxResult ShowError(ThrownException thrownException)
        {
            return ShowCoreError(GetMainWindow(), thrownException: thrownException);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText, caption: caption);
        }

        public static MessageBoxResult ShowError(ThrownException thrownException, string caption)
        {
            return ShowCoreError(GetMainWindow(), thrownException: thrownException, caption: caption);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText, caption: caption, button: button);
        }

        public static MessageBoxResult ShowError(ThrownException thrownException, string caption, MessageBoxButton button)
        {
            return ShowCoreError(GetMainWindow(), thrownException: thrownException, caption: caption, button: button);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText, caption: caption, button: button, icon: icon);
        }

        public static MessageBoxResult ShowError(ThrownException thrownException, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return ShowCoreError(GetMainWindow(), thrownException: thrownException, caption: caption, button: button, icon: icon);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button,
                                            MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText, caption: caption, button: button, icon: icon,
                            defaultResult: defaultResult);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button,
                                            MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options)
        {
            return ShowCore(GetMainWindow(), messageBoxText: messageBoxText, caption: caption, button: button, icon: icon,
                            defaultResult: defaultResult, options: options);
        }

        /// <summary>
        /// Callers may pass a null owner; the owner is attached in the setup callback only if it is
        /// loaded, otherwise the box opens unowned.
        /// </summary>
        private static MessageBoxResult ShowCore(Window owner, string messageBoxText, string caption = null,
            MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.Asterisk,
            MessageBoxResult defaultResult = MessageBoxResult.None, MessageBoxOptions options = MessageBoxOptions.None)
        {
            if (caption == null)
                caption = Instances.Instance.ApplicationName;

            return MessageBoxExWindow.Show(messageBoxWindow =>
            {
                if (owner != null && owner.IsLoaded)
                    messageBoxWindow.Owner = owner;
            }, messageBoxText, caption, button, icon, defaultResult, options);
        }

        private static MessageBoxResult ShowCoreError(Window owner, ThrownException thrownException, string caption = null,
            MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.Error)
        {
            // This check runs first, so during suppression even login errors are skipped and
            // report OK to the caller.
            if (SuppressError)
                return MessageBoxResult.OK;

            // A silent error starts suppression; for example, three errors raised within the next
            // second all return OK without any box.
            if (thrownException.InnerException is SilentException)
            {
                SuppressError = true;
                SuppressErrorTimer.Start();
                return MessageBoxResult.OK;
            }

            if (caption == null)
                caption = Instances.Instance.ApplicationName;

            if (thrownException.InnerException is LoginException)
            {
                // The resource key is built from the code's text, so a code that renders as 3
                // looks up LOGIN_EXCEPTION_3.
                var loginExceptionMessage = Resources.ResourceManager.GetString("LOGIN_EXCEPTION_" + ((LoginException)thrownException.InnerException).LoginExceptionCode.ToString());

                // A code with no resource string, or an empty one, falls back to the generic login
                // message.
                if (string.IsNullOrEmpty(loginExceptionMessage))
                    loginExceptionMessage = Resources.LOGIN_EXCEPTION_GENERICA;

                // The caller's caption and icon are ignored here; the login header resource and
                // the Warning icon are always used.
                return MessageBoxExWindow.Show(messageBoxWindow =>
                {
                    if (owner != null && owner.IsLoaded)
                        messageBoxWindow.Owner = owner;
                }, loginExceptionMessage, Resources.HEADER_LOGIN_EXCEPTION, button, MessageBoxImage.Warning);
            }

            return MessageBoxExWindow.ShowError(messageBoxWindow =>
            {
                if (owner != null && owner.IsLoaded)
                    messageBoxWindow.Owner = owner;
            }, thrownException.ErrorMessage, caption, button, icon, MessageBoxResult.None, MessageBoxOptions.None, thrownException, OnSendError);
        }

        /// <summary>
        /// value must be non-null because ToString is called on it to prefill the dialog; on any
        /// outcome other than OK it is reset to default(T).
        /// </summary>
        public static MessageBoxResult ShowPrompt<T>(string text, string caption, ref T value, int? maxLength = null)
        {
            var promptBox = new WinPromptBox(text, caption, value.ToString(), maxLength);
            var ret = promptBox.ShowDialog();

            // ShowDialog returns a nullable bool, so both false and null, a cancelled or closed
            // dialog, take the else branch.
            if (ret == true)
            {
                try
                {
                    // With T as int, an entry of "42" gives 42 and OK, while "abc" makes
                    // ChangeType throw, so value becomes 0, a warning is shown and Cancel is
                    // returned.
                    value = (T)Convert.ChangeType(promptBox.Valore, typeof(T));
                    return MessageBoxResult.OK;
                }
                catch (Exception)
                {
                    value = default(T);
                    Show(Resources.VALORE_NON_VALIDO, Resources.ERRORE, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return MessageBoxResult.Cancel;
                }
            }
            else
            {
                value = default(T);
                return MessageBoxResult.Cancel;
            }
        }
    }
}
