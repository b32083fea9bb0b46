/*
 * Draws the system error icon, 22 pixels square, at the right edge of the adorned element and
 * centred vertically. The error content is set as the adorner's ToolTip.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Ink;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    public class ValidationAdorner : Adorner
    {
        public ValidationAdorner(UIElement adornedElement, object toolTip) : base(adornedElement)
        {
            ToolTip = toolTip;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The size comes from the adorned element's RenderSize, so the icon follows the most
            // recent layout pass.
            Rect adornerRectangle = new Rect(AdornedElement.RenderSize);
            int iImage = 22;
            ImageSource imageSource = IconUtilities.ToImageSource(System.Drawing.SystemIcons.Error);
            // For a 200x30 element, the icon rectangle is x 178, y 15-11=4, width and height 22.
            // Integer division keeps the half-icon offset at 11.
            drawingContext.DrawImage(imageSource, new Rect(adornerRectangle.Width - iImage, (adornerRectangle.Height / 2) - (iImage / 2), iImage, iImage));
        }

    }
}
