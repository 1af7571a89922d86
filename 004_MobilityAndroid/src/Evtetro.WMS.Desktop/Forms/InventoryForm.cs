/*
 * Builds the Inventory menu page, which holds a header, an info bar, a toolbar and a 6 by 6 button
 * grid. Each button launches one inventory application through DesktopClient.RunApplication. Which
 * buttons exist, and which are enabled, is decided once, during construction, from DeviceSettings
 * flags on the current profile, the current user's WMS profile and two device capabilities. Each
 * time the page appears, it also speaks a short announcement.
 */
using Xamarin.Forms;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Forms;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Forms
{
    public class InventoryForm: MainForm
    {
        private Xamarin.Forms.Grid _homeGrid;
        private StackLayout _toolbar;

        /// <summary>
        /// The title goes to the MainForm constructor and the layout is built right away.
        /// OnAppearing does not rebuild it, so settings that change later take effect only on a new
        /// InventoryForm.
        /// </summary>
        public InventoryForm():base("Inventory")
        {
            ShowAppScreen();
        }

        void ShowAppScreen()
        {
            // Rows used in the content grid are 0 for the header, 2 for the button grid, 3 for the
            // info bar and 4 for the toolbar; this method puts nothing in row 1.
            _homeGrid = this.CreateContentGrid(true);
            Xamarin.Forms.Grid headergrid = this.CreateHeaderGrid();
            // BindingContext passes down to child views, so the header, info bar and toolbar bind
            // to the shared DesktopClient.AppHeaderModel whether they were created before or after
            // this line.
            this.BindingContext = DesktopClient.AppHeaderModel;
            _toolbar = this.CreateToolBar();

            _homeGrid.Children.Add(headergrid, 0, 0);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            _homeGrid.Children.Add(_toolbar, 0, 4);
            // Content is set before the button grid exists; the grid joins _homeGrid at the end of
            // this method.
            Content = _homeGrid;

            // _grid is not declared in this class, so it comes from MainForm. Six equal star rows
            // and columns give 36 same-size cells, which is more than the ten buttons this method
            // can add at most; at least three are always added (receipts, issues and alias item).
            _grid = new Xamarin.Forms.Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                RowDefinitions =
                        {
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        },
                 RowSpacing = 5,
            };

            // Every command ignores its parameter and passes only an application name and two
            // empty strings to RunApplication. Receipts and issues are always added, and the
            // profile flag sets only Enabled, so a user without the permission still sees the
            // button greyed out.
            var invreceipts = new EvtetroImageButton()
            {
                Text = "Inv Receipts",
                FontSize = base.GridButtonFontSize,
                Source = "Inventory_Receipts.png",
                Command = new Command((task) => DesktopClient.RunApplication("InventoryReceipt", "", "")),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryReceiptsActivities
            };
            base.AddButton(invreceipts);
            var invissues = new EvtetroImageButton()
            {
                Text = "Inv Issues",
                FontSize = base.GridButtonFontSize,
                Source = "Inventory_Issues.png",
                Command = new Command((task) => DesktopClient.RunApplication("InventoryIssues", "", "")),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryIssuesActivities
            };
            base.AddButton(invissues);
            // The check that decides whether the button is added reads CurrentUser.WMSProfile, but
            // Enabled reads CurrentProfile. When the two flags differ, the button is either absent
            // or shown disabled.
            if (DeviceSettings.CurrentUser.WMSProfile.AllowInventoryAdjustmentsActivities)
            {
                var invadj = new EvtetroImageButton()
                {
                    Text = "Inv Adjust",
                    FontSize = base.GridButtonFontSize,
                    Source = "Inventory_Adjustments.png",
                    Command = new Command((task) => DesktopClient.RunApplication("InventoryAdjustments", "", "")),
                    Enabled = DeviceSettings.CurrentProfile.AllowInventoryAdjustmentsActivities
                };
                base.AddButton(invadj);
            }
            // Both validation buttons depend only on the HasSymeNex device flag and never set
            // Enabled, so they keep the button's default state.
            if (DeviceSettings.HasSymeNex)
            {

                var validateitems = new EvtetroImageButton()
                {
                    Text = "Validate Item",
                    FontSize = base.GridButtonFontSize,
                    Source = "barcode_laser.png",
                    Command = new Command((task) => DesktopClient.RunApplication("ValidateItem", "", "")),
                };
                base.AddButton(validateitems);

                var validateproduction = new EvtetroImageButton()
                {
                    Text = "Validate Production",
                    FontSize = base.GridButtonFontSize,
                    Source = "PhysicalBinCounts.png",
                    Command = new Command((task) => DesktopClient.RunApplication("ValidateProduction", "", "")),
                };
                base.AddButton(validateproduction);

            }
            // Direct To Invoice depends only on the HasSolraNor device flag, with no profile
            // permission involved.
            if (DeviceSettings.HasSolraNor)
            {
                var dit = new EvtetroImageButton()
                {
                    Text = "Direct To Invoice",
                    FontSize = base.GridButtonFontSize,
                    Source = "ReceiveByItem.png",
                    Command = new Command((task) => DesktopClient.RunApplication("DIT", "", "")),
                };
                base.AddButton(dit);
            }
            // Like receipts and issues, Alias Item is always present, and only its Enabled state
            // follows the profile.
            var aliasitem = new EvtetroImageButton()
            {
                Text = "Alias Item",
                Source = "barcode_laser.png",
                Command = new Command((task) => DesktopClient.RunApplication("ItemAlias", "", "")),
                FontSize = base.GridButtonFontSize,
                Enabled = DeviceSettings.CurrentProfile.AllowAliasItemActivities
            };
            base.AddButton(aliasitem);
            // Job Issues, Quick Print and Verification are added only when allowed, so a failed
            // check leaves them out entirely rather than disabled. Quick Print is gated by the
            // option key "MIS_QUICK_PRINT" instead of a boolean property.
            if (DeviceSettings.CurrentProfile.AllowInventoryJobIssues)
            {
                var jobissues = new EvtetroImageButton()
                {
                    Text = "Job Issues",
                    Source = "Job_Issues.png",
                    Command = new Command((task) => DesktopClient.RunApplication("JobIssues", "", "")),
                    FontSize = GridButtonFontSize,
                };
                base.AddButton(jobissues);
            }
            if (DeviceSettings.CurrentProfile.HasOptionKey("MIS_QUICK_PRINT"))
            {
                var quickprint = new EvtetroImageButton()
                {
                    Text = "Quick Print",
                    Source = "alias_item.png",
                    Command = new Command((task) => DesktopClient.RunApplication("QuickPrint", "", "")),
                    FontSize = GridButtonFontSize,
                    Enabled = true
                };
                base.AddButton(quickprint);
            }
            if (DeviceSettings.CurrentProfile.AllowInventoryVerificationActivities)
            {
                var verification = new EvtetroImageButton()
                {
                    Text = "Verification",
                    Source = "Verification.png",
                    Command = new Command((task) => DesktopClient.RunApplication("Verification", "", "")),
                    FontSize = GridButtonFontSize,
                    Enabled = true
                };
                base.AddButton(verification);
            }
            // The button grid is attached to row 2 last, after every button has been passed to
            // AddButton.
            _homeGrid.Children.Add(_grid, 0, 2);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs after base.OnAppearing on every appearance, not just the first, so the
            // announcement repeats whenever the page is shown again.
            DesktopClient.SpeakTextAsync("inventory applications", true, false);
        }

    }
}
