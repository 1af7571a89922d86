/*
 * Builds the quick-picking screen's input prompts and the helpers they depend on. It builds the
 * warehouse, staging, sales order, pallet, item, bin, lot, quantity and serial fields, and wires
 * each field's toolbar and context buttons to handler methods, some of them only when a profile
 * flag allows. It also opens the review screen, passing batch, shipper and sales order along.
 * Other methods fill item and pallet label data according to the chosen label type, let the user
 * pick that label type, and show picked against ordered quantities. The rest choose between
 * staging bin and staging location and load the staging location list into two repositories keyed
 * off UseMultiBin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Extensions;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.ViewModels;
using Evtetro.WMS.Desktop.Popups;
using RestSharp;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.WebServices;
using Evtetro.Common;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using XLabs.Platform.Functions;
using Newtonsoft.Json.Linq;
using Acr.UserDialogs;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        #region Methods

        /// <summary>
        /// All Fields will be created for the application here.
        /// Each Field is a class object that contains all the information the field will need to utilize and 
        /// function to do what the developer needs.
        /// </summary>
        protected virtual void CreateInputFields()
        {
            // Clears whatever fields an earlier run left behind; the list is replaced wholesale
            // further down once every field has been built.
            Fields.Clear();

            // The quantity prompt is built up front so the same instance can be placed in the list
            // below and receive the Exceed QOH context action later; it offers only Enter and the
            // on-screen keyboard.
            Field qtyField = new Field { Name = "Quantity", Visible = false, ReadOnly = false, Label = "Quantity" };
            qtyField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(QuantityProceed)),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
            };

            // Kept in a class field so the item prompt can be reached directly elsewhere;
            // ShowImage is handed to the Field constructor as its event handler. Lookup, camera,
            // print and scan-each buttons come from DesktopClient helpers that take the matching
            // permission flag.
            _ItemField = new Field(new EventHandler(ShowImage)) { Name = "Item", Visible = false, Label = "Item", ReadOnly = false };
            _ItemField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(ItemProceed)),
                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, new DoAction(UnresolvedLookup)),
                DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto, new DoAction(TakePicture)),
                new FieldAction("Pallet", Resources.Tool_Pallet, new DoAction(TogglePalletItem)),
                new FieldAction("Submit", Resources.Tool_Submit, new DoAction(Post), "Send"),
                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity)),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard)),
                DesktopClient.CreateScanEachAction(ShowsScanEachOption, new DoAction(ToggleScanEachAtItemPrompt))
            };
            // The Review context button opens QuickPickingReview through OpenReview.
            _ItemField.ContextActions = new List<FieldAction>()
            {
                new FieldAction("Review", Resources.Review_btn, new DoAction(OpenReview))
            };
            // This removes the action if the object is null
            _ItemField.Actions.RemoveAll((a) => a == null);

            // This function will remove Submit if the property exist. This is useful if the developer wants to get rid of something that they can't dynamically create.
            if (DeviceSettings.HasModKey("WH_QUICKPICK_AUTO_POST"))
            {
                // With the WH_QUICKPICK_AUTO_POST mod key present, the manual Submit button and
                // the Review context button are stripped; NullToEmptyString keeps a nameless
                // action from failing the comparison.
                _ItemField.Actions.RemoveAll((a) => ((FieldAction)a).Name.NullToEmptyString() == "Submit");
                _ItemField.ContextActions.RemoveAll((a) => ((FieldAction)a).Name.NullToEmptyString() == "Review");
            }

            // A second item prompt for pallet mode, sharing the name "Item" with _ItemField; it
            // has no Pallet toggle and is not put into the Fields list built below.
            _PalletItemField = new Field(new EventHandler(ShowImage)) { Name = "Item", Visible = false, Label = "Item", ReadOnly = false };
            _PalletItemField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(ItemProceed)),
                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, new DoAction(UnresolvedLookup)),
                DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto, new DoAction(TakePicture)),
                new FieldAction("Submit", Resources.Tool_Submit, new DoAction(Post), "Send"),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard)),
                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity)),
                DesktopClient.CreateScanEachAction(ShowsScanEachOption, new DoAction(ToggleScanEachAtItemPrompt))
            };
            // Same Review context button as the plain item prompt, removed again below under the
            // auto-post mod key.
            _PalletItemField.ContextActions = new List<FieldAction>()
            {
                new FieldAction("Review", Resources.Review_btn, new DoAction(OpenReview))
            };
            // This removes the action if the object is null
            _PalletItemField.Actions.RemoveAll((a) => a == null);

            // This function will remove Submit if the property exist. This is useful if the developer wants to get rid of something that they can't dynamically create.
            if (DeviceSettings.HasModKey("WH_QUICKPICK_AUTO_POST"))
            {
                _PalletItemField.Actions.RemoveAll((a) => ((FieldAction)a).Name.NullToEmptyString() == "Submit");
                _PalletItemField.ContextActions.RemoveAll((a) => ((FieldAction)a).Name.NullToEmptyString() == "Review");
            }

            // Bin prompt: Enter runs BinProceed, and lookup and print depend on the bin lookup
            // permission and SO print setting.
            _BinField = new Field { Name = "Bin", Visible = false, ReadOnly = false, Label = "Bin" };
            _BinField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(BinProceed)),
                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, new DoAction(BinLookup)),
                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity)),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
            };
            
            // Lot prompt mirrors the bin prompt but with lot lookup permission and
            // LotProceed/LotLookup handlers.
            _LotField = new Field { Name = "Lot", Visible = false, ReadOnly = false, Label = "Lot" };
            _LotField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(LotProceed)),
                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber, new DoAction(LotLookup)),
                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity)),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
            };

            // Serial prompt includes Submit, so posting can be started straight from serial entry.
            _SerialField = new Field { Name = "Serial", Visible = false, ReadOnly = false, Label = "Serial" };
            _SerialField.Actions = new List<FieldAction>()
            {
                new FieldAction("Enter", Resources.Tool_Enter, new DoAction(SerialProceed)),
                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupSerialNumber, new DoAction(SerialLookup)),
                new FieldAction("Submit", Resources.Tool_Submit, new DoAction(Post), "Send"),
                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity)),
                new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
            };
            _SerialField.ContextActions = new List<FieldAction>()
            {
                new FieldAction("Review", Resources.Review_btn, new DoAction(OpenReview))
            };
            // This removes the action if the object is null
            _SerialField.Actions.RemoveAll((a) => a == null);

            // This function will remove Submit if the property exist. This is useful if the developer wants to get rid of something that they can't dynamically create.
            if (DeviceSettings.HasModKey("WH_QUICKPICK_AUTO_POST"))
            {
                // Under auto-post only Submit is removed from the serial prompt; unlike the item
                // prompts, its Review context button stays.
                _SerialField.Actions.RemoveAll((a) => ((FieldAction)a).Name.NullToEmptyString() == "Submit");
            }

            // List order sets prompt order, and Fields[0] (StageWarehouse) becomes the first
            // focused field. StagingBin is read-only when the profile stages in the current bin;
            // PalletNo's length comes from the company pallet setup; PalletDesc may be left empty;
            // ItemDescription, UOM, QtyOrdShp and LastSerials are display-only and not focusable.
            Fields = new List<Field>()
            {
                new Field{Name = "StageWarehouse", ReadOnly = false, Visible = true, Label = "Warehouse", MaxLength = 3, NeedPadding0 = true, Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, new DoAction(WarehouseProceed)),
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(WarehouseLookup )),
                    new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                new Field{Name = "StagingBin", ReadOnly = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingStageInCurrentBin, Visible = false, Label = "Staging Bin", MaxLength = 15, Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, new DoAction(StagBinProceed)),
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(StagBinLookup)),
                    new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                new Field{Name = "StagLocation", ReadOnly = false, Visible = false, Label = "Staging Location", MaxLength = 3, Actions = new List<FieldAction> {
                    new FieldAction("Enter", Resources.Tool_Enter, new DoAction(StagLocationProceed)),
                    new FieldAction("Lookup", Resources.Tool_Lookup, new DoAction(StagLocationLookup)),
                    new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                new Field{Name = "SONumber", ReadOnly = false, Visible = false, Label = "SO #", MaxLength = 7, NeedPadding0 = true, ReadString = "sales order number",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, new DoAction(SOProceed)),
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupOrderNumber, new DoAction(SOLookup)),
                        new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                new Field{Name = "PalletType", ReadOnly = false, Visible = false, Label = "Type", MaxLength = 4, ReadString = "pallet type",
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, new DoAction(PalletTypeProceed)),
                        DesktopClient.CreateLookupAction(true, new DoAction(PalletTypeLookup)),
                        new FieldAction("Pallet", Resources.Tool_Item, new DoAction(TogglePalletItem), "Item"),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint || DeviceSettings.PrinterConfig.AllowPLTPrint, new DoAction(SetLabelType)),
                        new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                new Field{Name = "PalletNo", ReadOnly = false, Visible = false, Label = "Pallet No", ReadString = "pallet number", IsWidePrompt = true, MaxLength = DeviceSettings.CurrentCompany.PalletSetup.PalletLength, NeedPadding0 = true,
                    Actions = new List<FieldAction> {
                        new FieldAction("Enter", Resources.Tool_Enter, new DoAction(PalletProceed)),
                        DesktopClient.CreateLookupAction(true, new DoAction(PalletLookup)),
                        new FieldAction("Item", Resources.Tool_Item, new DoAction(TogglePalletItem)),
                        DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto, new DoAction(TakePicture)),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint || DeviceSettings.PrinterConfig.AllowPLTPrint, new DoAction(SetLabelType)),
                        DesktopClient.CreateNextBatchAction(true, new DoAction(NextPallet)),
                        new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                        },
                        ContextActions = new List<FieldAction>() 
                        {
                            new FieldAction("Review", Resources.Review_btn, new DoAction(OpenReview))
                        }
                },
                new Field{Name = "PalletDesc", ReadOnly = false, Visible = false, Label = "Description", MaxLength = 50, AllowsEmpty = true, ReadString = "pallet description",
                    Actions = new List<FieldAction> {
                         new FieldAction("Enter", Resources.Tool_Enter, new DoAction(PalletDescProceed)),
                        new FieldAction("Keys", Resources.Tool_Keyboard, new DoAction(Show_Keyboard))
                }},
                _ItemField,
                new Field{Name = "ItemDescription", Visible = false, ReadOnly = true, Actions = new List<FieldAction>(), Focusable = false},
                new Field{Name = "UOM", Label = "UOM", Visible = false, ReadOnly = true, Actions = new List<FieldAction>(), Focusable = false},
                _BinField,
                _LotField,
                new Field(new Action(ToggleUOMDisplay)) {Name = "QtyOrdShp", Visible = false, ReadOnly = true, Label = "Qty Pck'd/Ord", Actions=new List<FieldAction>(), Focusable = false},
                qtyField,
                new Field{Name = "LastSerials", IsFullWidthTextbox = true, IsWidePrompt = true, MaxLength = 100, Label = "Last Serials:", ReadOnly = true, Focusable = false, Visible = false, Actions = new List<FieldAction>()},
                _SerialField,
                new Field {Name = "QtyScanned", Visible = false, ReadOnly = true, Label = "Qty Scanned", Actions = new List<FieldAction>()},
            };
            
            // When the ignore-inventory-quantity setting is on, both the item and quantity prompts
            // get an Exceed QOH toggle, starting with the "off" button image.
            if (DeviceSettings.HasPickIgnoreInvQty)//PickIgnoreInvQty
            {
                GetField("Item").ContextActions.Add(new FieldAction("Exceed QOH", Resources.Action_Button_Off, new DoAction(ToggleAllowExceedQOH)));
                GetField("Quantity").ContextActions.Add(new FieldAction("Exceed QOH", Resources.Action_Button_Off, new DoAction(ToggleAllowExceedQOHQty)));
            }

            // Pallet picking is switched on only if the company has pallets on, quick-pick pallets
            // are allowed, and the multi-bin type is not "NotDefined".
            SetupPickPalletUse(DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasQuickPickPallets && DeviceSettings.CurrentCompany.MultiBinType != "NotDefined");

            // Focus starts on the warehouse prompt, the first entry in the list.
            CurrentField = Fields[0];
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Will create a new application instance of QuickPickingReview
        /// </summary>
        public override void OpenReview()
        {
            // Resets the scanned count both in the on-screen field and in the backing property
            // before leaving for review.
            GetField("QtyScanned").ValueAsInt = QtyScanned = 0;
            // Checks for the key first so a repeat visit overwrites BatchNo instead of calling Add
            // on an existing key; ShipperId below is handled the same way.
            if (DesktopClient.Settings.ContainsKey("BatchNo"))
                DesktopClient.Settings["BatchNo"] = BatchNo;
            else
                DesktopClient.Settings.Add("BatchNo", BatchNo);

            if (DesktopClient.Settings.ContainsKey("ShipperId"))
                DesktopClient.Settings["ShipperId"] = ShipperId;
            else
                DesktopClient.Settings.Add("ShipperId", ShipperId);

            // Clears both the field value and the active text box so leftover input is not carried
            // back after review.
            CurrentField.Value = "";
            DesktopClient.activeTextBox.Text = "";
            // DesktopClient_OnReviewApplicationClosing runs when the review screen closes, letting
            // this screen react on return.
            DesktopClient.OnReviewApplicationClosing += new EventHandler(DesktopClient_OnReviewApplicationClosing);

            // Add CurrentSalesOrder to the instance of QuickPickingReview
            EvtetroApplication newInstance = DesktopClient.RegisterReviewApp("QuickPickingReview");
            // The review instance is given this screen's current sales order so it shows the same
            // order.
            newInstance.CurrentSalesOrder = CurrentSalesOrder;

            DesktopClient.RunApplication(newInstance);
        }

        /// <summary>
        /// Fills the cached label data for the current item and pallet; Item or Both fills
        /// SOPrintData, Pallet or Both fills PltPrintData, so Both fills both. The
        /// non-short-circuit | only evaluates both comparisons and gives the same result as ||.
        /// LabelsQty starts at 0 in each.
        /// </summary>
        protected void AddPrintDataToCache(string lotSerialNo)
        {
            if (PrintLabelMethod == PrintLabelType.Item | PrintLabelMethod == PrintLabelType.Both)
            {
                SOPrintData = new SOPrintData();
                SOPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().Trim();
                SOPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().Trim();
                SOPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().Trim();
                SOPrintData.LabelsQty = 0;
                SOPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                SOPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                // Falls back to the device's current warehouse when the item carries no warehouse
                // code.
                SOPrintData.WarehouseCode = CurrentItem.WarehouseCode ?? DeviceSettings.CurrentWarehouseCode;
                SOPrintData.ItemCode = CurrentItem.ItemCode;
                SOPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                SOPrintData.UOM = CurrentUOM;
                SOPrintData.BinLocation = CurrentBinCode;
                SOPrintData.LotSerial = lotSerialNo;
                SOPrintData.Quantity = CurrentItem.QtyToPrint;
                SOPrintData.SalesOrder = SONumber;
                SOPrintData.BatchNo = BatchNo;
                SOPrintData.BoxNo = string.Empty;
                SOPrintData.ShipperID = string.Empty;
                SOPrintData.LineKey = LineKey;

                // GS1 data is added for the SO transaction type before the pallet number is set; a
                // missing pallet gives an empty pallet number here.
                AddGS1DataForPrint(PrintFactory.PrintTransType.SO);
                SOPrintData.PalletNo = CurrentPallet?.PalletID ?? "";
            }
            // The pallet branch reads CurrentPallet.PalletID without a null check, so it needs a
            // current pallet whenever Pallet or Both is chosen.
            if (PrintLabelMethod == PrintLabelType.Pallet | PrintLabelMethod == PrintLabelType.Both)
            {
                PltPrintData = new PalletPrintData();
                PltPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.PltPrintDirectorID.NullToEmptyString().Trim();
                PltPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.PltPrinterName.NullToEmptyString().Trim();
                PltPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.PltLabelFileName.NullToEmptyString().Trim();
                PltPrintData.LabelsQty = 0;
                PltPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                PltPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                PltPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
                PltPrintData.PalletNo = CurrentPallet.PalletID;
                PltPrintData.PalletItem = CurrentItem.ItemCode;
                PltPrintData.BinLocation = CurrentBinCode.NullToEmptyString();
                PltPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                PltPrintData.SalesOrder = SONumber;
            }
        }

        /// <summary>
        /// Starts <see cref="SetLabelTypeAsync"/> without waiting for it to finish
        /// </summary>
        public void SetLabelType() => _ = SetLabelTypeAsync();

        /// <summary>
        /// Pops open a set of prompt/prompts to choose what label types(s) are to be printed
        /// </summary>
        /// <returns></returns>
        public virtual async Task SetLabelTypeAsync()
        {
            // The print method is set to Prompt up front and put back to NotDefined on every
            // decline or cancel path below.
            DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.Prompt;
            // Only pallet printing allowed: a yes/no prompt turns on pallet labels or disables
            // printing.
            if (!DeviceSettings.PrinterConfig.AllowSOPrint && DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing", "Would you like to enable Pallet Labels to be printed?\n\nNote: You will only be prompted to print labels after the first item. Enter the total number of labels needed for your pallet when prompted.", true, false, false) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Pallet;
                    DesktopClient.SetPrintIcon(true);
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    DesktopClient.SetPrintIcon(false);
                }
            }
            else if (DeviceSettings.PrinterConfig.AllowSOPrint && !DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing", "Would you like to enable Item Labels to be printed?\n\nNote: Quantity of labels will need to be provided after each entry.", true, false, false) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Item;
                    DesktopClient.SetPrintIcon(true);
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    DesktopClient.SetPrintIcon(false);
                }
            }
            else
            {
                // Every other combination of the two flags, including both allowed, lands here;
                // the print icon is lit before asking and turned off again only on Cancel.
                DesktopClient.SetPrintIcon(true);
                // Results handled: Yes selects Pallet, OK selects Items, Retry or No selects Both,
                // and Cancel disables printing. Any other result leaves PrintLabelMethod as it
                // was.
                switch (await DesktopClient.ShowMessageBoxOptionsAsync("What type of Label would you like to have printed?\n\nNote: Quantity of labels will need to be provided after each entry.", "Pallet", "Items", "Both", "Cancel"))
                {
                    case DialogResult.Yes:
                        PrintLabelMethod = PrintLabelType.Pallet;
                        break;
                    case DialogResult.OK:
                        PrintLabelMethod = PrintLabelType.Item;
                        break;
                    case DialogResult.Retry:
                    case DialogResult.No:
                        PrintLabelMethod = PrintLabelType.Both;
                        break;
                    case DialogResult.Cancel:
                        DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                        DesktopClient.SetPrintIcon(false);
                        break;
                }
            }
            // The choice is saved whatever branch ran, then input focus goes back to the current
            // application's active field.
            await SavePrintMethodAsync(false);
            DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
        }

        /// <summary>
        /// Displays the quantity picked and the quantity ordered (less the quantity back ordered)
        /// in the current display unit of measure, formatted to the Digit Pattern
        /// </summary>
        /// <param name="callingName"></param>
        public override void DisplayQuantities([CallerMemberName] string callingName = "")
        {
            // Shows shipped over (ordered minus back-ordered), both scaled by the display UOM
            // conversion. Example: shipped 4, ordered 10, back-ordered 2, conversion 1 and pattern
            // "0" gives "4/8"; with conversion 0.5 it gives "2/4".
            GetField("QtyOrdShp").Value = $"{(CurrentItem.QuantityShipped * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}/{((CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered) * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}";
            DesktopClient.UpdateView("QtyOrdShp");
            DesktopClient.UpdateView("QtyOrdShp");
        }

        /// <summary>
        /// Returns the current bin when multi-bin is on and the profile stages in the current bin,
        /// and the staging location otherwise; null becomes an empty string.
        /// </summary>
        protected string GetCurrentStaginBinOrLocation()
        {
            var binOrLocation = string.Empty;

            // Uses the non-short-circuit &, so both conditions are evaluated; the result is the
            // same as &&.
            if (UseMultiBin & DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingStageInCurrentBin)
                binOrLocation = CurrentBinCode.NullToEmptyString();
            else
                binOrLocation = CurrentStageLocation.NullToEmptyString();

            return binOrLocation;
        }

        protected async Task<Lookup<StagLocationLookup>> GetBinLookupAsync()
        {
            // Starts with an empty record list so a failed call still returns a usable response
            // rather than null.
            Lookup<StagLocationLookup> oResponse = new Lookup<StagLocationLookup> { RecordList = new List<StagLocationLookup>() };
            try
            {
                // The warehouse code goes into the query only in multi-bin mode; otherwise it is
                // sent empty, while the company code is always sent.
                oResponse = await DesktopClient.GetJsonAsync<Lookup<StagLocationLookup>>(
                    $"WavePick/StagingLocationLookup?warehouseCode={(UseMultiBin ? DeviceSettings.CurrentWarehouseCode.ToUrlFriendly() : string.Empty)}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}", "Please wait. Loading locations...", true, 60, CompressionRequestMode.AlwaysCompress);

                // Both repositories are recreated on each successful call, so old entries never
                // mix with the new list.
                _StagingBinRepository = new List<string>();
                _StagingLocationRepository = new List<string>();

                // Flags whether any returned location has the exact description "STAGED"; a null
                // description counts as empty.
                _LookupHasStagingBins = oResponse.RecordList.Any(r => r.Description.NullToEmptyString().Equals("STAGED"));

                var lookupRecords = from s in oResponse.RecordList
                                    select new { s.Location };
                // Locations go into the bin repository in multi-bin mode and into the location
                // repository otherwise, so the other list stays empty.
                if (UseMultiBin)
                    lookupRecords.ToList().ForEach(l => _StagingBinRepository.Add(l.Location));
                else
                    lookupRecords.ToList().ForEach(l => _StagingLocationRepository.Add(l.Location));
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed; callers get whichever response was assigned
                // before the failure, possibly the empty default.
                LogWriterClass.WriteErrorLog("QuickPicking.GetBinLookupAsync", ex);
            }
            return oResponse;
        }
        #endregion
    }
}
