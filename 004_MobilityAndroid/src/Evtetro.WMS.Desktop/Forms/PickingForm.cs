/*
 * Builds the "Picking" menu page. It uses the same layout as the other menu forms: header, info
 * bar and toolbar from MainForm helpers, and a six-by-six button grid in row 2. Four core buttons
 * are always added, each enabled by the general picking permission plus a specific one from
 * DeviceSettings.CurrentProfile. The remaining buttons are created only when their conditions
 * hold, mostly flags on DeviceSettings.CurrentUser.WMSProfile. They set no Enabled value and so
 * keep the control's default. Each command launches a named application through
 * DesktopClient.RunApplication with empty arguments.
 */
using Acr.UserDialogs;
using System;
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.Scanners;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Forms
{
  public class PickingForm : MainForm
  {
    private Grid _homeGrid;
    private StackLayout _toolbar;

    public PickingForm() : base("Picking")
    {
      ShowAppScreen();
    }

    private void ShowAppScreen()
    {
      _homeGrid = this.CreateContentGrid(true);
      var ctrlHeader = this.CreateHeaderGrid();

      // Child views without their own binding context inherit this shared header model.
      BindingContext = DesktopClient.AppHeaderModel;

      _toolbar = this.CreateToolBar();
      _homeGrid.Children.Add(ctrlHeader, 0, 0);
      _homeGrid.Children.Add(_toolbar, 0, 4);
      _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
      Content = _homeGrid;

      // Six equal star rows and columns with 5 units between rows; the grid is attached to row 2
      // of the page only after all buttons are added.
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

      // The first four buttons are always added. Each needs both AllowPickingActivities and its
      // own sales-order permission to be enabled, so a profile with picking off shows all four
      // disabled.
      EvtetroImageButton waveBtn = new EvtetroImageButton
      {
        Text = "Wave Picking",
        FontSize = GridButtonFontSize,
        Source = "shopping_cart_many.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("WavePicking", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowPickingActivities && DeviceSettings.CurrentProfile.AllowSalesOrderPickingWavePick
      };
      AddButton(waveBtn);

      var orderBtn = new EvtetroImageButton
      {
        Text = "Order Picking",
        FontSize = GridButtonFontSize,
        Source = "shopping_cart_red.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("OrderPicking", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowPickingActivities && DeviceSettings.CurrentProfile.AllowSalesOrderPickingOrderPicking
      };
      AddButton(orderBtn);

      var quickPickBtn = new EvtetroImageButton
      {
        Text = "Quick Picking",
        FontSize = GridButtonFontSize,
        Source = "shopping_basket_red.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("QuickPicking", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowPickingActivities && DeviceSettings.CurrentProfile.AllowSalesOrderPickingQuickPicking
      };
      AddButton(quickPickBtn);

      // Only the label changes with the HasSyrovio_Auto flag. Both labels launch the same
      // "ConfirmPicks" application.
      var confirmBtn = new EvtetroImageButton
      {
        Text = DeviceSettings.HasSyrovio_Auto ? "Picking for Pre-Allocations" : "Confirm Picks",
        FontSize = GridButtonFontSize,
        Source = "shopping_cart_confirm.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("ConfirmPicks", "", "");
        }),
        Enabled = DeviceSettings.CurrentProfile.AllowPickingActivities && DeviceSettings.CurrentProfile.AllowSalesOrderConfirmPicking
      };
      AddButton(confirmBtn);

      // From here the gating reads DeviceSettings.CurrentUser.WMSProfile instead of
      // DeviceSettings.CurrentProfile, and the flag decides whether the button exists at all
      // rather than whether it is enabled.
      if (DeviceSettings.CurrentUser.WMSProfile.AllowInvoicePickedActivities)
      {
        var invPickedBtn = new EvtetroImageButton
        {
          Text = "Invoice Picked",
          FontSize = GridButtonFontSize,
          Source = "directed_invoicing.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("InvoicePicked", "", "");
          })
        };
        AddButton(invPickedBtn);
      }

      if (DeviceSettings.CurrentUser.WMSProfile.AllowShipPickedActivities)
      {
        var shippedBtn = new EvtetroImageButton
        {
          Text = "Ship Picked",
          FontSize = GridButtonFontSize,
          Source = "ship_picked.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("ShipPicked", "", "");
          })
        };
        AddButton(shippedBtn);
      }

      if (DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingWaveBatchActivities)
      {
        var waveBatchBtn = new EvtetroImageButton
        {
          Text = "Wave Batch",
          FontSize = GridButtonFontSize,
          Source = "wave_batch.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("WaveBatch", "", "");
          })
        };
        AddButton(waveBatchBtn);
      }

      if (DeviceSettings.CurrentUser.WMSProfile.AllowPickedDataMaintenanceActivities)
      {
        var pickedMaintBtn = new EvtetroImageButton
        {
          Text = "Picked Maint.",
          FontSize = GridButtonFontSize,
          Source = "picked_maintenance.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PickedItemMaintenance", "", "");
          })
        };
        AddButton(pickedMaintBtn);
      }

      // All three checks must pass: the ACS bin type (an ordinal, case-sensitive match), the user
      // profile's picking permission and the current profile's invoice-picking permission. The
      // last two come from different settings objects.
      if (DeviceSettings.CurrentCompany.MultiBinType == "ACS"
        && DeviceSettings.CurrentUser.WMSProfile.AllowPickingActivities
        && DeviceSettings.CurrentProfile.AllowSalesOrderInvoicePicking)
      {
        EvtetroImageButton invoicePicking = new EvtetroImageButton
        {
          Text = "Invoice Picking",
          FontSize = GridButtonFontSize,
          Source = "shopping_cart_confirm.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("InvoicePicking", "", "");
          })
        };
        AddButton(invoicePicking);
      }

      // Shown only when the user may pick and HasModKey reports the "WH_PICK_TO_CONTAINER" key.
      if (DeviceSettings.CurrentUser.WMSProfile.AllowPickingActivities 
        && DeviceSettings.HasModKey("WH_PICK_TO_CONTAINER"))
      {
        // Each local named invoicePicking lives inside its own if block, so reusing the name
        // compiles. The buttons differ by label and application key.
        EvtetroImageButton invoicePicking = new EvtetroImageButton
        {
          Text = "Pick to Container",
          FontSize = GridButtonFontSize,
          Source = "pick2container.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PickToContainer", "", "");
          })
        };
        AddButton(invoicePicking);
      }

      // Mixes the user profile's picking permission with the current profile's pallet-picking
      // permission.
      if (DeviceSettings.CurrentUser.WMSProfile.AllowPickingActivities 
        && DeviceSettings.CurrentProfile.AllowSalesOrderPalletPicking)
      {
        EvtetroImageButton invoicePicking = new EvtetroImageButton
        {
          Text = "Pallet Picking",
          FontSize = GridButtonFontSize,
          Source = "shopping_cart_pallet.png",
          Command = new Command(task =>
          {
            DesktopClient.RunApplication("PalletPicking", "", "");
          })
        };
        AddButton(invoicePicking);
      }

      _homeGrid.Children.Add(_grid, 0, 2);
    }

    /// <summary>
    /// Because this is async void, the framework's call returns at the await and the speech
    /// finishes later. Any exception thrown by the awaited call goes to the synchronization context
    /// rather than to the caller.
    /// </summary>
    protected override async void OnAppearing()
    {
      base.OnAppearing();
      await DesktopClient.SpeakTextAsync("picking applications", true);
    }
  }
}
