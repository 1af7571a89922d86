/*
 * Builds the Physical Counts menu page with the same layout as the other menu forms: header in row
 * 0, a 6-by-6 button grid in row 2, info bar in row 3, toolbar in row 4. Unlike the receiving
 * menu, each count button is added only when its profile permission holds, so a disallowed
 * activity is absent rather than disabled. Count By Item and Count By Bin leave Enabled unset;
 * only Count By Card is further gated by live mode.
 */
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Forms;

namespace Evtetro.WMS.Desktop.Forms
{
    public class PhysicalCountsForm : MainForm
    {
        private Grid _homeGrid;
        private StackLayout _toolbar;

        public PhysicalCountsForm() : base("Physical Counts")
        {
            ShowAppScreen();
        }

        private void ShowAppScreen()
        {
            _homeGrid = this.CreateContentGrid(true);
            Grid headerGrid = this.CreateHeaderGrid();
            // Controls added to the home grid inherit this context, so header bindings read the
            // shared app header model.
            BindingContext = DesktopClient.AppHeaderModel;
            _toolbar = this.CreateToolBar();

            _homeGrid.Children.Add(headerGrid, 0, 0);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            _homeGrid.Children.Add(_toolbar, 0, 4);
            Content = _homeGrid;

            // Six equal star rows and columns; attached to the page only after the conditional
            // buttons are added.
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

            // Count By Item appears only when physical counting is allowed for the current
            // profile.
            if (Services.DeviceSettings.CurrentProfile.AllowPhysicalCountActivities)
            {
                EvtetroImageButton countByItemButton = new EvtetroImageButton
                {
                    Text = "Count By Item",
                    FontSize = GridButtonFontSize,
                    Source = "Physical_Count.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("PhysicalCount"); })
                };
                AddButton(countByItemButton);
            }

            // Bin counting requires the company's MultiBinType to equal exactly "ACS"
            // (case-sensitive ordinal compare; a null value gives false) and the bin count
            // permission.
            if (Services.DeviceSettings.CurrentCompany.MultiBinType == "ACS" && Services.DeviceSettings.CurrentProfile.AllowBinCountActivities)
            {
                EvtetroImageButton countByBinButton = new EvtetroImageButton
                {
                    Text = "Count By Bin",
                    FontSize = GridButtonFontSize,
                    Source = "PhysicalBinCounts.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("PhysicalCountByBin"); })
                };
                AddButton(countByBinButton);
            }

            // Shown whenever the profile allows card counts, but usable only in live mode; offline
            // it appears disabled.
            if (Services.DeviceSettings.CurrentProfile.AllowPhysicalCountByCardActivities)
            {
                EvtetroImageButton countByCardButton = new EvtetroImageButton
                {
                    Text = "Count By Card",
                    FontSize = GridButtonFontSize,
                    Source = "clipboard_red.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("PhysicalCountByCard"); }),
                    Enabled = DesktopClient.AppHeaderModel.IsLiveMode
                };
                AddButton(countByCardButton);
            }

            _homeGrid.Children.Add(_grid, 0, 2);
        }

        /// <summary>
        /// Speaks the menu name on every appearance, after the base page handling.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DesktopClient.SpeakTextAsync("physical count applications");
        }
    }
}
