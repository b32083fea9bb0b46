using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>Raised by UCToolbarTabs when a tab asks to navigate to its pages.</summary>
    public delegate void OnToolBarNavigateToEventHandler(object sender, ToolBarNavigationEventArgs e);

    /// <summary>
    /// One tab of UCToolbarTabs: the pages (main, left, right frame) it navigates to when selected.
    /// </summary>
    public class UCToolBarTabItem : ContentControl
    {
        public Pages MainPage { get; set; }
        public Pages LeftPage { get; set; }
        public Pages RightPage { get; set; }
    }
}
