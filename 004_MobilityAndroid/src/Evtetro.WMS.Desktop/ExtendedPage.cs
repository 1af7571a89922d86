using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The page type that ExtendedPageRenderer draws.
    /// </summary>
    public class ExtendedPage : ContentPage
    {
    }
}
