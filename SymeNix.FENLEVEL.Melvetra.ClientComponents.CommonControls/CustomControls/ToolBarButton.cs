using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    /// <summary>Button of the toolbars and of the controls' templates (e.g. the clear-date button).</summary>
    public class ToolBarButton : Button
    {
    }
}
