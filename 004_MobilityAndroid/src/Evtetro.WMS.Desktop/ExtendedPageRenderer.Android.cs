/*
 * Registers ExtendedPageRenderer as the Android renderer for ExtendedPage; it adds nothing to the
 * standard PageRenderer.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Evtetro.WMS.Desktop;
using Android.Content;
using Android.Provider;
using Android.Views.InputMethods;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Acr.UserDialogs;

[assembly: ExportRenderer(typeof(ExtendedPage), typeof(ExtendedPageRenderer))]
namespace Evtetro.WMS.Desktop
{
    public class ExtendedPageRenderer : PageRenderer
    {
        public ExtendedPageRenderer()
        {
        }
    }
}
