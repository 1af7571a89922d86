/*
 * Builds the shipping screen's ordered list of prompt fields, then handles the batch number, batch
 * comment and box prompts that start a shipment. CreateInputFields must run first, because every
 * handler finds its next prompt by name through GetField and moves focus by setting CurrentField
 * and calling DesktopClient.ActivateInputFor. Which fields exist, and which buttons they carry,
 * depends on DeviceSettings flags, profile option keys and live mode. The usual path runs from
 * batch number, to optional batch comment, to shipper ID, with BatchNo, CurrentBatchComment and
 * PackageNo holding the values entered along the way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using MapDataAccess;
using static Evtetro.Common.CommonFunctions;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.ViewModel.Payloads;
using Evtetro.WMS.Desktop.ViewModel.Searching;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using System;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// Rebuilds Fields from scratch. It first builds the fields that need extra setup or are
        /// kept in members, then the base list, and then appends the rest in prompt order. Device
        /// and profile flags then remove, add or insert fields and buttons, and the first field in
        /// the list ends up visible and focused.
        /// </summary>
        public virtual void CreateInputFields()
        {
            // Empties the current list object; Fields is then given a new list further down.
            Fields.Clear();

            // Built here but placed later, after QtyOrdShp, so it appears in that position in the
            // prompt order.
            var quantity = new Field() {
                Name = "Quantity", Visible = false, ReadOnly = false, Label = "Quantity",
                Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, QuantityProceed),
                    DesktopClient.CreateKeys(Show_Keyboard)
                }
            };

            // Its print button is enabled when either sales-order or pallet printing is allowed,
            // unlike the item prompts, which check sales-order printing only.
            var pallet = new Field(new EventHandler(ShowImage)) {
                Name = "Pallet", Visible = false, Label = "Pallet", ReadOnly = false,
                Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, PalletProceed),
                    DesktopClient.CreateLookupAction(true, PalletLookup),
                    DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowShippingItemPhoto, TakePicture),
                    new FieldAction("Item", Resources.Tool_Box, TogglePalletItemPrompt, "Item"),
                    new FieldAction("Submit", Resources.Tool_Process, Post, "Send"),
                    DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint || DeviceSettings.PrinterConfig.AllowPLTPrint, SetLabelType),
                    DesktopClient.CreateKeys(Show_Keyboard)
                },
                ContextActions = new List<FieldAction> {
                    new FieldAction("Review", Resources.Review_btn, OpenReview)
                }
            };

            // Allows an empty value up to 50 characters, so the user can pass the pallet
            // description prompt without typing anything.
            var palletDesc = new Field() {
                Name = "PalletDesc", ReadOnly = false, Visible = false, Label = "Description", MaxLength = 50, AllowsEmpty = true,
                ReadString = "pallet description",
                Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, PalletDescProceed),
                    new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                }
            };

            // Kept in a member so its label and focus handlers can be changed for Dimex below.
            // When the device has no ship-pallet feature, the pallet toggle slot holds null
            // instead of an action.
            _ItemField = new Field(new EventHandler(ShowImage)) {
                Name = "Item",Visible = false, Label = "Item", ReadOnly = false,
                Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
                    DesktopClient.CreateLookupAction( DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, UnresolvedLookup ),
                    DesktopClient.CreateCameraAction( DeviceSettings.HasCamera || DeviceSettings.CurrentProfile.AllowShippingItemPhoto, TakePicture ),
                    DeviceSettings.HasShipPallet ? DesktopClient.CreatePalletAction( TogglePalletItemPrompt, false, "Pallet") : null,
                    DesktopClient.CreateSubmitAction( Post, "Send" ),
                    DesktopClient.CreatePrintAction( DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity ),
                    DesktopClient.CreateKeys( Show_Keyboard ),
                    DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt ),
                },
                ContextActions = new List<FieldAction> {
                    new FieldAction("NextBox", Resources.NextBox_btn, NextBox),
                    new FieldAction("Exceed QOH", Resources.Action_Button_Red, ToggleAllowExceedQOH ),
                    DesktopClient.CreateReviewAction( OpenReview )
                }
            };


            // A second item prompt used in pallet mode. It shares ItemProceed with the plain item
            // prompt but has no camera, pallet toggle, submit or review buttons.
            _palletItemField = new Field(new EventHandler(ShowImage)) {
                Name = "PalletItem", Visible = false, Label = "Item", ReadOnly = false,
                Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, ItemProceed),
                    DesktopClient.CreateLookupAction( DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, UnresolvedLookup ),
                    DesktopClient.CreatePrintAction( DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity ),
                    DesktopClient.CreateKeys( Show_Keyboard ),
                    DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt )
                },
                ContextActions = new List<FieldAction> {
                    new FieldAction("NextBox", Resources.NextBox_btn, NextBox)
                }
            };

            // On Dimex devices the item prompt is labeled as a lot. The focus handlers switch its
            // prompt between lot and item wording as the field gains and loses focus.
            if (DeviceSettings.HasDimex)
            {
                _ItemField.Label = _ItemField.LabelValue = "Lot";
                _ItemField.TextGotFocus += new EventHandler<EventArgs>(SetItemPromptForLot);
                _ItemField.TextLostFocus += new EventHandler<EventArgs>(SetItemPromptForItem);
            }

            // Without this mod key FieldActionSerialRange is not assigned here, and whatever value
            // it already holds goes into the Serial field's action list.
            if (DeviceSettings.HasModKey("WH_SERIAL_RANGE_RECEIVING"))
                FieldActionSerialRange = new FieldAction("SerialRange", Resources.Tool_Select_Range, Resources.Tool_Select_Range_Selected, "Single", "Range", false, ToggleSerialRangeMode);

            // Base prompts in entry order: BatchNo, BatchComment, ShipperId, SONumber, Box. Later
            // steps rely on this order when they remove the batch fields, read Fields[0], and
            // insert after SONumber.
            Fields = new List<Field> {
                new Field() {
                    // The batch lookup needs live mode and lookup permission. The next-batch
                    // button also needs packing batches to be enabled for both the user and
                    // sales-order shipping.
                    Name = "BatchNo", ReadOnly = false, Visible = true, Label = "Batch #", MaxLength = 5, ReadString = "batch number",NeedPadding0 = true,
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, BatchProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBatchNumber && DesktopClient.AppHeaderModel.IsLiveMode, BatchLookup),
                        DesktopClient.CreateNextBatchAction( DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingBatches && BatchSettingsRepository.BatchEnabledForSalesOrderShipping && DesktopClient.AppHeaderModel.IsLiveMode, BatchNext),
                        DesktopClient.CreateKeys(Show_Keyboard)
                    }
                },
                new Field() {
                    Name = "BatchComment", ReadOnly = false, Visible = false, Label = "Comment", MaxLength = 30, AllowsEmpty = true,
                    ReadString = "batch comment",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, BatchCommentProceed),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                new Field() {
                    Name = "ShipperId", ReadOnly = false, Visible = false, Label = "Shipper ID",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, ShipperProceed),
                        DesktopClient.CreateLookupAction( DesktopClient.AppHeaderModel.IsLiveMode, ShipperLookup ),
                        DesktopClient.CreateKeyboardAction()
                    }
                },
                new Field(){
                    Name = "SONumber", ReadOnly = false, Visible = false, Label = "SO #",MaxLength = 7, NeedPadding0 = true, ReadString = "Sales Order Number",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, SOProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupOrderNumber, SOLookup ),
                        DesktopClient.CreateKeys( Show_Keyboard)
                    }
                },
                new Field(){
                    Name = "Box", ReadOnly = false, Visible = false, Label = "Box",MaxLength = 4, NeedPadding0 = true, NumericOnly = true, ReadString = "Box Number",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, BoxProceed),
                        DesktopClient.CreateKeys( Show_Keyboard )
                    }
                },
            };

            // ASN devices without the ship-pallet feature get a "Pallet #" prompt with a
            // next-pallet context button, placed right after Box. The shared pallet field added
            // below has the same name, so GetField("Pallet") returns whichever field comes first
            // in the list.
            if (DeviceSettings.HasMapADoc_ASN && !DeviceSettings.HasShipPallet)
            {
                Fields.Add(new Field()
                {
                    Name = "Pallet",
                    ReadOnly = false,
                    Visible = false,
                    Label = "Pallet #",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, PalletProceed),
                        DesktopClient.CreateKeyboardAction()
                    },
                    ContextActions = new List<FieldAction> {
                        DesktopClient.CreateNextPalletContextAction(DesktopClient.AppHeaderModel.IsLiveMode, PalletNext),
                        new FieldAction("Review", Resources.Review_btn, OpenReview)
                    }
                });
            }

            // Appended after the base prompts, so these follow Box (or the ASN pallet prompt) in
            // prompt order.
            Fields.AddRange(new List<Field>
            {
                pallet,
                palletDesc,
                _ItemField,
                _palletItemField,
                new Field() {
                    Name = "ItemDescription", Visible = false, ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field() {
                    Name = "Warehouse", Label = "Warehouse", Visible = false, ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                new Field() {
                    Name = "UOM", Label = "UOM", Visible = false, ReadOnly = true,
                    Actions = new List<FieldAction>(),
                    ContextActions = new List<FieldAction> {
                        new FieldAction("NextBox", Resources.NextBox_btn, NextBox)
                    },
                    Focusable = false
                },
                new Field() {
                    Name = "Bill", Visible = false, ReadOnly = false, Label = "Bill Complete", MaxLength = 1,
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, BillProceed),
                        DesktopClient.CreateKeys( Show_Keyboard )
                    },
                    ContextActions = new List<FieldAction> {
                        new FieldAction("NextBox", Resources.NextBox_btn, NextBox)
                    }
                },
                new Field() {
                    Name = "Bin", Visible = false, ReadOnly = false, Label = "Bin",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, BinProceed),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup ),
                        DesktopClient.CreatePrintAction( DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity ),
                        DesktopClient.CreateKeys( Show_Keyboard )
                    },
                    ContextActions = new List<FieldAction> {
                        new FieldAction("NextBox", Resources.NextBox_btn, NextBox)
                    }
                },
                new Field() {
                    Name = "Lot", Visible = false, ReadOnly = false, Label = "Lot",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, LotProceed),
                        DesktopClient.CreateLookupAction( DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, LotLookup ),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity),
                        DesktopClient.CreateKeys( Show_Keyboard )
                    },
                    ContextActions = new List<FieldAction> {
                        new FieldAction("NextBox", Resources.NextBox_btn, NextBox)
                    }
                },
                new Field(ToggleUOMDisplay) {
                    Name = "QtyOrdShp", Visible = false, ReadOnly = true, Label = "Qty Shp/Ord",
                    Actions = new List<FieldAction>(),
                    Focusable = false
                },
                quantity,
                new Field() {
                    Name = "LastSerials", IsFullWidthTextbox = true, IsWidePrompt = true, MaxLength = 100,
                    Label = "Last Serials:", ReadOnly = true, Focusable = false, Visible = false, Actions = new List<FieldAction>()
                },
                new Field() {
                    Name = "Serial", Visible = false, ReadOnly = false, Label = "Serial",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, SerialProceed),
                        FieldActionSerialRange,
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupSerialNumber, SerialLookup),
                        DesktopClient.CreateSubmitAction( Post, "Send" ),
                        DesktopClient.CreatePrintAction( DeviceSettings.PrinterConfig.AllowSOPrint, PrintQuantity),
                        new FieldAction( "Keys", Resources.Tool_Keyboard, Show_Keyboard )
                    },
                    ContextActions = new List<FieldAction> {
                        DesktopClient.CreateReviewAction(OpenReview)
                    }
                },
                new Field() {
                    Name = "EndSerial", Visible = false, ReadOnly = true, Label = "End Serial",
                    Actions = new List<FieldAction>()
                },
                new Field() {
                    Name = "RangeQuantity", Visible = false, ReadOnly = false, NumericOnly = true, Label = "Quantity",
                    TextChangedAction = (sender, args) => ComputeEndingSerialNumber(sender, args),
                    Actions = new List<FieldAction>
                    {
                        new FieldAction("Enter", Resources.Tool_Enter, RangeQuantityProceed),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                    }
                },
                new Field() {
                    Name = "WeightScanned", Visible = false, ReadOnly = true, Label = "Wt. Scanned", ReadString = "Weight scanned",
                    Actions = new List<FieldAction>()
                },
                new Field() {
                    Name = "QtyScanned", Visible = false, ReadOnly = true, Label = "Qty Scanned",
                    Actions = new List<FieldAction>()
                }
            });

            // Adds a Finish Item context button to the Lot prompt; the Lot field is already in the
            // list at this point.
            if (DeviceSettings.HasFinishItemButton)
                GetField("Lot").ContextActions.Add(new FieldAction("Finish Item", SetInputToItem));

            // Same condition as the next-batch button. When batches are off, both batch prompts
            // are dropped and ShipperId becomes the first field.
            if (!(DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingBatches && BatchSettingsRepository.BatchEnabledForSalesOrderShipping))
            {
                Fields.Remove(GetField("BatchNo"));
                Fields.Remove(GetField("BatchComment"));

                // After the two removals, Fields[0] is ShipperId. It is made visible and, under
                // SHP_SHIPPER_ID, filled in with the current user's ERP code.
                Fields[0].Visible = true;
                if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHIPPER_ID"))
                    Fields[0].Value = DeviceSettings.CurrentUser.ERPCode;
            }
            
            // Without the overship feature, any Item context action whose name contains "QOH" is
            // removed, which takes out the Exceed QOH toggle.
            if (!DeviceSettings.HasOvershipFinGoods)
                GetField("Item").ContextActions.RemoveAll(a => a.Name.Contains("QOH"));

            // With send-to-invoice, any action whose name contains "Submit" is removed from the
            // Item and Serial prompts.
            if (DeviceSettings.HasSendToInvoice)
            {
                GetField("Item").Actions.RemoveAll(a => a.Name.Contains("Submit"));
                GetField("Serial").Actions.RemoveAll(a => a.Name.Contains("Submit"));
            }

            // Starts in pallet mode only when the device ships on pallets and the profile's
            // default pallet prompt setting is 1.
            if (DeviceSettings.HasShipPallet && DeviceSettings.CurrentProfile.DefaultShippingItemPalletPrompt == 1)
                UsePallet = true;

            // With this option, no field keeps a NextBox context button, and the package number is
            // fixed to "0001", a four-digit value matching the Box prompt's length.
            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_REMOVE_BOX_PROMPT"))
            {
                Fields.ForEach(f => f.ContextActions.RemoveAll(act => act.Name == "NextBox"));
                PackageNo = "0001";
            }

            // The ShipVia lookup button is gated by the lot-number lookup permission, as written.
            // Neither new field allows an empty value.
            if (DeviceSettings.HasShipVia)
            {
                var shipViaFields = new List<Field>
                {
                    new Field()
                    {
                        Name = "ShipVia", ReadOnly = false, Visible = false, Label = "Ship Via", MaxLength = 15, AllowsEmpty = false, ReadString = "ship via",
                        Actions = new List<FieldAction> {
                            new FieldAction("Enter", Resources.Tool_Enter, ShipViaProceed),
                            DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, ShipViaLookup),
                            new FieldAction( "Keys", Resources.Tool_Keyboard, Show_Keyboard)
                        }
                    },
                    new Field()
                    {
                        Name = "TrackingNo", ReadOnly = false, Visible = false, Label = "Tracking", MaxLength = 30, AllowsEmpty = false, ReadString = "tracking number",
                        Actions = new List<FieldAction> {
                            new FieldAction("Enter", Resources.Tool_Enter, TrackingProceed),
                            new FieldAction( "Keys", Resources.Tool_Keyboard, Show_Keyboard)
                        }
                    }
                };

                // Inserts both fields directly after SONumber. With batches enabled, SONumber sits
                // at index 3, so ShipVia goes to 4 and TrackingNo to 5, ahead of Box. With batches
                // removed, SONumber is at 1 and the pair goes to 2 and 3.
                Fields.InsertRange(Fields.IndexOf(GetField("SONumber")) + 1, shipViaFields);
            }

            // Whichever field ended up first, it is shown and becomes the active prompt.
            Fields[0].Visible = true;
            CurrentField = Fields[0];
        }

        /// <summary>
        /// Validates the typed batch number with the server, then picks the next prompt. An error,
        /// or a declined confirmation, leaves focus on the batch prompt. Otherwise the batch is
        /// accepted and focus moves to BatchComment or ShipperId.
        /// </summary>
        public async override Task BatchProceedAsync()
        {
            // BatchNo and the field value are set before validation, so they keep the typed text
            // even when validation fails.
            BatchNo = CurrentField.Value = DesktopClient.GetInputText();

            DesktopClient.Announce(true);
            // The screen stays locked only while the service call is running.
            DesktopClient.LockScreen("Loading... Please wait", true);
            var resp = await _service.ValidateSOBatchNumberAsync(BatchNo);
            DesktopClient.UnlockScreen();

            // A non-empty ErrorDescription takes priority over the other response values.
            if (!resp.ErrorDescription.IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Error", resp.ErrorDescription, false, false, false);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }
            else if (resp.Int32Value == -999)
            {
                // When Int32Value is -999, the user is asked to confirm only if StringValue names
                // a different user than the current one, compared case-insensitively. An empty
                // StringValue accepts the batch without asking.
                if (!string.IsNullOrEmpty(resp.StringValue) && !resp.StringValue.ToUpper().Equals(DeviceSettings.CurrentUser.ERPCode.ToUpper()))
                {
                    if (await DesktopClient.ShowMessageBoxAsync("Existing Batch", string.Format("This batch belongs to {0}.\nDo you wish to add to it?", resp.StringValue), true, false, false) != DialogResult.Yes)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        return;
                    }
                }
            }
            else if (!resp.BooleanValue && await DesktopClient.ShowMessageBoxAsync("New Batch", "Do you wish to create this as a new batch?", true, false, false) != DialogResult.Yes)
            {
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            DesktopClient.PlaySuccess();
            // Writes back the validated number, since the field value is set again once validation
            // has passed.
            CurrentField.Value = BatchNo;

            // Clears any comment left from an earlier batch before deciding whether to collect a
            // new one.
            CurrentBatchComment = null;
            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_COLLECT_BATCH_DESCRIPTION"))
            {
                CurrentField = GetField("BatchComment");
                CurrentField.ReadOnly = false;

                // When the server returns a comment, or BooleanValue is true, the comment prompt
                // is filled, shown read-only, and skipped in favor of ShipperId. Example:
                // String2Value empty and BooleanValue true gives "NO COMMENT". If String2Value is
                // empty and BooleanValue is false, the prompt stays editable and receives focus.
                if (!resp.String2Value.IsNullOrEmpty() || resp.BooleanValue)
                {
                    CurrentField.Value = resp.String2Value;

                    if (resp.String2Value.IsNullOrEmpty() && resp.BooleanValue)
                        CurrentField.Value = "NO COMMENT";

                    CurrentField.ReadOnly = true;
                    CurrentField.Visible = true;
                    DesktopClient.Announce(true);

                    CurrentField = GetField("ShipperId");
                    if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHIPPER_ID"))
                        CurrentField.Value = DeviceSettings.CurrentUser.ERPCode;
                }
            }
            else
            {
                CurrentField = GetField("ShipperId");
                if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHIPPER_ID"))
                    CurrentField.Value = DeviceSettings.CurrentUser.ERPCode;
            }

            // Focuses whichever field the branches above selected: BatchComment or ShipperId.
            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        /// <summary>
        /// Shows the open shipping batches filtered by the text in the active box. A chosen batch
        /// is written to the input and goes through BatchProceedAsync, so it is validated exactly
        /// like typed input.
        /// </summary>
        public async override Task BatchLookupAsync()
        {
            // The filter is read before the lookup call; trailing spaces are trimmed so they do
            // not narrow the match.
            var strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();

            DesktopClient.LockScreen("Loading... Please wait", true);
            var lookup = await _service.GetShippingBatchNumbersAsync();
            DesktopClient.UnlockScreen();

            if (!string.IsNullOrEmpty(lookup.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Server Error", string.Format("The server return this error:\n{0}", lookup.ErrorDescription), false, false, false);
                return;
            }
            else if (lookup.RecordList.Count == 0)
            {
                await DesktopClient.ShowMessageBoxAsync("No Available Batches", "There are no open batch numbers for Shipping.  You may enter your own number to create a new batch.", false, false, false);
                return;
            }

            // Projects each record to its batch number and comment, keeps those matching the
            // filter, and sorts them by batch number for the lookup grid.
            var numbers = lookup.RecordList.Select(s => new { s.BatchNo, s.Comment }).Where(b => b.BatchNo.ContainsOrStartsWith(strFilter)).OrderBy(b => b.BatchNo);
            var result = await DesktopClient.ShowLookupAsync("Batch Lookup", null, numbers.ToSortedBindingList());

            // A null result means nothing was picked, and the prompt stays as it is.
            if (result != null)
            {
                DesktopClient.SetInputText(result.BatchNo);
                await BatchProceedAsync();
            }
        }

        /// <summary>
        /// Asks the server for the next batch number, built from the sales-order module code and
        /// the current company code, both URL-encoded; a null company code is sent as empty. It
        /// then moves to the comment or shipper prompt without the server validation
        /// BatchProceedAsync performs.
        /// </summary>
        public async override Task BatchNextAsync()
        {
            var result = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("SalesOrderCommon/GetNextBatchNo?moduleCode={0}&companyCode={1}",
                DeviceSettings.BatchModuleCode.SalesOrder.ToUrlFriendly(),
                DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()));

            // A null response is treated as a communication failure.
            if (result == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false, false, false);
                return;
            }
            else if (!string.IsNullOrEmpty(result.StringValue))
            {
                BatchNo = CurrentField.Value = result.StringValue;
                DesktopClient.SetInputText(BatchNo);
            }
            else if (!string.IsNullOrEmpty(result.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                return;
            }

            // Unlike BatchProceedAsync, no server comment is checked here, so the comment prompt
            // is always editable when the option is set.
            CurrentBatchComment = null;
            if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_COLLECT_BATCH_DESCRIPTION"))
            {
                CurrentField = GetField("BatchComment");
                CurrentField.ReadOnly = false;
            }
            else
            {
                CurrentField = GetField("ShipperId");
                if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHIPPER_ID"))
                    CurrentField.Value = DeviceSettings.CurrentUser.ERPCode;
            }

            DesktopClient.ActivateInputFor(CurrentField.Name);
        }

        /// <summary>
        /// Stores the trimmed comment and moves to ShipperId. An exception is logged and recorded
        /// in flags, and the message box is shown after the try block.
        /// </summary>
        public async override Task BatchCommentProceedAsync()
        {
            var error = false;
            var errorMsg = string.Empty;

            try
            {
                // Text is read directly from the active text box and trimmed. An empty comment is
                // accepted, matching AllowsEmpty on the BatchComment field.
                CurrentField.Value = CurrentBatchComment = DesktopClient.activeTextBox.Text.Trim();

                DesktopClient.PlaySuccess();
                CurrentField = GetField("ShipperId");
                if (DeviceSettings.CurrentProfile.HasOptionKey("SHP_SHIPPER_ID"))
                    CurrentField.Value = DeviceSettings.CurrentUser.ERPCode;

                DesktopClient.ActivateInputFor(CurrentField.Name);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteLog("ShippingApplication - BatchCommentProceedAsync",
                    $"Error raised: {ex.Message}");
                error = true;
                errorMsg = ex.Message;
            }

            if (error)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", $"Error raised: {errorMsg}",
                    false, false, false);
            }
        }

        /// <summary>
        /// Accepts a positive whole box number, stores it as PackageNo, and rearranges the item and
        /// bin prompts. It then goes to Bin when bin-first packing is on, and to the pallet or item
        /// prompt otherwise.
        /// </summary>
        public async override Task BoxProceedAsync()
        {
            try
            {
                DesktopClient.Announce(true);

                var box = DesktopClient.GetInputText().Trim();
                var boxInt = 0;

                // Example: "0003" parses to 3 and passes. "0", "-2" and "abc" fail, and the field
                // is cleared for another try.
                if (!int.TryParse(box, out boxInt) || boxInt <= 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid box number.", false, false, false);
                    CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                DesktopClient.PlaySuccess();
                // PackageNo keeps the trimmed text as typed, for example "0003", not the parsed
                // integer.
                CurrentField.Value = PackageNo = box;

                // Runs before the bin-first choice, so the prompts are arranged before focus moves
                // to any of them.
                RearrangeItemBinFields();

                if (AllowSalesOrderPackingBinFirst)
                {
                    CurrentField = GetField("Bin");
                    DesktopClient.ActivateInputFor(CurrentField);
                }
                else
                {
                    ShowPalletItemPrompt();
                }
            }
            catch (Exception e)
            {
                // Exceptions are only written to the console; no message is shown to the user.
                System.Console.WriteLine($"Error has occured in BoxProceed. {e}");
            }
        }
    }
}
