/*
 * Builds the Shipping menu page, laying out header, a 6-by-6 button grid, info bar and toolbar
 * like the other menu forms, then choosing its buttons by installation. When
 * DeviceSettings.HasIxvimex is set, only LTL Shipping, Parcel Shipping and optionally Send To
 * Invoice appear; otherwise a longer list of shipping, invoicing and order activities is added,
 * several behind module or option checks. Enabled rules mix profile permissions with live mode,
 * and some accept warehouse SO sync as a substitute for live mode while others demand live mode
 * outright. OnAppearing dismisses the keyboard and speaks the menu name.
 */
using Xamarin.Forms;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Forms
{
    public class ShippingForm : MainForm
    {
        private Grid _homeGrid;
        private StackLayout _toolbar;

        public ShippingForm() : base("Shipping")
        {
            ShowAppScreen();
        }

        private void ShowAppScreen()
        {
            _homeGrid = this.CreateContentGrid(true);
            Grid headerGrid = this.CreateHeaderGrid();
            // Children added to the home grid inherit this context, so header bindings resolve
            // against the shared app header model.
            BindingContext = DesktopClient.AppHeaderModel;
            _toolbar = this.CreateToolBar();

            _homeGrid.Children.Add(headerGrid, 0, 0);
            _homeGrid.Children.Add(_toolbar, 0, 4);
            _homeGrid.Children.Add(this.CreateInfoBar(), 0, 3);
            Content = _homeGrid;

            // Six equal star rows and columns with row spacing 5; it joins the page at row 2 only
            // after every button below is added.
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

            // This flag splits the menu into two disjoint button sets; nothing after the if/else
            // adds further buttons.
            if (DeviceSettings.HasIxvimex)
            {
                // Both LTL and Parcel buttons need the packing/shipping data entry permission and
                // either live mode or warehouse SO sync; e.g. offline with
                // EnableSOSyncForWarehouse true they stay enabled.
                EvtetroImageButton lTLShippingButton = new EvtetroImageButton
                {
                    Text = "LTL Shipping",
                    FontSize = GridButtonFontSize,
                    Source = "Shipping.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("LTLShipping"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderPackingShippingDataEntry && (DesktopClient.AppHeaderModel.IsLiveMode || DeviceSettings.CurrentCompany.EnableSOSyncForWarehouse)
                };
                
                AddButton(lTLShippingButton);

                EvtetroImageButton pTLShippingButton = new EvtetroImageButton
                {
                    Text = "Parcel Shipping",
                    FontSize = GridButtonFontSize,
                    Source = "ParcelShipping.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("ParcelShipping"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderPackingShippingDataEntry && (DesktopClient.AppHeaderModel.IsLiveMode || DeviceSettings.CurrentCompany.EnableSOSyncForWarehouse)
                };
                
                AddButton(pTLShippingButton);

                // Created only in live mode when HasSendToInvoice is set, so its Enabled value is
                // always true here; offline the button is left out rather than disabled.
                if (DeviceSettings.HasSendToInvoice && DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    EvtetroImageButton sendToInvoiceButton = new EvtetroImageButton
                    {
                        Text = "Send To Invoice",
                        FontSize = GridButtonFontSize,
                        Source = "SendToInvoice.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("SendToInvoice"); }),
                        Enabled = DeviceSettings.HasSendToInvoice
                    };
                    AddButton(sendToInvoiceButton);

                }
            }
            else
            {
                // Generic shipping uses the same permission and live-or-SO-sync rule as the LTL
                // and Parcel buttons.
                EvtetroImageButton shippingButton = new EvtetroImageButton
                {
                    Text = "Shipping",
                    FontSize = GridButtonFontSize,
                    Source = "Shipping.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("Shipping"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderPackingShippingDataEntry && (DesktopClient.AppHeaderModel.IsLiveMode || DeviceSettings.CurrentCompany.EnableSOSyncForWarehouse)
                };
                AddButton(shippingButton);

                // Invoicing checks its own invoicing permission but shares the live-or-SO-sync
                // condition.
                EvtetroImageButton invoicingButton = new EvtetroImageButton
                {
                    Text = "Invoicing",
                    FontSize = GridButtonFontSize,
                    Source = "Invoicing.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("Invoicing"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowInvoicingActivities && (DesktopClient.AppHeaderModel.IsLiveMode || DeviceSettings.CurrentCompany.EnableSOSyncForWarehouse)
                };
                AddButton(invoicingButton);

                // Both ABC Parts buttons leave Enabled unset, so neither profile permissions nor
                // live mode are checked for them here.
                if (DeviceSettings.HasAbcParts)
                {
                    EvtetroImageButton assignSalesOrderButton = new EvtetroImageButton
                    {
                        Text = "Assign Sales Order",
                        FontSize = GridButtonFontSize,
                        Source = "shopping_cart_red.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("AssignSalesOrder"); })
                    };
                    AddButton(assignSalesOrderButton);
                    
                    EvtetroImageButton invoiceSalesOrderButton = new EvtetroImageButton
                    {
                        Text = "Invoice Sales Order",
                        FontSize = GridButtonFontSize,
                        Source = "Shipping.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("InvoiceSalesOrder"); })
                    };
                    AddButton(invoiceSalesOrderButton);
                }

                // Ship Complete exists only when the profile allows it and likewise leaves Enabled
                // unset.
                if (DeviceSettings.CurrentProfile.AllowSalesOrderShipComplete)
                {
                    EvtetroImageButton shipCompleteButton = new EvtetroImageButton
                    {
                        Text = "Ship Complete",
                        FontSize = GridButtonFontSize,
                        Source = "ship_picked.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("ShipComplete"); })
                    };
                    AddButton(shipCompleteButton);
                }

                // Directed shipping has no SO sync fallback: it needs the directed shipment
                // permission and live mode.
                EvtetroImageButton directedShippingButton = new EvtetroImageButton
                {
                    Text = "Directed Shipping",
                    FontSize = GridButtonFontSize,
                    Source = "shopping_cart_red.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("DirectedShipping"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderDirectedShipmentShippingDataEntry && DesktopClient.AppHeaderModel.IsLiveMode
                };
                AddButton(directedShippingButton);

                // Runs the application named "DIT"; enabled only with the direct-to-invoice
                // permission in live mode.
                EvtetroImageButton directToInvoiceButton = new EvtetroImageButton
                {
                    Text = "Direct To Invoice",
                    FontSize = GridButtonFontSize,
                    Source = "ReceiveByItem.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("DIT"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowDirectToInvoiceActivity && DesktopClient.AppHeaderModel.IsLiveMode
                };
                AddButton(directToInvoiceButton);

                 // Same rule as the Send To Invoice button in the other branch: present only in
                 // live mode with HasSendToInvoice.
                 if(DeviceSettings.HasSendToInvoice && DesktopClient.AppHeaderModel.IsLiveMode)
                    {
                        EvtetroImageButton sendToInvoiceButton = new EvtetroImageButton
                        {
                            Text = "Send To Invoice",
                            FontSize = GridButtonFontSize,
                            Source = "SendToInvoice.png",
                            Command = new Command((task) => { DesktopClient.RunApplication("SendToInvoice"); }),
                            Enabled = DeviceSettings.HasSendToInvoice
                        };
                        AddButton(sendToInvoiceButton);

                    }

                // Add To SO depends only on the profile permission, so it stays enabled offline
                // regardless of sync settings.
                EvtetroImageButton addToSOButton = new EvtetroImageButton
                {
                    Text = "Add To SO",
                    FontSize = GridButtonFontSize,
                    Source = "AddToOrder.png",
                    Command = new Command((task) => { DesktopClient.RunApplication("SalesOrderEntry"); }),
                    Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderAddItem
                };
                AddButton(addToSOButton);

                // Packing appears when the profile carries this option key and works only in live
                // mode.
                if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_Packing_Grid_Activity"))
                {
                    EvtetroImageButton packing = new EvtetroImageButton
                    {
                        Text = "Packing",
                        FontSize = GridButtonFontSize,
                        Source = "packing_icon.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("Packing"); }),
                        Enabled = DesktopClient.AppHeaderModel.IsLiveMode
                    };
                    AddButton(packing);
                }
                // QA Barcode appears if either the QA barcode flag or the named module key is
                // present; live mode is required to use it.
                if(DeviceSettings.HasQABarcode || DeviceSettings.HasModKey("WH_MINUTEMAN"))
                {
                    EvtetroImageButton qaBarcode = new EvtetroImageButton
                    {
                        Text = "QA Barcode",
                        FontSize = GridButtonFontSize,
                        Source = "alias_item.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("QABarcode"); }),
                        Enabled = DesktopClient.AppHeaderModel.IsLiveMode
                    };
                    AddButton(qaBarcode);
                }

                // Restore Picked is shown only to a user whose ERPCode is exactly "ADM" when
                // HasTalreDex is set; the local name qaBarcode is reused legally because the two
                // if blocks are separate scopes.
                if (DeviceSettings.HasTalreDex && DeviceSettings.CurrentUser.ERPCode == "ADM")
                {
                    EvtetroImageButton qaBarcode = new EvtetroImageButton
                    {
                        Text = "Restore Picked",
                        FontSize = GridButtonFontSize,
                        Source = "clipboard.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("RestorePicked"); }),
                        Enabled = DesktopClient.AppHeaderModel.IsLiveMode
                    };
                    AddButton(qaBarcode);
                }
                // OM Shipping is always enabled once HasOMShipping puts it on the menu, even
                // offline.
                if (DeviceSettings.HasOMShipping)
                {
                    EvtetroImageButton omButton = new EvtetroImageButton
                    {
                        Text = "OM Shipping",
                        FontSize = GridButtonFontSize,
                        Source = "JO_Shipping.png",
                        Command = new Command((task) => { DesktopClient.RunApplication("OMShipping"); }),
                        Enabled = true
                    };
                    AddButton(omButton);
                }
            }

            // Attaches the filled button grid to row 2, between the header and the info bar.
            _homeGrid.Children.Add(_grid, 0, 2);
        }

        /// <summary>
        /// Dismisses the soft keyboard through the platform dependency service before the base
        /// appearance handling, then speaks the menu name with SpeakText rather than the
        /// SpeakTextAsync used by the other menus.
        /// </summary>
        protected override void OnAppearing()
        {
            // Hide Keyboard
            DependencyService.Get<Interfaces.IForceKeyboardDismissalService>().DismissKeyboard();
            base.OnAppearing();
            DesktopClient.SpeakText("Shipping Applications");
        }
    }
}
