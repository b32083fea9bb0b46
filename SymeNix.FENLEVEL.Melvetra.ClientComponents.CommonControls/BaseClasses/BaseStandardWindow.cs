using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses
{
    /// <summary>
    /// In-window dialog: shown on the WindowsContainer's canvas above the main window's content
    /// (which the container masks), not as a separate top-level window.
    /// </summary>
    public class BaseStandardWindow : ContentControl
    {
        private DispatcherFrame m_ModalFrame;
        private Canvas m_HostCanvas;

        /// <summary>Raised when Esc is pressed inside the window.</summary>
        public event RoutedEventHandler OnEscCommand;

        /// <summary>Kept for callers that set it; the container always centres the window.</summary>
        public WindowStartupLocation WindowStartupLocation { get; set; }

        public BaseStandardWindow()
        {
            Focusable = true;
            PreviewKeyDown += (s, e) =>
            {
                if (e.Key == Key.Escape && OnEscCommand != null)
                {
                    e.Handled = true;
                    OnEscCommand(this, new RoutedEventArgs());
                }
            };
        }

        /// <summary>True while the window is on the container.</summary>
        public bool IsOpen
        {
            get { return m_HostCanvas != null; }
        }

        /// <summary>
        /// Puts the window on the container; with IsModal the call returns only after Close, while
        /// the dispatcher keeps the rest of the UI running.
        /// </summary>
        protected void ShowCore(bool IsModal)
        {
            var container = Instances.Instance.WindowsContainer;
            container.ApplyTemplate();
            m_HostCanvas = (Canvas)container.Template.FindName("PART_ContentCanvas", container);
            m_HostCanvas.Children.Add(this);
            Loaded += container.Window_Loaded;
            container.AddWindow(this);
            Dispatcher.BeginInvoke(new Action(() => Focus()), DispatcherPriority.Input);

            if (IsModal)
            {
                m_ModalFrame = new DispatcherFrame();
                Dispatcher.PushFrame(m_ModalFrame);
            }
        }

        /// <summary>
        /// Takes the window off the container and ends a modal ShowDialog. Force closes even when
        /// OnClosing cancels.
        /// </summary>
        public void Close(bool Force)
        {
            if (!OnClosing() && !Force)
                return;

            if (m_HostCanvas != null)
            {
                m_HostCanvas.Children.Remove(this);
                m_HostCanvas = null;
                // Taken off the container's list afterwards: WindowsContainer.CloseAllWindows
                // closes the windows while walking that same list.
                var container = Instances.Instance.WindowsContainer;
                Dispatcher.BeginInvoke(new Action(() => container.RemoveWindow(this)));
            }

            if (m_ModalFrame != null)
            {
                m_ModalFrame.Continue = false;
                m_ModalFrame = null;
            }

            OnClosed();
        }

        /// <summary>Return false to keep the window open on a non-forced Close.</summary>
        protected virtual bool OnClosing()
        {
            return true;
        }

        protected virtual void OnClosed()
        {
        }

        /// <summary>
        /// Runs the validation rules of the marked fields inside the window; with ShowErrors the
        /// messages are shown together. True when every field passed.
        /// </summary>
        public bool Validate(bool ShowErrors = false)
        {
            var errors = ValidationBehaviour.Validate(this);
            if (errors.Any() && ShowErrors)
                MessageBoxEx.Show(string.Join(Environment.NewLine, errors), null, MessageBoxButton.OK, MessageBoxImage.Warning);
            return !errors.Any();
        }

        /// <summary>Shows a message in the main window's notification area.</summary>
        public void ShowNotify(string Title, string Text, NotifyMessage.IconTypes IconType)
        {
            Instances.Instance.NotifyArea.ShowMessage(Title, Text, IconType);
        }
    }

    /// <summary>
    /// Dialog taking a TIn and giving back a TOut: ShowDialog returns OutputParameter once the
    /// window closes.
    /// </summary>
    public class BaseStandardWindow<TIn, TOut> : BaseStandardWindow
    {
        private Action<TOut> m_OnClose;

        public BaseStandardWindow()
        {
            // An output of a class type with a parameterless constructor starts as a new,
            // empty object, so the window can fill it in.
            var type = typeof(TOut);
            if (!type.IsValueType && !type.IsAbstract && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
                OutputParameter = (TOut)Activator.CreateInstance(type);
        }

        public BaseStandardWindow(TIn InputParameter) : this()
        {
            this.InputParameter = InputParameter;
        }

        public TIn InputParameter { get; set; }

        public TOut OutputParameter { get; set; }

        /// <summary>
        /// Shows the window; with IsModal it returns OutputParameter after the window closes,
        /// otherwise at once. OnClose is called with the output when the window closes.
        /// </summary>
        public TOut ShowDialog(bool IsModal = true, Action<TOut> OnClose = null)
        {
            m_OnClose = OnClose;
            ShowCore(IsModal);
            return OutputParameter;
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            if (m_OnClose != null)
                m_OnClose(OutputParameter);
        }
    }
}
