/*
 * Builds the "Advanced" menu page. The page grid gets the header in row 0, the info bar in row 3
 * and the toolbar in row 4, all made by MainForm helpers. A six-by-six button grid is then filled
 * and placed in row 2. Each image button's command calls DesktopClient.RunApplication with an
 * application key and two empty strings. Company and profile settings decide which buttons are
 * created and which are enabled. They are read once, at construction. The form also speaks a short
 * phrase each time it appears.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.Models;
using Evtetro.WMS.Desktop.Scanners;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Forms
{
  public class AdvForm : MainForm
  {
    /// <summary>
    /// Page-level layout grid. Row 0 holds the header, row 2 the menu grid, row 3 the info bar and
    /// row 4 the toolbar; nothing is placed in row 1 here.
    /// </summary>
    private Grid _homeGrid;
    private StackLayout _toolbar;

    /// <summary>
    /// The whole screen is built once here. Enabled and Text get plain values rather than bindings,
    /// so later changes to DeviceSettings are not reflected until a new AdvForm is created.
    /// </summary>
    public AdvForm() : base("Advanced")
    {
      ShowAppScreen();
    }

    private void ShowAppScreen()
    {
      _homeGrid = this.CreateContentGrid(true);
      var ctrlHeader = this.CreateHeaderGrid();

      // Child views that have no binding context of their own inherit this app-wide header model,
      // so the header and info bar added below see the same shared data.
      BindingContext = DesktopClient.AppHeaderModel;

      _toolbar = this.CreateToolBar();
      _homeGrid.Children.Add(ctrlHeader, 0, 0);
      _homeGrid.Children.Add(_toolbar, 0, 4);
      _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
      // The page content is set before the menu grid exists. That grid joins _homeGrid only at the
      // end of this method, after every button has been added.
      Content = _homeGrid;

      // Six equal star rows and six equal star columns, so each cell gets one sixth of the height
      // and width left after the 5-unit row spacing.
      _grid = new Grid
      {
        VerticalOptions = LayoutOptions.Fill,
        RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
        ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
        RowSpacing = 5
      };

      // Always added. The & operator on two bools evaluates both operands and gives the same
      // result as &&, so the button is enabled only when the profile allows BOM work and the
      // company's BOM setup is enabled.
      EvtetroImageButton bomBtn = new EvtetroImageButton
      {
        Text = "BOM Assembly",
        FontSize = GridButtonFontSize,
        Source = "Assembly.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("Assembly", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowBillOfMaterialsActivities & DeviceSettings.CurrentCompany.BOMSetup.Enabled
      };
      AddButton(bomBtn);

      // The SBOM button exists only when the profile allows scheduled BOM work. Its Enabled
      // repeats that check, so once shown it depends only on BOMSetup.Enabled. For example, a
      // profile that allows SBOM with BOMSetup.Enabled false shows a disabled button.
      if (DeviceSettings.CurrentProfile.AllowScheduledBillOfMaterialsActivities)
      {
        EvtetroImageButton sbomBtn = new EvtetroImageButton
        {
          Text = "SBOM Assembly",
          FontSize = GridButtonFontSize,
          Source = "sbom_red.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("SBOM", "", "");
          }),
          Enabled = DeviceSettings.CurrentProfile.AllowScheduledBillOfMaterialsActivities & DeviceSettings.CurrentCompany.BOMSetup.Enabled
        };
        AddButton(sbomBtn);
      }

      // This is an ordinal, case-sensitive string comparison, so a value such as "acs" hides the
      // whole pallet group: four buttons, or five with pallet receiving. Inside the group each
      // button is enabled only when pallets are on and the matching profile permission is set.
      if (DeviceSettings.CurrentCompany.MultiBinType == "ACS")
      {
        EvtetroImageButton btnCreatePallet = new EvtetroImageButton
        {
          Text = "New Pallet",
          FontSize = GridButtonFontSize,
          Source = "pallet_assembly.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("CreatePallet", "", "");
          }),
          Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.CurrentProfile.AllowPalletAssemblies
        };
        AddButton(btnCreatePallet);

        EvtetroImageButton btnDissemblyPallet = new EvtetroImageButton
        {
          Text = "Disassemble Pallet",
          FontSize = GridButtonFontSize,
          Source = "pallet_DisAssembly.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("DisassemblePallet", "", "");
          }),
          Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.CurrentProfile.AllowPalletDisassembly
        };
        AddButton(btnDissemblyPallet);

        EvtetroImageButton btnPalletTransfer = new EvtetroImageButton
        {
          Text = "Pallet Transfer",
          FontSize = GridButtonFontSize,
          Source = "pallet_jack_transfers.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PalletTransfers", "", "");
          }),
          Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.CurrentProfile.AllowPalletTransfers
        };
        AddButton(btnPalletTransfer);

        // This extra device flag must be set for the receipt button to appear. Its Enabled checks
        // only PalletOn, with no profile permission, and it reuses the New Pallet image.
        if (DeviceSettings.HasPalletReceiving4BT)
        {
          EvtetroImageButton btnPalletReceiving = new EvtetroImageButton
          {
            Text = "Pallet Receipt",
            FontSize = GridButtonFontSize,
            Source = "pallet_assembly.png",
            Command = new Command(task =>
            {
              DesktopClient.RunApplication("PalletReceipt", "", "");
            }),
            Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn
          };
          AddButton(btnPalletReceiving);
        }

        EvtetroImageButton btnBuildPallet = new EvtetroImageButton
        {
          Text = "Pallet on Pallet",
          FontSize = GridButtonFontSize,
          Source = "build_pallet.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("BuildPallet", "", "");
          }),
          Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.CurrentProfile.AllowPalletOnPallet
        };
        AddButton(btnBuildPallet);
      }

      // Added for every company type, outside the ACS block; only the RMA profile permission
      // decides whether it is enabled.
      EvtetroImageButton rmaBtn = new EvtetroImageButton
      {
        Text = "RMA Receipt",
        FontSize = GridButtonFontSize,
        Source = "Inventory_Receipts.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("RMAReceipt", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowRMAActivities
      };
      AddButton(rmaBtn);

      // The condition here is the same as the button's Enabled, so whenever the button appears it
      // is enabled. With pallets off, it is hidden rather than shown disabled.
      if (DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasPalletWeight)
      {
        EvtetroImageButton btnPalletWeight = new EvtetroImageButton
        {
          Text = "Pallet Weight",
          FontSize = GridButtonFontSize,
          Source = "pallet_weight.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PalletWeight", "", "");
          }),
          Enabled = DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasPalletWeight
        };
        AddButton(btnPalletWeight);
      }

      // Depends only on the device flag. It does not check PalletOn or the ACS bin type, and it is
      // always enabled when shown.
      if (DeviceSettings.HasPalletDimensions)
      {
        EvtetroImageButton btnPalletDimensions = new EvtetroImageButton
        {
          Text = "Pallet Dimensions",
          FontSize = GridButtonFontSize,
          Source = "pallet_dimension.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PalletDimensions", "", "");
          }),
          Enabled = true
        };
        AddButton(btnPalletDimensions);
      }

      _homeGrid.Children.Add(_grid, 0, 2);
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      // The call is not awaited, so OnAppearing returns while the speech may still be running.
      // base.OnAppearing has already run before the speech starts.
      DesktopClient.SpeakTextAsync("advanced applications", true);
    }

  }
}
