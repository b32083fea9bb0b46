using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.NotifyControl;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses
{
    /// <summary>
    /// Base of the pages shown in the main window's frames: knows its navigator, the REST client
    /// it calls through and the frame hosting it.
    /// </summary>
    public class BasePage : Page
    {
        public BasePage()
        {
        }

        public BasePage(ContentNavigator ContentNavigator, RestManager RestManager)
        {
            this.ContentNavigator = ContentNavigator;
            this.RestManager = RestManager;
        }

        public ContentNavigator ContentNavigator { get; set; }

        public RestManager RestManager { get; set; }

        /// <summary>The frame hosting the page, set by the main window before navigating.</summary>
        public Frame MainFrame { get; set; }

        /// <summary>Asks the navigator to show these pages, with this page as the source.</summary>
        public bool GotoPage(Pages MainPage, Pages LeftPage = Pages.BlankPage, Pages RightPage = Pages.BlankPage)
        {
            return ContentNavigator.GotoPage(this, MainPage, LeftPage, RightPage);
        }

        /// <summary>Called with the changes another page dispatched; pages override it to react.</summary>
        public virtual void OnReceiveChanges(object sender, DispatchChangesEventArgs e)
        {
        }

        /// <summary>
        /// Runs the validation rules of the marked fields on the page; with ShowErrors the messages
        /// are shown together. True when every field passed.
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
}
