/*
 * Builds the ordered list of input prompts for purchase-order receiving and supplies the handlers
 * those prompts call. CreateInputFields picks each prompt's length, position, editability and
 * toolbar actions from device modules, the user's WMS profile, printer configuration and
 * live/offline mode, then makes the first remaining prompt current. SetLabelTypeAsync stores the
 * chosen label kind in PrintLabelMethod. AddPrintDataToCache later reads it to decide whether to
 * fill the item label record (POPrintData), the pallet label record (PltPrintData) or both from
 * CurrentItem, CurrentPallet and the order state. Other handlers open the review screen, send a
 * primary-bin change to the server and swap the item and pallet-item prompt values after
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Properties;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        /// <summary>
        /// Later calls to GetField by name ("UOM", "ExpDate", "BatchNo", "Serial") only find
        /// prompts once this has run. The order of entries in Fields is the order the prompts
        /// appear in. Prompts that are optional on this profile are either never added, removed
        /// near the end, or left with an emptied action list.
        /// </summary>
        protected virtual void CreateInputFields()
        {
            // Each stage overwrites this before it starts, so the catch block below logs the name
            // of the last stage reached rather than a generic message.
            string wrkStep = "Start";
            try
            {
                // An entry with step "Start" is written on every call, so the log shows that field
                // creation began even when it succeeds.
                LogWriterClass.WriteErrorLog("PurchaseOrder-CreateInputFields", wrkStep, "");

                if (DeviceSettings.HasModKey("WH_40DIGITSERIAL"))
                {
                    // This is set before any field is built, so anything that reads
                    // SerialFieldLength while the serial prompt is created sees 40 instead of its
                    // prior value. It can still be raised to 300 further down.
                    SerialFieldLength = 40;
                }

                wrkStep = "About to define WH_SERIAL_RANGE_RECEIVING";
                if (DeviceSettings.HasModKey("WH_SERIAL_RANGE_RECEIVING"))
                {
                    // The single/range toggle exists only with this module. Without it,
                    // FieldActionSerialRange keeps its earlier value and that value is passed to
                    // CreateSerialField as is.
                    FieldActionSerialRange = new FieldAction("SerialRange", Resources.Tool_Select_Range, Resources.Tool_Select_Range_Selected, "Single", "Range", false, ToggleSerialRangeMode);
                }
                wrkStep = "About to define _ItemField";
                // This item prompt is placed in Fields between PalletDesc and ItemDescription. Its
                // camera action appears when the device has a camera or the profile allows
                // receiving photos, and its Pallet action switches to the pallet prompts. The
                // lookup, print and scan-each actions come from DesktopClient factories whose
                // first argument says whether the action is offered.
                _ItemField = new Field(ShowImage)
                {
                    Name = "Item",
                    Visible = false,
                    Label = "Item",
                    ReadOnly = false,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction  () { Name = "Enter", Icon=Resources.Tool_Enter, Action = ItemProceed },
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        DesktopClient.CreateCameraAction(DeviceSettings.HasCamera || DeviceSettings.CurrentProfile.AllowReceivingItemPhoto,TakePicture),
                        new FieldAction("Pallet", Resources.Tool_Pallet, TogglePalletItem, "") ,
                        new FieldAction("Submit" , Resources.Tool_Submit, Post,"Send"),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                        new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,""),
                        DesktopClient.CreateScanEachAction(this.ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    },
                    ContextActions = new List<FieldAction>()
                    {
                       new FieldAction("Review", Resources.Review_btn, OpenReview)
                    }

                };
                wrkStep = "About to define _PalletItemField";

                // This variant has the same Enter, lookup, camera, submit, print, keyboard and
                // scan-each actions as _ItemField. It has no Pallet toggle, and it adds a
                // next-pallet action that depends on live mode.
                _PalletItemField = new Field(ShowImage)
                {
                    Name = "Item",
                    Visible = false,
                    Label = "Item",
                    ReadOnly = false,
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction  () { Name = "Enter", Icon=Resources.Tool_Enter, Action = ItemProceed },
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, ItemLookup),
                        DesktopClient.CreateCameraAction(DeviceSettings.HasCamera || DeviceSettings.CurrentProfile.AllowReceivingItemPhoto,TakePicture),
                        new FieldAction("Submit" , Resources.Tool_Submit, Post,"Send"),
                        DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode,NextPallet),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                        new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,""),
                        DesktopClient.CreateScanEachAction(ShowsScanEachOption, ToggleScanEachAtItemPrompt)
                    },
                    ContextActions = new List<FieldAction>()
                    {
                       new FieldAction("Review", Resources.Review_btn, OpenReview)
                    }

                };

                wrkStep = "About to define PrimaryField";
                // The default primary-bin prompt is read-only with no actions, so it can only
                // display the current primary bin.
                Field PrimaryField = new Field()
                {
                    Name = "Primary",
                    Label = "Primary",
                    Visible = false,
                    ReadOnly = true,
                    Actions = new List<FieldAction>() { }
                };
                // With the change-primary permission, the read-only prompt is swapped for an
                // editable one with Enter, lookup and keyboard actions. Its lookup uses the
                // item-number lookup permission, not the bin one.
                if (DeviceSettings.HasChangePrimary)
                {
                    PrimaryField = new Field()
                    {
                        Name = "Primary",
                        Label = "Primary",
                        Visible = false,
                        ReadOnly = false,
                        Actions = new List<FieldAction>()
                    {
                        new FieldAction  () { Name = "Enter", Icon  = Resources.Tool_Enter , Action = PrimaryBinProceed},
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber,PrimaryBinLookup),
                        new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                    }
                    };
                }

                wrkStep = "About to define _binField";
                // The bin prompt is built once but added to Fields at only one of two positions,
                // chosen by AllowPurchaseOrderBinFirst below.
                _binField = new Field()
                {
                    Name = "Bin",
                    Visible = false,
                    ReadOnly = false,
                    Label = "Bin",
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction  () { Name = "Enter", Icon=Resources.Tool_Enter, Action = BinProceed },
                        DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup),
                        DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                        new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,"")
                    }

                };

                wrkStep = "About to define Fields";

                // These first five prompts follow a fixed order: batch number, batch comment,
                // order number, invoice number, pallet type. Only BatchNo starts visible; the
                // batch pair may be removed again further down.
                this.Fields = new List<Field>()
                {
                    new Field()
                        {
                            // The batch lookup is offered only when the profile allows it and the
                            // client is in live mode. The next-batch action also requires live
                            // mode.
                            Name = "BatchNo",
                            ReadOnly = false,
                            Visible = true,
                            Label = "Batch #",
                            MaxLength  = 5,
                            NeedPadding0  =  true,
                            ReadString  = "batch number",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter, Action = BatchProceed},
                                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBatchNumber && DesktopClient.AppHeaderModel.IsLiveMode,BatchLookup),
                                DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode,BatchNext),
                                new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field()
                        {
                            Name = "BatchComment", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Comment",
                            MaxLength  = 30,
                            AllowsEmpty  = true,
                            ReadString  = "batch comment",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon= Resources.Tool_Enter, Action = BatchCommentProceed},
                                new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field()
                        {
                            Name = "PONumber", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Order #",
                            MaxLength  = 7,
                            NeedPadding0 = true,
                            ReadString = "purchase order number",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter,  Action = POProceed },
                                DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupOrderNumber, POLookup),
                                new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field()
                        {
                            Name = "InvoiceNo", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Invoice #",
                            MaxLength  = 20, 
                            NeedPadding0 = false,
                            ReadString  = "vendor invoice number",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter, Action = InvoiceProceed },
                                new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field()
                        {
                            Name = "PalletType", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Type",
                            MaxLength  = 4,
                            ReadString = "pallet type",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter, Action = PalletTypeProceed },
                                DesktopClient.CreateLookupAction(true , PalletTypeLookup),
                                new FieldAction("Pallet", Resources.Tool_Item, TogglePalletItem,"Item"),
                                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint ||DeviceSettings.PrinterConfig.AllowPLTPrint, SetLabelType),
                                new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,"")
                            }

                        },
                };

                // With bin-first, the bin prompt is inserted right after PalletType and ahead of
                // every pallet and item prompt. For example, the list then reads ..., PalletType,
                // Bin, PalletNo, ...
                if (DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst)
                {
                    this.Fields.Add(_binField);
                }
                // This stage text also records whether PrimaryField is null and how many fields
                // exist so far (-1 if Fields is null), so a failure in the AddRange below logs
                // that state.
                wrkStep = $"About to add pallet fields and down.  PrimaryField is null:{(PrimaryField == null)}  Fields list count: {Fields?.Count ?? -1}";
                this.Fields.AddRange(new List<Field>()
                {
                    new Field()
                        {
                            // The pallet number's length comes from the company pallet setup
                            // instead of a constant. Its print action is offered when either item
                            // or pallet printing is allowed. Its camera action depends only on the
                            // receiving-photo profile flag, unlike the item prompt, which also
                            // accepts HasCamera.
                            Name = "PalletNo", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Pallet No",
                            ReadString = "pallet number",
                            IsWidePrompt = true,
                            MaxLength  = DeviceSettings.CurrentCompany.PalletSetup.PalletLength ,
                            NeedPadding0 = true,
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter, Action = PalletProceed },
                                DesktopClient.CreateLookupAction(true , PalletLookup),
                                new FieldAction("Pallet", Resources.Tool_Item, TogglePalletItem,"Item"),
                                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint ||DeviceSettings.PrinterConfig.AllowPLTPrint, SetLabelType),
                                DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowReceivingItemPhoto, TakePicture),
                                DesktopClient.CreateNextBatchAction(DesktopClient.AppHeaderModel.IsLiveMode,NextPallet),
                                new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,"")
                            },
                            ContextActions = new List<FieldAction>()
                            {
                               new FieldAction("Review", Resources.Review_btn, OpenReview)
                            }

                        },
                    new Field()
                        {
                            Name = "PalletDesc", 
                            ReadOnly = false,
                            Visible = false,
                            Label = "Description",
                            MaxLength  = 50,
                            AllowsEmpty  = true,
                            ReadString = "pallet description",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon=Resources.Tool_Enter, Action = PalletDescProceed},
                                new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard, "")
                            }

                        },
                    _ItemField,
                    new Field()
                    {
                        Name = "ItemDescription", 
                        Visible = false,
                        ReadOnly = true,
                        Actions = new List<FieldAction>()
                        {
                        }
                    },
                    new Field()
                    {
                        Name = "Warehouse", 
                        Label = "Warehouse", 
                        Visible= false,
                        ReadOnly = true,
                        Actions = new List<FieldAction>() { },
                        Focusable = false
                    },
                    new Field()
                    {
                        Name = "UOM", 
                        Label = "UOM", 
                        Visible= false,
                        ReadOnly = true,
                        Actions = new List<FieldAction>()
                        {
                            new FieldAction  () { Name = "Enter", Icon  = Resources.Tool_Enter , Action = UOMProceed},
                            DesktopClient.CreateLookupAction(true , UOMLookup)
                        }
                    },
                    PrimaryField
                });

                wrkStep = "About to define _binField not first";
                // This is the complement of the bin-first test above, so the bin prompt is added
                // exactly once. Here it follows the Primary prompt and precedes Lot.
                if (!DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst)
                {
                    this.Fields.Add(_binField);
                }
                
                this.Fields.AddRange(new List<Field>()
                {
                    new Field()
                        {
                            // Lot length is 30 with the WH_ACS_30_LOT_SERIAL module and 15 without
                            // it.
                            Name = "Lot",
                            Visible = false,
                            ReadOnly = false,
                            Label = "Lot",
                            MaxLength  = DeviceSettings.HasModKey("WH_ACS_30_LOT_SERIAL")? 30: 15,
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon=Resources.Tool_Enter, Action = LotProceed},
                                DesktopClient.CreateNextLotAction(IsNextLotAllowed , GetNextLotSerialNo),
                                DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity),
                                new FieldAction("Keys",Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field(ToggleUOMDisplay)
                        {
                            Name = "QtyRecTot", 
                            Visible = false,
                            ReadOnly = true,
                            Label = "Qty Rcv/Tot",
                            Actions = new List<FieldAction>() { }
                        },
                    new Field()
                        {
                            Name = "VendorLot", 
                            Visible = false,
                            ReadOnly = false,
                            Label = "Vendor Lot",
                            MaxLength  = 15,
                            AllowsEmpty  = true ,
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter , Action = VendorLotProceed },
                                new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                            }
                        },
                    new Field()
                    {
                        Name = "ExpDate", 
                        Visible = false,
                        ReadOnly = false,
                        Label = "Expiration",
                        MaxLength  = 10,
                        AllowsEmpty  = true,
                        IsDateSelector = DeviceSettings.CurrentProfile.AllowUseCalendarWidget,
                        Actions = new List<FieldAction>()
                        {
                            new FieldAction  () { Name = "Enter", Icon = Resources.Tool_Enter, Action = ExpDateProceed },
                            new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                        },
                        ContextActions = new List<FieldAction>()
                        {
                            new FieldAction("Skip Date", Resources.DelItem_btn, SkipExpirationDate)
                        }
                    },
                    new Field()
                        {
                            Name = "Quantity", 
                            Visible = false,
                            ReadOnly = false,
                            Label = "Quantity",
                            Actions = new List<FieldAction>()
                            {
                                new FieldAction() { Name = "Enter", Icon = Resources.Tool_Enter , Action = QuantityProceed },
                                new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                            }

                        },
                    new Field()
                    {
                        Name = "LastSerials",
                        IsFullWidthTextbox = true,
                        IsWidePrompt =true,
                        MaxLength =100,
                        Label = "Last Serials:",
                        ReadOnly = true, 
                        Focusable = false,
                        Visible = false,
                        Actions = new List<FieldAction>() { }

                    },
                   CreateSerialField(SerialProceed, FieldActionSerialRange, 
                        DeviceSettings.PrinterConfig.AllowPOPrint, null, new List<FieldAction>()
                        {
                               new FieldAction("Review", Resources.Review_btn, OpenReview)
                        } ,Post,  DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot),
                    new Field()
                    {
                        Name = "EndSerial", 
                        Visible = false,
                        ReadOnly = true,
                        Label = "End Serial",
                        Actions = new List<FieldAction>() { }
                    },
                    new Field()
                    {
                        Name = "RangeQuantity", 
                        Visible = false,
                        ReadOnly = false,
                        NumericOnly = true,
                        Label = "Quantity",
                        TextChangedAction = (sender, args) => ComputeEndingSerialNumber(sender, args),
                        Actions = new List<FieldAction>()
                        {
                            new FieldAction() { Name = "Enter", Icon = Resources.Tool_Enter , Action = RangeQuantityProceed },
                            new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard,"")
                        }
                    },
                    new Field()
                    {
                        Name = "WeightScanned",
                        Visible = false,
                        ReadOnly = true,
                        Label = "Wt. Scanned",
                        ReadString = "Weight Scanned",
                        Actions = new List<FieldAction>() { }
                    },
                    new Field()
                    {
                        Name = "QtyScanned",
                        Visible = false,
                        ReadOnly = true,
                        Label = "Qty Scanned",
                        Actions = new List<FieldAction>() { }
                    }
                });

                wrkStep = "About to apply bottom changes";
                // UOM was built read-only with Enter and lookup actions. With the "no prompt"
                // setting (0) both actions are removed, so it only displays. Any other value makes
                // it editable and keeps both actions.
                if (DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderPromptUOM == UnitOfMeasurePromptOption.None)
                {
                    GetField("UOM").Actions.Clear();
                }
                else
                {
                    GetField("UOM").ReadOnly = false;
                }
                // Pallet receiving is configured on only when the company has pallets on, the
                // device has the PO pallet-receive module, and the client is in live mode. If any
                // one is false, the method is called with false.
                SetupPalletReceiptUse(DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasPoReceivePallet && DesktopClient.AppHeaderModel.IsLiveMode);

                // Both batch prompts are dropped when either the profile disallows purchase-order
                // batches or batch settings disable them for receipt entry. In that case PONumber
                // moves up to the head of the list.
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderBatches || !BatchSettingsRepository.BatchEnabledForPurchaseOrderReceiptEntry)
                {
                    Fields.RemoveAt(Fields.IndexOf(GetField("BatchNo")));
                    Fields.RemoveAt(Fields.IndexOf(GetField("BatchComment")));
                }

                if (DeviceSettings.HasGS1Barcode && DeviceSettings.HasScanEachSerial)
                {
                    // This chained assignment sets the serial prompt's MaxLength and
                    // SerialFieldLength to 300 together. Only the pair GS1 barcode plus
                    // scan-each-serial triggers it, and it overrides the earlier 40.
                    GetField("Serial").MaxLength = SerialFieldLength = 300;
                }

                GetField("ExpDate").ShowCalendarWidget = DeviceSettings.CurrentProfile.AllowUseCalendarWidget;
                // The expiration prompt accepts digits only when the calendar widget is off. When
                // the calendar is on, it is not limited to numbers.
                GetField("ExpDate").NumericOnly = !GetField("ExpDate").ShowCalendarWidget;

                // Whatever entry now sits first, BatchNo when batches are on, is made visible and
                // becomes the current prompt so entry starts there.
                Fields[0].Visible = true;

                CurrentField = Fields[0];
            }
            catch (Exception ex)
            {
                // The exception is logged with the last stage text and not rethrown. A failure
                // therefore leaves Fields built only up to that stage, and CurrentField is not set
                // by this call.
                LogWriterClass.WriteErrorLog("PurchaseOrder-CreateInputFields", ex, wrkStep);
            }
        }
        /// <summary>
        /// The label kind chosen in SetLabelTypeAsync decides what gets built. Item fills
        /// POPrintData and clears PltPrintData, Pallet fills PltPrintData and clears POPrintData,
        /// and Both fills both. LabelsQty starts at 0 in each record, and GS1 data is added per
        /// record by AddGS1DataForPrint.
        /// </summary>
        protected virtual void AddPrintDataToCache(string lotSerialNo, int rangeQty = 0)
        {
            if (!CurrentItem.Valuation.Contains("6"))
            {
                double calcQty = double.TryParse(DesktopClient.activeTextBox.Text, out calcQty) ? calcQty : 0;
            }

            // This branch runs for Item or Both. With Both, the pallet block below also runs, so
            // both records are kept.
            if (PrintLabelMethod == PrintLabelType.Item || PrintLabelMethod == PrintLabelType.Both)
            {
                this.POPrintData = new POPrintData();
                if (PrintLabelMethod == PrintLabelType.Item)
                {
                    this.PltPrintData = null;
                }
                POPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.POPrintDirectorID.NullToEmptyString().Trim();
                POPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.POPrinterName.NullToEmptyString().Trim();
                POPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.POLabelFileName.NullToEmptyString().Trim();
                POPrintData.LabelsQty = 0;
                POPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                POPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                // The item's own warehouse is used when it has one; otherwise the device's current
                // warehouse is used. The pallet record below always uses the device warehouse.
                POPrintData.WarehouseCode = CurrentItem.WarehouseCode ?? DeviceSettings.CurrentWarehouseCode;
                POPrintData.ItemCode = CurrentItem.ItemCode;
                POPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                POPrintData.UOM = CurrentUOM;
                POPrintData.BinLocation = CurrentBinCode;
                POPrintData.LotSerial = lotSerialNo;
                POPrintData.RangeQty = rangeQty;
                POPrintData.Quantity = CurrentItem.QtyToPrint;
                POPrintData.PurchaseOrder = PONumber;
                POPrintData.BatchNo = BatchNo;
                POPrintData.LineKey = LineKey;
                POPrintData.VendorLotSn = _VendorLot.NullToEmptyString();
                // With no expiration value the label gets an empty string. Otherwise it gets the
                // short date in the current culture's format.
                this.POPrintData.Expiration = !_ExpirationDate.HasValue ? "" : _ExpirationDate.Value.ToShortDateString();
                // Pallet number and pallet quantity are added to the item label only when a pallet
                // is active. Without one, those two properties are not set here.
                if (this.CurrentPallet != null)
                {
                    POPrintData.PalletNo = this.CurrentPallet.PalletID;
                    POPrintData.PalletQty = this.CurrentItem.QtyToPrint;
                }

                // The PO-counter flag is set only with the numeric-PO module. It becomes true only
                // when the running application's key is exactly "Receiving".
                if (DeviceSettings.HasPONumeric)
                {
                    POPrintData.UsePOCounterOnLabel = DesktopClient.CurrentApplication.Key.Equals("Receiving");
                }

                AddGS1DataForPrint(PrintFactory.PrintTransType.PO);
            }
            // This branch runs for Pallet or Both. Unlike the item branch, it reads
            // CurrentPallet.PalletID without checking whether CurrentPallet is set.
            if (this.PrintLabelMethod == PrintLabelType.Pallet || this.PrintLabelMethod == PrintLabelType.Both)
            {
                this.PltPrintData = new PalletPrintData();
                if (this.PrintLabelMethod == PrintLabelType.Pallet)
                {
                    this.POPrintData = null;
                }
                PltPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.PltPrintDirectorID.NullToEmptyString().Trim();
                PltPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.PltPrinterName.NullToEmptyString().Trim();
                PltPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.PltLabelFileName.NullToEmptyString().Trim();
                PltPrintData.LabelsQty = 0;
                PltPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                PltPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                // Vendor on the pallet label is filled from the vendor lot value, the same value
                // the item label stores in VendorLotSn.
                PltPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
                PltPrintData.PalletNo = this.CurrentPallet.PalletID;
                PltPrintData.PalletItem = CurrentItem.ItemCode;
                PltPrintData.BinLocation = CurrentBinCode.NullToEmptyString();
                PltPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                PltPrintData.PurchaseOrder = PONumber;
                PltPrintData.ItemCode = CurrentItem.ItemCode;
                PltPrintData.Quantity = CurrentItem.QtyToPrint;
                PltPrintData.LotSerial = lotSerialNo;
                PltPrintData.UOM = CurrentUOM;
                PltPrintData.BatchNo = BatchNo;
                PltPrintData.Vendor = _VendorLot.NullToEmptyString();
                PltPrintData.PalletQty = CurrentItem.QtyToPrint;

                AddGS1DataForPrint(PrintFactory.PrintTransType.PLT);
            }
        }
        /// <summary>
        /// This is the synchronous entry point given to the PalletType and PalletNo print actions.
        /// It starts SetLabelTypeAsync and returns without waiting for the dialogs to finish.
        /// </summary>
        public void SetLabelType()
        {
            SetLabelTypeAsync();
        }
        /// <summary>
        /// PrintMethod is set to Prompt first and turned back to NotDefined only when the user
        /// declines or cancels. Whatever the outcome, the print method is then saved and input goes
        /// back to the current prompt.
        /// </summary>
        public virtual async Task SetLabelTypeAsync()
        {
            DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.Prompt;
            // With only pallet printing allowed, the user gets a yes/no question. Yes selects
            // pallet labels and lights the print icon; No turns the icon off.
            if (!DeviceSettings.PrinterConfig.AllowPOPrint && DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing", "Would you like to enable Pallet Labels to be printed?\n\nNote: Quantity of labels will need to be provided after each entry.", true, false, false) == DialogResult.Yes)
                {
                    this.PrintLabelMethod = PrintLabelType.Pallet;
                    DesktopClient.SetPrintIcon(true);
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    DesktopClient.SetPrintIcon(false);
                }
            }
            else if (DeviceSettings.PrinterConfig.AllowPOPrint && !DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                // With only item printing allowed, the same yes/no flow applies. Yes selects item
                // labels.
                if (await DesktopClient.ShowMessageBoxAsync("Label Printing", "Would you like to enable Item Labels to be printed?\n\nNote: Quantity of labels will need to be provided after each entry.", true, false, false) == DialogResult.Yes)
                {
                    this.PrintLabelMethod = PrintLabelType.Item;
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
                // The icon is lit before the user chooses, and Cancel turns it off again. This
                // else branch is taken when both kinds are allowed and also when neither is.
                DesktopClient.SetPrintIcon(true);
                // The four buttons map as follows: Pallet returns Yes, Items returns OK, Both
                // returns Retry or No, and Cancel returns Cancel. Any other result leaves
                // PrintLabelMethod unchanged while PrintMethod stays at Prompt.
                switch (await DesktopClient.ShowMessageBoxOptionsAsync("What type of Label would you like to have printed?\n\nNote: Quantity of labels will need to be provided after each entry.", "Pallet", "Items", "Both", "Cancel"))
                {
                    case DialogResult.Yes:
                        this.PrintLabelMethod = PrintLabelType.Pallet;
                        break;
                    case DialogResult.OK:
                        this.PrintLabelMethod = PrintLabelType.Item;
                        break;
                    case DialogResult.Retry:
                    case DialogResult.No:
                        this.PrintLabelMethod = PrintLabelType.Both;
                        break;
                    case DialogResult.Cancel:
                        DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                        DesktopClient.SetPrintIcon(false);
                        break;
                }
            }
            // The save passes false and runs after every branch, including a decline or cancel.
            await SavePrintMethodAsync(false);
            // The current prompt is reactivated so typing resumes where it was before the dialog
            // opened.
            DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
        }
        /// <summary>
        /// Before opening the review screen, this zeroes the scanned-quantity counter (the prompt
        /// and the QtyScanned property in one assignment) and publishes BatchNo through the shared
        /// client settings. It also blanks the current entry.
        /// </summary>
        protected void OpenReview()
        {
            this.GetField("QtyScanned").ValueAsInt = QtyScanned = 0;
            // The key is updated if present and added otherwise, so repeated reviews keep one
            // "BatchNo" entry with the latest value.
            if (DesktopClient.Settings.ContainsKey("BatchNo"))
            {
                DesktopClient.Settings["BatchNo"] = BatchNo;
            }
            else
            {
                DesktopClient.Settings.Add("BatchNo", BatchNo);
            }
            CurrentField.Value = "";
            DesktopClient.activeTextBox.Text = "";

            // The review app receives the current purchase order and is run with false as its
            // second argument. Its closing event is routed to
            // OPOReview_OnEvtetroApplicationClosing on this screen.
            EvtetroApplication oReceiving = DesktopClient.RegisterReviewApp("PurchaseOrderReview");
            oReceiving.CurrentPurchaseOrder = CurrentPurchaseOrder;
            oReceiving.OnEvtetroApplicationClosing += this.OPOReview_OnEvtetroApplicationClosing;
            DesktopClient.RunApplication(oReceiving, false);
        }
        /// <summary>
        /// The new primary bin is sent through a GET query on ItemInquiry/UpdatePrimaryBin, and the
        /// server's ResponseSet is returned. If the call throws, the message is logged and a
        /// freshly constructed ResponseSet is returned instead of the exception.
        /// </summary>
        protected virtual async Task<ResponseSet> UpdatePrimaryBinAsync( string primaryBin)
        {
            ResponseSet oResult = new ResponseSet();

            try
            {
                // Each value is URL-encoded with ToUrlFriendly before it is appended. For example,
                // item "A1" and bin "B-02" give itemCode=A1&primaryBinID=B-02, followed by the
                // device warehouse and company codes.
                oResult = await DesktopClient.GetJsonAsync<ResponseSet>("ItemInquiry/UpdatePrimaryBin?itemCode=" + CurrentItem.ItemCode.ToUrlFriendly()
                                                                    + "&primaryBinID=" + primaryBin.ToUrlFriendly()
                                                                    + "&warehouseCode=" + DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()
                                                                    + "&companyCode=" + DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly());
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, so callers must inspect the returned
                // ResponseSet to tell success from failure.
                LogWriterClass.WriteLog("PurchaseOrder - UpdatePrimaryBinAsync", $"Error raised: {ex.Message}", "");
            }

            return oResult;
        }

        /// <summary>
        /// This is the handler wired to the Pallet actions on the item, pallet type and pallet
        /// number prompts. It shows the pallet type prompt and does not call TogglePalletItemAsync.
        /// </summary>
        protected void TogglePalletItem()
        {
            Show_PalletType();
        }
        /// <summary>
        /// On the Item prompt, this swaps the Item and PalletItem values only after three checks
        /// pass in order: numeric valuation, item code and ValidationCompleteAsync. Any failed
        /// check leaves both values as they were. On any other prompt, this copies that prompt's
        /// value into PalletItem and returns focus to Item.
        /// </summary>
        protected virtual async Task TogglePalletItemAsync()
        {

            if (CurrentField.Name.Equals("Item"))
            {
                string orgValue = GetField("Item").Value;
                string tempValue = GetField("PalletItem").Value;
                bool proceed = false;
                // The checks run against the PalletItem value, not the Item value, because
                // PalletItem is the value that will move into Item.
                proceed = await TestNumericValuationResults("PalletItem", tempValue, true);
                if (proceed)
                {
                    proceed = await TestItemCodeResult("PalletItem", tempValue);
                    if (proceed)
                    {
                        proceed = await ValidationCompleteAsync();
                        if (proceed)
                        {
                            // In live mode the swap happens here, and CurrentItem becomes a clone
                            // of the stored pallet item line. Offline, the swap and item handling
                            // are passed to ExecuteAsyncOfflinePalletItemIsPallet with the two
                            // values and the current item.
                            if (DesktopClient.AppHeaderModel.IsLiveMode)
                            {
                                GetField("Item").Value = tempValue;
                                GetField("PalletItem").Value = orgValue;
                                DesktopClient.ActivateInputFor("Item");
                                CurrentItem = (POItemLines)_ProgramData.POPalletItemCode.Clone();
                            }
                            else
                            {
                                await ExecuteAsyncOfflinePalletItemIsPallet(tempValue, orgValue, CurrentItem);
                            }
                        }
                    }
                }
            }
            else
            {
                string orgValue = CurrentField.Value;
                // Offline only, the valuations are reset from a clone of the stored original item
                // line before the value is copied. In live mode that reset is skipped.
                if (!DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    POItemLines itemBackup = (POItemLines)_ProgramData.POOriginalItemCode.Clone();
                    await ExecuteAsyncOfflineResetValuations(itemBackup);
                }
                GetField("PalletItem").Value = orgValue;
                DesktopClient.ActivateInputFor("Item");
            }
        }
    }
}
