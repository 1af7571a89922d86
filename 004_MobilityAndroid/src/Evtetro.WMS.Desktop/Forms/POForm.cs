/*
 * Builds the Purchase receiving menu page. The constructor lays out a content grid with the header
 * in row 0, a 6-by-6 button grid in row 2, the info bar in row 3 and the toolbar in row 4, then
 * fills the button grid with receiving activities. Each button runs a named application through
 * DesktopClient.RunApplication and is enabled only when the device profile permits it and the
 * client is in live mode or the company allows PO sync for the warehouse. The container and OTW
 * buttons are added only when their profile flags are on.
 */
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Forms
{
    public class POForm : MainForm
    {
        private Grid _homeGrid;
        private StackLayout _toolbar;

        public POForm() : base ("Purchase")
        {
            ShowAppScreen();
        }

        private void ShowAppScreen()
        {
            _homeGrid = this.CreateContentGrid(true);
            Grid headerGrid = this.CreateHeaderGrid();
            // Children added below inherit this context, so header and toolbar bindings read from
            // the shared app header model.
            BindingContext = DesktopClient.AppHeaderModel;
            _toolbar = this.CreateToolBar();

            _homeGrid.Children.Add(headerGrid, 0, 0);
            _homeGrid.Children.Add(_toolbar, 0, 4);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            Content = _homeGrid;

            // Six equal star rows and columns with 5 units of row spacing; the grid is attached to
            // row 2 only after all buttons are added.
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

            // Enabled needs both PO activity permissions plus live mode or warehouse PO sync; e.g.
            // offline with EnablePOSyncForWarehouse false disables it even when the profile allows
            // receiving.
            EvtetroImageButton receiveButtonForOrder = new EvtetroImageButton
            {
                Text = "by Order",
                FontSize = GridButtonFontSize,
                Source = "ReceiveByOrder.png",
                Command = new Command((task) => { DesktopClient.RunApplication("Receiving"); }),
                Enabled = Services.DeviceSettings.CurrentProfile.AllowPurchaseOrdersActivities && Services.DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingByOrder && (DesktopClient.AppHeaderModel.IsLiveMode || Services.DeviceSettings.CurrentCompany.EnablePOSyncForWarehouse)
            };
            AddButton(receiveButtonForOrder);


            EvtetroImageButton receiveButtonForItem = new EvtetroImageButton
            {
                Text = "by Item",
                FontSize = GridButtonFontSize,
                Source = "ReceiveByItem.png",
                Command = new Command((task) => { DesktopClient.RunApplication("ReceivingByItem"); }),
                Enabled = Services.DeviceSettings.CurrentProfile.AllowPurchaseOrdersActivities && Services.DeviceSettings.CurrentProfile.AllowPurchaseOrderReceivingByItem && (DesktopClient.AppHeaderModel.IsLiveMode || Services.DeviceSettings.CurrentCompany.EnablePOSyncForWarehouse)
            };
            AddButton(receiveButtonForItem);


            // Inside this block EnableContainerReceipts is already true, so Enabled depends only
            // on live mode or warehouse PO sync.
            if (Services.DeviceSettings.CurrentProfile.EnableContainerReceipts)
            {
                EvtetroImageButton receiveButtonForContainer = new EvtetroImageButton
                {
                    Text = "by Container",
                    FontSize = GridButtonFontSize,
                    Source = "Container_Truck.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("ContainerReceiving"); }),
                    Enabled = Services.DeviceSettings.CurrentProfile.EnableContainerReceipts && (DesktopClient.AppHeaderModel.IsLiveMode || Services.DeviceSettings.CurrentCompany.EnablePOSyncForWarehouse)
                };
                AddButton(receiveButtonForContainer);
            }


            // Same pattern as the container button: the profile flag decides whether the button
            // exists, live mode or PO sync decides whether it responds.
            if (Services.DeviceSettings.CurrentProfile.AllowReceiveOTWPalletsActivities)
            {
                EvtetroImageButton receiveButtonForOTW = new EvtetroImageButton
                {
                    Text = "by OTW",
                    FontSize = GridButtonFontSize,
                    Source = "ReceiveOTW.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("OTWReceiving"); }),
                    Enabled = Services.DeviceSettings.CurrentProfile.AllowReceiveOTWPalletsActivities && (DesktopClient.AppHeaderModel.IsLiveMode || Services.DeviceSettings.CurrentCompany.EnablePOSyncForWarehouse)
                };
                AddButton(receiveButtonForOTW);
            }

            _homeGrid.Children.Add(_grid, 0, 2);
        }

        /// <summary>
        /// Announces the menu by speech each time the page appears, not only on first construction.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DesktopClient.SpeakTextAsync("Receiving applications");
        }
    }
}
