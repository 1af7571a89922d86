/*
 * Android renderer for InputPanel that, on its first attachment to an element, lets the panel's
 * children take focus before the panel.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Evtetro.WMS.Desktop.InputPanel), typeof(Evtetro.WMS.Desktop.InputPanelRender))]
namespace Evtetro.WMS.Desktop
{
    public class InputPanelRender : ViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            // OldElement is null only when the renderer is first attached.
            if (e.OldElement == null)
            {
                DescendantFocusability = Android.Views.DescendantFocusability.AfterDescendants;
            }
        }
    }
}
