/*
 * Code-behind for a timeout settings page that builds its view model from the navigation object
 * and binds to it; if construction throws, the message goes to the console and no binding context
 * is set.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Evtetro.WMS.Desktop.ViewModel;

namespace Evtetro.WMS.Desktop.Views
{
    public partial class CognexTimeoutSettings : ContentPage
    {
        CognexTimeoutViewModel vm;

        public CognexTimeoutSettings()
        {
            InitializeComponent();

        }

        public CognexTimeoutSettings(INavigation nav)
        {
            InitializeComponent();
            try
            {
                vm = new CognexTimeoutViewModel(nav);

                this.BindingContext = vm;

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

        }

    }
}
