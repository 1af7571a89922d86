/*
 * Starts, switches and stacks the app's screens, and builds the home screen's grid of launch
 * buttons. RunApplication logs off when Login is asked for while a user is logged in, and blocks
 * keys that are not cleared for offline use. Otherwise it finds or registers the instance in
 * DesktopClient.Applications, pushes the previous current app onto AppDeck, initialises and
 * navigates to the new page, then refreshes the view and calls FormLoadedAsync. The home builders
 * replace _grid inside _homeGrid with a fresh 6x6 star grid of image buttons, each of which calls
 * DesktopClient.RunApplication with a key. ShowHomeAppScreen picks the layout from DeviceSettings
 * flags.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
        /// <summary>
        /// Opens the app registered under appKey; firstFieldName and firstFieldValue go to its
        /// Init. With resume true, the current app is not stacked and Init is skipped, so an
        /// existing instance keeps its state. With useNewInstance true (the default), a cached
        /// instance is dropped so RegisterApps builds a fresh one.
        /// </summary>
        public async Task RunApplication(string appKey, string firstFieldName = "", string firstFieldValue = "", bool resume = false, bool useNewInstance = true)
        {
            Evtetro.Common.LogWriterClass.WriteLog($"RunApplication({appKey}, {firstFieldName}, {firstFieldValue}, {resume}, {useNewInstance}", $"Enter method: {DateTime.Now}", "");
            // Asking for Login while a user with an ERP code is logged in works as a logoff toggle
            // rather than opening the Login screen again.
            if (appKey == "Login" && !string.IsNullOrEmpty(DeviceSettings.CurrentUser.ERPCode) &&
                DeviceSettings.CurrentUser.LoggedIn)
            {
                // The label is captured before CurrentUser is replaced below; an empty Name
                // becomes null through EmptyStringToNull, so the ERP code is spoken instead.
                string userLabel = DeviceSettings.CurrentUser.Name.EmptyStringToNull() ?? DeviceSettings.CurrentUser.ERPCode;
                bool hasBeenLoggedOff = await DesktopClient.LogoffSageUser();
                // If the logoff call returns false, nothing is reset and the method falls through
                // to launch Login the normal way.
                if (hasBeenLoggedOff)
                {
                    DeviceSettings.CurrentUser.LoggedIn = false;
                    DesktopClient.LoginPerformed = false;
                    DeviceSettings.CurrentUser = new WMSUser();

                    if (DesktopClient.activeTextBox != null)
                    {
                        DesktopClient.activeTextBox.Handled = true;
                    }

                    // ToArray takes a snapshot first, because removing entries from a dictionary
                    // while enumerating it throws. Launcher is kept, and every other app must be
                    // registered again on its next launch.
                    foreach (var applicationKvp in DesktopClient.Applications.Where(a => a.Key != "Launcher").ToArray())
                    {
                        DesktopClient.Applications.Remove(applicationKvp.Key);
                    }
                    await DesktopClient.SpeakTextAsync($"{userLabel} has been logged out!");
                    await CloseApplication();
                    Evtetro.Common.LogWriterClass.WriteLog($"RunApplication({appKey}, {firstFieldName}, {firstFieldValue}, {resume}, {useNewInstance}", $"Exit method: {DateTime.Now}", "");
                    return;
                }
            }
            // In offline mode only the keys listed in IsOfflineModeAllowed can run; a failing
            // message box is logged, and the method still returns without launching.
            if (!DesktopClient.AppHeaderModel.IsLiveMode && !IsOfflineModeAllowed(appKey))
            {
                try
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", "Application is not configured to work in OFFLINE mode", false, false, false);
                }
                catch (Exception ex)
                {
                    Evtetro.Common.LogWriterClass.WriteErrorLog($"RunApplication({appKey}, {firstFieldName}, {firstFieldValue}, {resume}, {useNewInstance}", ex, "Application is not configured to work in OFFLINE mode");
                }

                Evtetro.Common.LogWriterClass.WriteLog($"RunApplication({appKey}, {firstFieldName}, {firstFieldValue}, {resume}, {useNewInstance}", $"Exit method: {DateTime.Now}", "");
                return;
            }

            if (DesktopClient.Applications.ContainsKey(appKey))
            {

                // Asking for the app that is already current does nothing. The key match here
                // ignores case, so "inquiry" while "Inquiry" is current also returns early.
                if (DesktopClient.CurrentApplication != null && appKey.Equals(DesktopClient.CurrentApplication.Key, StringComparison.OrdinalIgnoreCase))
                {
                    Evtetro.Common.LogWriterClass.WriteLog($"RunApplication({appKey}, {firstFieldName}, {firstFieldValue}, {resume}, {useNewInstance}", $"Exit method: {DateTime.Now}", "");
                    return;
                }
                // Dropping the cached instance makes the registration step below create a new one;
                // with useNewInstance false, the existing object and its state are reused.
                if (useNewInstance)
                {
                    DesktopClient.Applications.Remove(appKey);
                }
            }

            if (!DesktopClient.Applications.ContainsKey(appKey))
            {
                // RegisterApps is expected to add appKey; if it does not, the else-if branch below
                // applies and the current app stays current.
                RegisterApps(appKey);
            }

            // The outgoing app is kept on AppDeck so it can be returned to later; when resuming,
            // the deck is not grown.
            if (DesktopClient.CurrentApplication != null && !resume)
            {
                DesktopClient.AppDeck.Push(DesktopClient.CurrentApplication);
            }

            if (DesktopClient.Applications.ContainsKey(appKey))
            {
                DesktopClient.CurrentApplication = DesktopClient.Applications[appKey];
                if (!resume)
                {
                    await DesktopClient.CurrentApplication.Init(firstFieldName, firstFieldValue);
                }
            }
            else if (DesktopClient.CurrentApplication.Key == "PrintPrepare")
            {
                // The key could not be registered, so CurrentApplication is unchanged; only a
                // current PrintPrepare app is re-initialised with the given field name and value.
                await DesktopClient.CurrentApplication.Init(firstFieldName, firstFieldValue);
            }
            // app is either the newly selected app or the unchanged current one, and the rest of
            // the method works on it.
            EvtetroApplication app = DesktopClient.CurrentApplication;
            Evtetro.Common.LogWriterClass.WriteLog($"Run Application", $" '{app.Key}'", "");
            await DesktopClient.SpeakTextAsync(app.Title);

            try
            {
                // An empty back-button title on this page means the pushed app's back button shows
                // no text.
                NavigationPage.SetBackButtonTitle(this, "");
                // A failed push is logged and swallowed, so UpdateApplicationViewAsync and
                // FormLoadedAsync still run even if the page did not appear.
                await Navigation.PushAsync(app);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error pushing app {0}: {1}", DesktopClient.CurrentApplication.Key, ex.Message);
                Evtetro.Common.LogWriterClass.WriteErrorLog($"RunApplication", ex, "PushAsync" + app.Title);
            }

            try
            {
                await UpdateApplicationViewAsync();
            }
            catch (Exception ex)
            {
                Evtetro.Common.LogWriterClass.WriteErrorLog($"RunApplication=>UpdateApplicationViewAsync", ex, "None");
            }

            // This call is outside any try block, so its exceptions reach the caller of
            // RunApplication.
            await DesktopClient.CurrentApplication.FormLoadedAsync();
        }

        /// <summary>
        /// Whitelist of app keys allowed while not in live mode. The match is exact and
        /// case-sensitive, and any other key returns false; for example, "TruckLoad" from the
        /// SkyLine grid is refused offline.
        /// </summary>
        private bool IsOfflineModeAllowed(string key)
        {
            bool result = false;
            switch (key)
            {
                case "Login":
                case "Settings":
                case "Inquiry":
                case "Launcher":
                case "Transfers":
                case "InventoryAdjustments":
                case "PhysicalCount":
                case "PurchaseOrderReview":
                case "InventoryAdjustmentsReview":
                case "InventoryIssuesReview":
                case "Shipping":
                case "QuickPicking":
                case "PhysicalCountReview":
                case "PhysicalCountByBin":
                case "PhysicalCountByBinReview":
                case "InventoryIssues":
                case "InventoryReceipt":
                case "InventoryReceiptReview":
                case "ItemAlias":
                case "ReceivingByItem":
                case "Receiving":
                case "SalesOrderEntry":
                case "ValleyInventoryIssues":
                case "ShippingReview":
                case "TransfersReview":
                case "Invoicing":
                case "InvoicingReview":
                case "JobIssues":
                    result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds a fixed four-button layout by explicit cell spans rather than AddButton: a 2x2
        /// arrangement of buttons, each covering 3x3 cells of the 6x6 grid.
        /// </summary>
        private void ShowServiceHomeAppScreen()
        {
            try
            {
                // The previous grid is detached before a new one is created; any exception from
                // the removal is ignored.
                if (_grid != null)
                {
                    _homeGrid.Children.Remove(_grid);
                }
            }
            catch (Exception)
            {
            }

            _grid = new Grid { VerticalOptions = LayoutOptions.Fill };

            // Row definitions
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Six equal star columns, together with six equal star rows, split the grid into 36
            // equal cells, so the column and row spans below divide the space evenly.
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.RowSpacing = 5;

            // Each button stays visible but is disabled when the profile flag named in its
            // IsEnabled is false.
            EvtetroImageButton inquiryButton = new EvtetroImageButton { Text = "Inquiry", Source = "Item_Inquiry.png", FontSize = GridButtonFontSize, Command = new Command(task => DesktopClient.RunApplication("Inquiry")), IsEnabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities };
            EvtetroImageButton transfersButton = new EvtetroImageButton { Text = "Transfers", Source = "Transfers.png", FontSize = GridButtonFontSize, Command = new Command(task => DesktopClient.RunApplication("Transfers")), IsEnabled = DeviceSettings.CurrentProfile.AllowInventoryTransfersActivities };
            EvtetroImageButton physicalCountButton = new EvtetroImageButton { Text = "Phys Count", Source = "Physical_Count.png", FontSize = GridButtonFontSize, Command = new Command(task => DesktopClient.RunApplication("PhysicalCount")), IsEnabled = DeviceSettings.CurrentProfile.AllowPhysicalCountActivities };
            EvtetroImageButton issuesButton = new EvtetroImageButton { Text = "Issues", FontSize = GridButtonFontSize, Source = "Inventory_Issues.png", Command = new Command(task => DesktopClient.RunApplication("InventoryIssues")), IsEnabled = DeviceSettings.CurrentProfile.AllowInventoryIssuesActivities };


            // The overload takes left, right, top and bottom, with right and bottom exclusive, so
            // 0, 3, 0, 3 covers columns 0 to 2 and rows 0 to 2, the top-left quarter.
            _grid.Children.Add(inquiryButton, 0, 3, 0, 3);
            _grid.Children.Add(transfersButton, 3, 6, 0, 3);
            _grid.Children.Add(physicalCountButton, 0, 3, 3, 6);
            _grid.Children.Add(issuesButton, 3, 6, 3, 6);

            try
            {
                // The background image is taken out so the grid replaces it; a failed removal is
                // ignored.
                _homeGrid.Children.Remove(_backgroundImage);
            }
            catch (Exception)
            {
            }

            // The grid goes into column 0, row 2 of _homeGrid, the same slot the other home
            // builders use.
            _homeGrid.Children.Add(_grid, 0, 2);
        }

        /// <summary>
        /// Removes the current grid, then chooses a layout. SkyLine or SkyLine2 wins over
        /// Technimark, and the Mobility layout is the fallback when neither flag is set.
        /// </summary>
        private void ShowHomeAppScreen()
        {
            try
            {
                if (_grid != null)
                {
                    _homeGrid.Children.Remove(_grid);
                }
            }
            catch (Exception)
            {
            }

            if (DeviceSettings.HasSkyLine || DeviceSettings.HasSkyLine2)
            {
                ShowSkyLineHomeAppScreen();
                return;
            }

            if (DeviceSettings.HasTechnimark)
            {
                ShowTechimarkHomeAppScreen();
                return;
            }

            ShowMobilityHomeAppScreen();
        }

        /// <summary>
        /// SkyLine layout of four job and truck buttons. It does not detach the old _grid itself
        /// and relies on ShowHomeAppScreen having removed it first.
        /// </summary>
        private void ShowSkyLineHomeAppScreen()
        {
            // Reset to 0 before the AddButton calls that follow, so each rebuild starts its button
            // sequence from zero.
            _lastButton = 0;

            _grid = new Grid { VerticalOptions = LayoutOptions.Fill };

            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.RowSpacing = 5;

            // Only Truck Load is gated by a profile flag; the other three buttons in this layout
            // are always enabled.
            EvtetroImageButton truckLoadsButton = new EvtetroImageButton { Text = "Truck Load", FontSize = GridButtonFontSize, Source = "Shipping.png", Command = new Command(task => DesktopClient.RunApplication("TruckLoad")), IsEnabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities };
            AddButton(truckLoadsButton);

            EvtetroImageButton issueJobButton = new EvtetroImageButton { Text = "Issue to Job", FontSize = GridButtonFontSize, Source = "Receiving.png", Command = new Command(task => DesktopClient.RunApplication("JobIssue")) };
            AddButton(issueJobButton);

            EvtetroImageButton postJobButton = new EvtetroImageButton { Text = "Return from Job", FontSize = GridButtonFontSize, Source = "Post.png", Command = new Command(task => DesktopClient.RunApplication("JobReturn")) };
            AddButton(postJobButton);

            EvtetroImageButton unloadTruckButton = new EvtetroImageButton { Text = "UnLoad Truck", FontSize = GridButtonFontSize, Source = "Receiving_Truck.png", Command = new Command(task => DesktopClient.RunApplication("UnLoadTruck")) };
            AddButton(unloadTruckButton);

            try
            {
                _homeGrid.Children.Remove(_backgroundImage);
            }
            catch (Exception)
            {
                // ignored
            }

            _homeGrid.Children.Add(_grid, 0, 2);
        }

        /// <summary>
        /// Technimark layout with two buttons placed through AddButton. Like the SkyLine builder,
        /// it depends on the caller having removed the previous grid.
        /// </summary>
        private void ShowTechimarkHomeAppScreen()
        {
            _lastButton = 0;

            _grid = new Grid { VerticalOptions = LayoutOptions.Fill };

            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            _grid.RowSpacing = 5;

            EvtetroImageButton inquiryButton = new EvtetroImageButton { Text = "Inquiry", Source = "Item_Inquiry.png", FontSize = GridButtonFontSize, Command = new Command(task => DesktopClient.RunApplication("Inquiry")), IsEnabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities };
            AddButton(inquiryButton);

            // Consignment has no IsEnabled setting, so it stays enabled whatever the profile says.
            EvtetroImageButton consignmentButton = new EvtetroImageButton { Text = "Consignment", FontSize = GridButtonFontSize, Source = "Transfers.png", Command = new Command(task => DesktopClient.RunApplication("Consignment")) };
            AddButton(consignmentButton);

            try
            {
                _homeGrid.Children.Remove(_backgroundImage);
            }
            catch (Exception)
            {
                // ignored
            }

            // Placed at column 0, row 2 of _homeGrid, replacing the background image removed
            // above.
            _homeGrid.Children.Add(_grid, 0, 2);
        }
    }
}
