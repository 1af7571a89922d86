/*
 * Shows the transfers menu page. The page is a content grid holding the header, the info bar and
 * the toolbar, with a six-by-six button grid placed in its third row. Which buttons appear, and
 * whether the pallet button is enabled, depends on the device's current profile and the company's
 * pallet setup. Each button asks DesktopClient to run the named application. All layout is built
 * once in the constructor, and the page speaks its name each time it appears.
 */
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public class TransfersForm : MainForm
    {
        private Grid _homeGrid;
        private StackLayout _toolbar;

        public TransfersForm() : base("Transfers")
        {
            ShowAppScreen();
        }

        private void ShowAppScreen()
        {
            // The content grid's rows 0, 3 and 4 are filled right away; row 2 gets the button grid
            // only at the end, once its buttons are added.
            _homeGrid = this.CreateContentGrid(true);
            Grid headerGrid = this.CreateHeaderGrid();
            // The header's bindings resolve against DesktopClient.AppHeaderModel, which is set as
            // the page's binding context before the toolbar is created.
            BindingContext = DesktopClient.AppHeaderModel;
            _toolbar = this.CreateToolBar();

            _homeGrid.Children.Add(headerGrid, 0, 0);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            _homeGrid.Children.Add(_toolbar, 0, 4);
            Content = _homeGrid;

            // _grid is assigned before any AddButton call and added to the page only after them.
            // Its six equal star rows and columns give each cell one sixth of the width and one
            // sixth of the height.
            _grid = new Grid()
            {
                VerticalOptions = LayoutOptions.Fill,
                RowDefinitions =
                {
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition{ Height = new GridLength(1, GridUnitType.Star) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) }
                },
                RowSpacing = 5
            };

            // The Transfers button is left out entirely unless the profile allows inventory
            // transfers. The pallet button below is always added, with only its Enabled value
            // taken from the settings.
            if (DeviceSettings.CurrentProfile.AllowInventoryTransfersActivities)
            {
                EvtetroImageButton transfersButton = new EvtetroImageButton
                {
                    Text = "Transfers",
                    FontSize = GridButtonFontSize,
                    Source = "Transfers.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("Transfers"); })
                };
                AddButton(transfersButton);
            }

            // This button is enabled only when pallets are on for the company and the profile also
            // allows pallet transfers. For example, PalletOn true with AllowPalletTransfers false
            // gives a present but disabled button. RunApplication is called here with two extra
            // empty strings.
            EvtetroImageButton palletTransfersButton = new EvtetroImageButton
            {
                Text = "Pallet Transfers",
                FontSize = GridButtonFontSize,
                Source = "pallet_jack_transfers.png",
                Command = new Command((task) => { DesktopClient.RunApplication("PalletTransfers", "", ""); }),
                Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.CurrentProfile.AllowPalletTransfers
            };
            AddButton(palletTransfersButton);

            // The button grid goes into row 2, between the header in row 0 and the info bar in row
            // 3.
            _homeGrid.Children.Add(_grid, 0, 2);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The page's name is spoken on every appearance, after the base handling has run.
            DesktopClient.SpeakTextAsync("transfer applications", true);
        }
    }
}
