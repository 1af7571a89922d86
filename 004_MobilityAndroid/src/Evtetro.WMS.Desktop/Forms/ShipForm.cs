/*
 * Builds the "Shipping" menu page on the shared MainForm layout. There is a header, an info bar, a
 * toolbar, and a six-by-six button grid placed in row 2 of the page grid. Exactly three buttons
 * are added: Shipping, Packing and Pallets. None of them checks company or profile settings or
 * sets Enabled, so every user sees the same three. Each one launches its named application through
 * DesktopClient.RunApplication with empty arguments. This form does not override OnAppearing, so
 * it speaks nothing when shown.
 */
using Acr.UserDialogs;
using Evtetro.WMS.Desktop.Controls;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop.Forms
{
  public class VelsarenShippingForm : MainForm
  {
    private Grid _homeGrid;
    private StackLayout _toolbar;

    public VelsarenShippingForm() : base("Shipping")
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

      // No settings check and no Enabled value, so this button keeps the control's default state.
      // The same holds for Packing and Pallets below.
      EvtetroImageButton shippingBtn = new EvtetroImageButton
      {
        Text = "Shipping",
        FontSize = GridButtonFontSize,
        Source = "shopping_cart_red.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("Shipping", "", "");
        })
      };
      AddButton(shippingBtn);

      EvtetroImageButton btnPacking = new EvtetroImageButton
      {
        Text = "Packing",
        FontSize = GridButtonFontSize,
        Source = "packing_icon.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("Packing", "", "");
        })
      };
      AddButton(btnPacking);

      EvtetroImageButton btnPallets = new EvtetroImageButton
      {
        Text = "Pallets",
        FontSize = GridButtonFontSize,
        Source = "pallet_assembly.png",
        Command = new Command(task =>
        {
          DesktopClient.RunApplication("Pallets", "", "");
        })
      };
      AddButton(btnPallets);

      // The menu grid joins the already-assigned page content only here, after all three buttons
      // have been added.
      _homeGrid.Children.Add(_grid, 0, 2);
    }

  }


}
