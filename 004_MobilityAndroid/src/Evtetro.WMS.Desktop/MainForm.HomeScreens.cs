/*
 * Builds the warehouse home screen as a six-by-six grid of image buttons. Flags on the current
 * device profile, the user's WMS profile and the company settings decide whether each button is
 * enabled and, in places, whether it appears at all. There are two layouts. In the mobility layout
 * every button starts a named application through DesktopClient.RunApplication; in the standard
 * layout several buttons push a sub-menu page and show a bound badge count. Both layouts reset
 * _lastButton, replace _grid, pass buttons to AddButton in a fixed order and finally swap the
 * background image for the new grid. The remaining methods push a sub-page onto the navigation
 * stack, some only in live mode, and write any exception to the console.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{	
	public partial class MainForm : ContentPage, ISynchronizeInvoke
	{
		/// <summary>
		/// Every button in this layout launches an application directly by name and passes two
		/// empty strings as the other arguments; none opens a sub-page and none binds a badge.
		/// AddButton is called for all nine buttons whatever the profile says, so the flags only
		/// set each button's Enabled value.
		/// </summary>
		private void ShowMobilityHomeAppScreen()
        {
            // Reset before the first AddButton call, so each rebuild starts from the same counter
            // value instead of continuing from an earlier screen.
            _lastButton = 0;
            // A new grid is created on every call and the field is overwritten, so anything still
            // holding the previous grid keeps the old buttons.
            _grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill
            };
            // Six equal star rows and six equal star columns split the available space evenly
            // among the cells.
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
            // Five units between rows and none between columns. Six rows have five gaps, so a grid
            // 600 units tall leaves (600 − 25) / 6 ≈ 95.8 units per row.
            _grid.RowSpacing = 5;
            _grid.ColumnSpacing = 0;

            // The font size is the platform's named Small label size on phones and Medium on other
            // idioms; some buttons below use GridButtonFontSize instead.
            var inquiryButton = new EvtetroImageButton
            {
                Text = "Inquiry",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "inquiry.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("Inquiry", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities
            };
            AddButton(inquiryButton);

            // Kept in a field rather than a local, so other members of the class can reach this
            // button after the screen is built.
            ButtonReceiving = new EvtetroImageButton
            {
                Text = "Receiving",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "receiving.png",
                Enabled = DeviceSettings.CurrentProfile.AllowPurchaseOrdersActivities,
                Command = new Command(task =>
                
                {
                    DesktopClient.RunApplication("Receiving", "", "");
                })
            };
            AddButton(ButtonReceiving);

            var receiptsButton = new EvtetroImageButton
            {
                Text = "Receipts",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "receipts.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("InventoryReceipt", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryReceiptsActivities
            };
            AddButton(receiptsButton);

            var transfersButton = new EvtetroImageButton
            {
                Text = "Transfers",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "transfer.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("Transfers", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryTransfersActivities
            };
            AddButton(transfersButton);

            var physicalCountButton = new EvtetroImageButton
            {
                Text = "Physical Count",
                FontSize = GridButtonFontSize,
                Source = "count.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("PhysicalCount", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowPhysicalCountActivities
            };
            AddButton(physicalCountButton);

            // The shipping flag comes from CurrentUser.WMSProfile, while the other buttons in this
            // layout read CurrentProfile.
            ButtonShipping = new EvtetroImageButton
            {
                Text = "Shipping",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "shipping.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("Shipping", "", "");
                }),
                Enabled = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingShippingDataEntry
            };
            AddButton(ButtonShipping);

            // Stored in ButtonPicking even though it launches quick picking; the standard layout
            // uses the same field for its own picking button.
            ButtonPicking = new EvtetroImageButton
            {
                Text = "Quick Picking",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "quick_pick.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("QuickPicking", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderPickingQuickPicking
            };
            AddButton(ButtonPicking);

            var itemAliasButton = new EvtetroImageButton
            {
                Text = "Alias Item",
                Source = "itemtag.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("ItemAlias", "", "");
                }),
                FontSize = GridButtonFontSize,
                Enabled = DeviceSettings.CurrentProfile.AllowAliasItemActivities
            };
            AddButton(itemAliasButton);

            var advancedButton = new EvtetroImageButton
            {
                Text = "Invoicing",
                FontSize = GridButtonFontSize,
                Source = "invoice.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("Invoicing", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInvoicingActivities
            };
            AddButton(advancedButton);

            // Removes the background image and places the new grid in column 0, row 2 of
            // _homeGrid. Any exception is swallowed, which leaves _homeGrid in whatever state it
            // reached before the failure.
            try
            {
                _homeGrid.Children.Remove(_backgroundImage);
                _homeGrid.Children.Add(_grid, 0, 2);
            }
            catch (Exception)
            {
                //Just ignore issue to improve perceived performance.  
            }
        }

		/// <summary>
		/// In the standard layout, receiving, inventory and transfers open sub-menu pages through
		/// the Show…AppScreen methods, and physical count, shipping, picking, advanced and
		/// messaging depend on the settings. Cases with a single option launch an application
		/// directly. Unlike the mobility layout, several buttons are added only when the profile
		/// allows them, so the number of buttons varies.
		/// </summary>
		private void ShowStdHomeAppScreen()
        {
            _lastButton = 0;
            _grid = new Grid
            {
                VerticalOptions = LayoutOptions.Fill
            };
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
            _grid.ColumnSpacing = 0;

            var inquiryButton = new EvtetroImageButton
            {
                Text = "Inquiry",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "Item_Inquiry.png",
                Command = new Command(task =>
                {
                    DesktopClient.RunApplication("Inquiry", "", "");
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities
            };
            AddButton(inquiryButton);

            ButtonReceiving = new EvtetroImageButton
            {
                Text = "Receiving...",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "Receiving_Truck.png",
                Enabled = DeviceSettings.CurrentProfile.AllowPurchaseOrdersActivities,
                Command = new Command(task =>
                {
                    // The Task returned by ShowPOAppScreen is discarded, so the command finishes
                    // before navigation does.
                    ShowPOAppScreen();
                })
            };
            // The badge text is bound to ReceivingQueueCount on whatever BindingContext the button
            // ends up with; the button does not compute the count itself.
            ButtonReceiving.SetBinding(EvtetroImageButton.BadgeTextProperty, "ReceivingQueueCount");
            AddButton(ButtonReceiving);

            var inventoryButton = new EvtetroImageButton
            {
                Text = "Inventory...",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "tag_red_2.png",
                Command = new Command(task =>
                {
                    ShowInventoryAppScreen();
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryManagementActivities
            };
            AddButton(inventoryButton);

            var transfersButton = new EvtetroImageButton
            {
                Text = "Transfers...",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "Transfers.png",
                Command = new Command(task =>
                {
                    ShowTransferAppScreen();
                }),
                Enabled = DeviceSettings.CurrentProfile.AllowInventoryTransfersActivities
            };
            AddButton(transfersButton);
            // Each of the three count options is 0 or 1, and their sum picks the physical-count
            // button. A sum above one gives a "Physical Count..." sub-menu; otherwise exactly one
            // direct-launch button is added. For example, with item counting off, card counting
            // allowed and bin counting allowed, the sum is 0 + 1 + 1 = 2, which gives the
            // sub-menu.
            int binCountOption;
            int itemCountOption = DeviceSettings.CurrentProfile.AllowPhysicalCountByItem ? 1 : 0;
            bool allowPhysicalCountByCardActivities = DeviceSettings.CurrentProfile.AllowPhysicalCountByCardActivities;
            int cardCountOption = (allowPhysicalCountByCardActivities ? 1 : 0);
            int countOptions = itemCountOption + cardCountOption;
            // Bin counting counts as an option only when the profile allows it and the company's
            // MultiBinType equals "ACS" exactly. The string comparison is ordinal and
            // case-sensitive, so any other value leaves the option at 0.
            if (DeviceSettings.CurrentProfile.AllowBinCountActivities && DeviceSettings.CurrentCompany.MultiBinType == "ACS")
            {
                binCountOption = 1;
            }
            else
            {
                binCountOption = 0;
            }
            if (countOptions + binCountOption > 1)
            {
                var physicalCountButton = new EvtetroImageButton
                {
                    Text = "Physical Count...",
                    FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                    Source = "Physical_Count.png",
                    Command = new Command(task =>
                    {
                        ShowPhysicalCountAppScreen();
                    }),
                    Enabled = DeviceSettings.CurrentProfile.AllowPhysicalCountActivities
                };
                AddButton(physicalCountButton);
            }
            else
            {
                var physicalCountButton = new EvtetroImageButton();
                // Here the sum is at most one, so exactly one of the three branches matches. Item
                // counting, or a sum of zero, selects the plain PhysicalCount application. For
                // example, with all three options off the sum is 0 and this button is still added,
                // enabled only if AllowPhysicalCountActivities is set.
                if (DeviceSettings.CurrentProfile.AllowPhysicalCountByItem || countOptions + binCountOption == 0)
                {
                    physicalCountButton = new EvtetroImageButton
                    {
                        Text = "Physical Count",
                        FontSize = GridButtonFontSize,
                        Source = "Physical_Count.png",
                        Command = new Command(task =>
                        {
                            DesktopClient.RunApplication("PhysicalCount", "", "");
                        }),
                        Enabled = DeviceSettings.CurrentProfile.AllowPhysicalCountActivities
                    };
                    AddButton(physicalCountButton);
                }
                else if (DeviceSettings.CurrentProfile.AllowBinCountActivities && DeviceSettings.CurrentCompany.MultiBinType == "ACS")
                {
                    physicalCountButton = new EvtetroImageButton
                    {
                        Text = "Count By Bin",
                        FontSize = GridButtonFontSize,
                        Source = "PhysicalBinCounts.png",
                        Command = new Command(task =>
                        {
                            DesktopClient.RunApplication("PhysicalCountByBin", "", "");
                        })
                    };
                    AddButton(physicalCountButton);
                }
                else if (DeviceSettings.CurrentProfile.AllowPhysicalCountByCardActivities)
                {
                    // The card variant goes into the ButtonPhysicalCount field, while the other
                    // variants stay local to this method.
                    ButtonPhysicalCount = new EvtetroImageButton
                    {
                        Text = "Count By Card",
                        FontSize = GridButtonFontSize,
                        Source = "clipboard_red.png",
                        Command = new Command(task =>
                        {
                            DesktopClient.RunApplication("PhysicalCountByCard", "", "");
                        })
                    };
                    AddButton(ButtonPhysicalCount);
                }
            }

            ButtonShipping = new EvtetroImageButton
            {
                Text = "Shipping...",
                FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                Source = "delivery_red.png",
                Command = new Command(task =>
                {
                    // HasExelint is read when the button is tapped, not when it is built, so the
                    // shipping page follows the setting at the moment of the tap.
                    if (DeviceSettings.HasExelint)
                        ShowVelsarenShippingAppScreen();
                    else
                        ShowShippingAppScreen();
                }),
                Enabled = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingShippingDataEntry ||
                            DeviceSettings.CurrentUser.WMSProfile.AllowInvoicingActivities ||
                            DeviceSettings.CurrentProfile.AllowSalesOrderDirectedShipmentShippingDataEntry ||
                            DeviceSettings.CurrentProfile.AllowSalesOrderShipComplete
            };
            ButtonShipping.SetBinding(EvtetroImageButton.BadgeTextProperty, "PackingQueueCount");
            AddButton(ButtonShipping);

            // When general picking is allowed, one "Picking..." sub-menu button with a queue badge
            // is added. Otherwise up to two direct buttons can appear, wave batch and quick
            // picking, each gated by its own flag: both, one or neither.
            if (DeviceSettings.CurrentProfile.AllowPickingActivities)
            {
                ButtonPicking = new EvtetroImageButton
                {
                    Text = "Picking...",
                    FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                    Source = "shopping_cart_empty.png",
                    Command = new Command(task =>
                    {
                        ShowPickingAppScreen();
                    }),
                    Enabled = DeviceSettings.CurrentProfile.AllowPickingActivities
                };
                ButtonPicking.SetBinding(EvtetroImageButton.BadgeTextProperty, "PickingQueueCount");
                AddButton(ButtonPicking);
            }
            else
            {
                if (DeviceSettings.CurrentProfile.AllowSalesOrderPickingWaveBatchActivities)
                {
                    // In this branch ButtonPicking holds the wave batch button, which is always
                    // enabled once shown; quick picking gets its own field.
                    ButtonPicking = new EvtetroImageButton
                    {
                        Text = "Wave Batch",
                        FontSize = GridButtonFontSize,
                        Source = "wave_batch.png",
                        Command = new Command(task =>
                        {
                            DesktopClient.RunApplication("WaveBatch", "", "");
                        }),
                        Enabled = true
                    };
                    AddButton(ButtonPicking);
                }

                if (DeviceSettings.CurrentProfile.AllowSalesOrderPickingQuickPicking)
                {
                    ButtonQuickPicking = new EvtetroImageButton
                    {
                        Text = "Quick Picking",
                        FontSize = GridButtonFontSize,
                        Source = "shopping_basket_red.png",
                        Command = new Command(task =>
                        {
                            DesktopClient.RunApplication("QuickPicking", "", "");
                        }),
                        Enabled = DeviceSettings.CurrentProfile.AllowSalesOrderPickingQuickPicking
                    };
                    AddButton(ButtonQuickPicking);
                }
            }

            // The Advanced sub-menu button appears when any one of RMA, bill of materials or
            // pallet activities is allowed.
            if (DeviceSettings.CurrentProfile.AllowRMAActivities ||
                DeviceSettings.CurrentProfile.AllowBillOfMaterialsActivities ||
                DeviceSettings.CurrentProfile.AllowPalletActivities)
            {
                ButtonAdvanced = new EvtetroImageButton
                {
                    Text = "Advanced...",
                    FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                    Source = "advanced.png",
                    Command = new Command(task =>
                    {
                        ShowAdvancedAppScreen();
                    })
                };
                AddButton(ButtonAdvanced);
            }

            if (DeviceSettings.CurrentProfile.AllowEnterpriseMessagingActivities)
            {
                ButtonMessaging = new EvtetroImageButton
                {
                    Text = "Messaging",
                    FontSize = Device.GetNamedSize(Device.Idiom == TargetIdiom.Phone ? NamedSize.Small : NamedSize.Medium, typeof(Label)),
                    Source = "Message.png",
                    Command = new Command(task =>
                    {
                        ShowConversationsPage();
                    }),
                    Enabled = DeviceSettings.CurrentProfile.AllowEnterpriseMessagingActivities,
                    BadgeCommand = new Command(t =>
                    {
                        ShowConversationsPage();
                    })
                };
                ButtonMessaging.SetBinding(EvtetroImageButton.BadgeTextProperty, "NewMessageCount");
                AddButton(ButtonMessaging);
            }

            // Called only after every button for this layout has been created and passed to
            // AddButton.
            SetButtonsForOffline();

            // This is the same swap as in the mobility layout: the background image is removed,
            // the grid goes into column 0, row 2, and failures are ignored.
            try
            {
                _homeGrid.Children.Remove(_backgroundImage);
                _homeGrid.Children.Add(_grid, 0, 2);
            }
            catch (Exception)
            {
                //Just ignore issue to improve perceived performance.  
            }
        }

		/// <summary>
		/// Pushes the inventory sub-menu page. The page is constructed before the try block, so
		/// only the back-title call and the push fall under the catch, which logs to the console
		/// and leaves the home screen showing.
		/// </summary>
		private async Task ShowInventoryAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.InventoryForm();
			try
			{
				// The back-button title is set on this page, the one the pushed page returns to,
				// before the push takes place.
				NavigationPage.SetBackButtonTitle(this, "Back");
				await Navigation.PushAsync(page);				
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Follows the same pattern as the inventory screen, for the physical-count sub-menu
		/// reached when more than one count option is allowed.
		/// </summary>
		private async Task ShowPhysicalCountAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.PhysicalCountsForm();
			try
			{
				NavigationPage.SetBackButtonTitle(this, "Back");
				await Navigation.PushAsync(page);				
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

        /// <summary>
        /// Follows the same pattern, for the transfers sub-menu.
        /// </summary>
        private async Task ShowTransferAppScreen()
		{
			var page = new TransfersForm();
			try
			{
				NavigationPage.SetBackButtonTitle(this, "Back");
				await Navigation.PushAsync(page);				
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}



        /// <summary>
        /// Follows the same pattern, for the receiving sub-menu.
        /// </summary>
        private async Task ShowPOAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.POForm();
			try
			{
				NavigationPage.SetBackButtonTitle(this, "Back");
				await Navigation.PushAsync(page);				
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// The page object is created in either case, but it is pushed only when the header model
		/// reports live mode; otherwise an offline message box is shown instead.
		/// </summary>
		private async Task ShowAdvancedAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.AdvForm();
			try
			{
                if (DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    NavigationPage.SetBackButtonTitle(this, "Back");
                    await Navigation.PushAsync(page);
                }
                else
                    await DesktopClient.ShowMessageBoxAsync("Offline", "Advanced applications are not supported in Offline mode.", false, false, false);
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Uses the same live-mode gate as the advanced screen, with a message specific to picking.
		/// </summary>
		private async Task ShowPickingAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.PickingForm();
			try
			{
                if (DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    NavigationPage.SetBackButtonTitle(this, "Back");
                    await Navigation.PushAsync(page);
                }
                else
                    await DesktopClient.ShowMessageBoxAsync("Offline", "Picking applications are not supported in Offline mode.", false, false, false);
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Reached when HasExelint is true at tap time. Unlike the other push methods, it sets no
		/// back-button title before pushing.
		/// </summary>
		private async Task ShowVelsarenShippingAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.VelsarenShippingForm();
			try
			{
				await Navigation.PushAsync(page);
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// The standard shipping page, used when HasExelint is false at tap time.
		/// </summary>
		private async Task ShowShippingAppScreen()
		{
			var page = new Evtetro.WMS.Desktop.Forms.ShippingForm();
			try
			{
				NavigationPage.SetBackButtonTitle(this, "Back");
				await Navigation.PushAsync(page);				
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}
		}

		private async Task ShowConversationsPage()
		{
		}
	}
}
