using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Base page of the EvtetroApplication screens.
    /// </summary>
    public class MyContentPage : ContentPage
    {
    }
}
