// Stands in for the code the XAML compiler generates from CheckBoxLabel.xaml: the x:Name fields and InitializeComponent.
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Controls
{
    public partial class CheckBoxLabel
    {
        private FontAwesomeIcon chkbx;
        private Label lbl;

        private void InitializeComponent()
        {
            chkbx = new FontAwesomeIcon();
            lbl = new Label();
            var stack = new StackLayout { Orientation = StackOrientation.Horizontal };
            stack.Children.Add(chkbx);
            stack.Children.Add(lbl);
            Content = stack;
        }
    }
}
