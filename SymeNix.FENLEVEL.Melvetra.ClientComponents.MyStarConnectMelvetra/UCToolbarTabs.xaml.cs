/*
 * A WPF user control that shows a row of toolbar tabs, hosts extra toolbar elements supplied by
 * its owner, and turns tab clicks into navigation requests. When the user picks a tab,
 * ListPages_SelectionChanged reads the target pages from the selected UCToolBarTabItem, raises
 * OnToolBarNavigateTo, and puts the previous tab back if a handler sets Undo. SetCurrentPage works
 * in the other direction: the host reports the page now shown, and the matching tab index is set
 * while the selection handler is detached, so no navigation event is raised. Both paths report
 * errors through MessageBoxEx rather than letting them propagate.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Carries the target pages to OnToolBarNavigateTo handlers and brings their Undo decision back
    /// to the control once the event returns.
    /// </summary>
    public class ToolBarNavigationEventArgs : EventArgs
    {
        /// <summary>
        /// A handler sets this to true to refuse the navigation; the control then reselects the tab
        /// that was selected before.
        /// </summary>
        public bool Undo { get; set; }
        public Pages MainPage { get; set; }
        public Pages LeftPage { get; set; }
        public Pages RightPage { get; set; }
    }
    public partial class UCToolbarTabs : UserControl
    {
        DispatcherTimer dtDWChat = null;
        DispatcherTimer dtMDPChat = null;

        /// <summary>
        /// Defaults to 0; SetCurrentPage writes -1 for the login page and otherwise the position,
        /// in ucToolBarItems.Items, of the tab whose Tag matches the page's group.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register("SelectedIndex", typeof(int), typeof(UCToolbarTabs), new PropertyMetadata(0));
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }
        public static readonly DependencyProperty ToolBarItemsProperty = DependencyProperty.Register("ToolBarItems", typeof(ObservableCollection<FrameworkElement>), typeof(UCToolbarTabs), new PropertyMetadata(ToolBarItemsPropertyChangedCallback));
        public ObservableCollection<FrameworkElement> ToolBarItems
        {
            get { return (ObservableCollection<FrameworkElement>)GetValue(ToolBarItemsProperty); }
            set { SetValue(ToolBarItemsProperty, value); }
        }
        /// <summary>
        /// Runs only when the whole collection is replaced: it removes every element of the old
        /// collection from ToolBarItemsPanel and appends every element of the new one. Items later
        /// added to or removed from the same collection are not mirrored, because its
        /// CollectionChanged is never subscribed. For example, replacing {A, B} with {C} removes A
        /// and B and adds C after anything else already in the panel.
        /// </summary>
        private static void ToolBarItemsPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UCToolbarTabs tb = d as UCToolbarTabs;
            ObservableCollection<FrameworkElement> oldValue = e.OldValue as ObservableCollection<FrameworkElement>;
            if (oldValue != null && oldValue.Count > 0)
            {
                // The elements are copied with ToList before being walked.
                oldValue.ToList().ForEach(t => tb.ToolBarItemsPanel.Children.Remove(t));
            }
            ObservableCollection<FrameworkElement> newValue = e.NewValue as ObservableCollection<FrameworkElement>;
            if (newValue != null && newValue.Count > 0)
            {
                newValue.ToList().ForEach(t => tb.ToolBarItemsPanel.Children.Add(t));
            }
        }
        /// <summary>
        /// Raised only from ListPages_SelectionChanged, and only when the selected item is or
        /// contains a UCToolBarTabItem.
        /// </summary>
        public event OnToolBarNavigateToEventHandler OnToolBarNavigateTo;

        /// <summary>
        /// Holds the Pages name of the last page given to SetCurrentPage, such as "PsyPatient"; it
        /// is written only if that method gets through its switch without an exception.
        /// </summary>
        public static readonly DependencyProperty PageUCTTSelectedProperty = DependencyProperty.Register("PageUCTTSelected", typeof(string), typeof(UCToolbarTabs));
        public string PageUCTTSelected
        {
            get { return (string)GetValue(PageUCTTSelectedProperty); }
            set { SetValue(PageUCTTSelectedProperty, value); }
        }

        public UCToolbarTabs()
        {
            InitializeComponent();
        }

        private void ListPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                UCToolBarTabItem um = null;

                // If AddedItems is empty, this indexer throws and the general catch below shows
                // the error. SetCurrentPage clears the selection with this handler detached, so
                // that path does not get here.
                FrameworkElement f = e.AddedItems[0] as FrameworkElement;
                if (f is UCToolBarTabItem)
                {
                    um = f as UCToolBarTabItem;
                }
                else
                {
                    // The selected item may be a wrapper rather than the tab item itself; if no
                    // UCToolBarTabItem is found under it, um stays null and no event is raised.
                    um = VisualTreeHelperEx.FindChild<UCToolBarTabItem>(f);
                }

                if (um != null && this.OnToolBarNavigateTo != null)
                {
                    ToolBarNavigationEventArgs toolBarNavigationEventArgs = new ToolBarNavigationEventArgs()
                    {
                        MainPage = um.MainPage,
                        LeftPage = um.LeftPage,
                        RightPage = um.RightPage
                    };
                    this.OnToolBarNavigateTo(this, toolBarNavigationEventArgs);
                    if (toolBarNavigationEventArgs.Undo)
                    {
                        // The handler is detached while the old selection is restored; otherwise
                        // the restore would re-enter this method and raise a second navigation
                        // request. The first removed item is reselected, or the selection is
                        // cleared if nothing was removed.
                        this.ucToolBarItems.SelectionChanged -= ListPages_SelectionChanged;
                        this.ucToolBarItems.SelectedItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
                        this.ucToolBarItems.SelectionChanged += ListPages_SelectionChanged;
                    }
                }
            }
            catch (ThrownException tex)
            {
                MessageBoxEx.ShowError(tex);
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped so that MessageBoxEx always receives a
                // ThrownException.
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }

        internal void SetCurrentPage(Pages page)
        {

            try
            {
                // Detached so that setting SelectedIndex here does not raise OnToolBarNavigateTo;
                // the finally block reattaches it even when an exception is thrown.
                this.ucToolBarItems.SelectionChanged -= ListPages_SelectionChanged;
                // Only tabs with a Tag are searched, and each Tag's text must parse as a Pages
                // name, or Enum.Parse throws and the general catch shows an error. Several pages
                // map to one tab: for example, GlicemiaJournal selects the tab tagged
                // GlicemiaPatients.
                var lstitems = ucToolBarItems.Items.Cast<FrameworkElement>().Where(c => c.Tag != null).ToList();
                switch (page)
                {
                    case Pages.Login:
                        // Login clears the selection. A page with no case below, such as
                        // SpirometriaAndamento, leaves SelectedIndex unchanged.
                        SelectedIndex = -1;
                        break;
                    case Pages.Patients:
                    case Pages.PatientSummary:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.Patients));
                        break;
                    case Pages.Psy:
                    case Pages.PsyPatient:
                    case Pages.PRO:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.Psy));
                        break;
                    case Pages.CiclorPatients:
                    case Pages.CiclorDettaglioPaziente:
                    case Pages.CiclorPrenotaMonitoraggio:
                    case Pages.CiclorDatiContatto:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.CiclorPatients));
                        break;
                    case Pages.GlicemiaAlerts:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.GlicemiaAlerts));
                        break;
                    case Pages.GlicemiaPatients:
                    case Pages.GlicemiaPatientSummary:
                    case Pages.GlicemiaControlPlan:
                    case Pages.GlicemiaJournal:
                    case Pages.DevicePatients:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.GlicemiaPatients));
                        break;
                    case Pages.GlicemiaGroupPatients:
                    case Pages.GlicemiaGroupPatientSummary:
                    case Pages.DeviceGroupPatients:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.GlicemiaGroupPatients));
                        break;
                    case Pages.Device:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.Device));
                        break;
                    case Pages.BroncoDilatatore:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.BroncoDilatatore));
                        break;
                    case Pages.Statistics:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.Statistics));
                        break;
                    case Pages.SpirometriaPatientList:
                        SelectedIndex = ucToolBarItems.Items.IndexOf(lstitems.FirstOrDefault(c => (Pages)Enum.Parse(typeof(Pages), c.Tag.ToString()) == Pages.SpirometriaPatientList));
                        break;
                }

                // For any page outside this list, both buttons are collapsed. This method never
                // makes them visible again, so after Login, for example, they stay collapsed even
                // when Patients is shown next.
                if (page != Pages.Patients
                    && page != Pages.PatientSummary
                    && page != Pages.Psy
                    && page != Pages.PsyPatient
                    && page != Pages.PRO
                    && page != Pages.SpirometriaAndamento
                    && page != Pages.SpirometriaPatientList
                    && page != Pages.BroncoDilatatore
                    && page != Pages.Statistics)
                {
                    this.btnGlicemico.Visibility = Visibility.Collapsed;
                    this.btnPazientiAlert.Visibility = Visibility.Collapsed;
                }
                PageUCTTSelected = page.ToString();

            }
            catch (ThrownException threx)
            {
                MessageBoxEx.ShowError(threx);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException("Errore durante la selezione del menu", ex));
            }
            finally
            {
                // Reattaches the handler detached at the start, so user clicks raise navigation
                // events again.
                this.ucToolBarItems.SelectionChanged += ListPages_SelectionChanged;
            }
        }

        private void PgPaginaTelemedicina_OnClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
