// Stands in for the code the XAML compiler generates from CognexSettings.xaml (not in the tree): the page shows the reader's type.
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Views
{
    public partial class CognexSettings
    {
        private void InitializeComponent()
        {
            Title = "Scanner Settings";
            var deviceType = new Label();
            deviceType.SetBinding(Label.TextProperty, "DeviceType");
            var stack = new StackLayout { Padding = new Thickness(10) };
            stack.Children.Add(new Label { Text = "Device Type" });
            stack.Children.Add(deviceType);
            Content = stack;
        }
    }
}
