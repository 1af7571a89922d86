using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.ViewModel
{
    /// <summary>
    /// View model of the Cognex scanner timeout settings page.
    /// </summary>
    public class CognexTimeoutViewModel
    {
        private readonly INavigation _navigation;

        /// <summary>
        /// Keeps the page's navigation, as the Cognex settings view model does.
        /// </summary>
        public CognexTimeoutViewModel(INavigation navigation)
        {
            _navigation = navigation;
        }
    }
}
