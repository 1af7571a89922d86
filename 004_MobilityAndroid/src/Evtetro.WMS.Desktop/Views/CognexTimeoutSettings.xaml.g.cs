// Stands in for the code the XAML compiler generates from CognexTimeoutSettings.xaml (not in the tree).
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Views
{
    public partial class CognexTimeoutSettings
    {
        private void InitializeComponent()
        {
            Title = "Scanner Timeout";
            Content = new StackLayout { Padding = new Thickness(10) };
        }
    }
}
