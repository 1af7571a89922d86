/*
 * Code-behind for a settings page that binds to a view model built from the navigation object,
 * unlocks the screen on construction, and reloads settings each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evtetro.WMS.Desktop.ViewModel;
using Evtetro.WMS.Desktop.ViewModel.ViewModelT;

namespace Evtetro.WMS.Desktop.Views
{   
	public partial class CognexSettings : ContentPage
    {
        CognexSettingsViewModel vm;

        public CognexSettings()
        {
			InitializeComponent();

		}

        public CognexSettings(INavigation nav)
		{
			InitializeComponent();

			this.BindingContext = vm = new CognexSettingsViewModel(nav);

            DesktopClient.UnlockScreen();
        }

        protected override void OnAppearing()
        {

            base.OnAppearing();
            // Only the INavigation constructor assigns vm.
            vm.GetSettings();

           
        }

    }
}
