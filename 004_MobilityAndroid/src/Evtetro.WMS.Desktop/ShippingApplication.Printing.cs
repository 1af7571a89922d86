/*
 * Drives part of the shipping screen flow: looking up unresolved sales-order lines, choosing which
 * input field comes after the bin, showing shipped-versus-ordered quantities, fetching the next
 * pallet, and building and sending label print data. Most methods work through shared screen
 * state: CurrentItem, CurrentField, CurrentPallet, CurrentShippedAllocation, the GS1Barcode parsed
 * from the last scan, and the text box. They hand control back to the user either by focusing a
 * field with ActivateInputFor or by calling the next Proceed step directly. SetLabelTypeAsync
 * chooses PrintLabelMethod, and that choice decides which print records AddPrintDataToCache and
 * PrepareAutoPrintData build.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Helpers;
using Evtetro.WMS.Desktop.Services;
using static Evtetro.WMS.Desktop.DesktopClient;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        public virtual async Task UnresolvedLookupAsync()
        {
            // Only trailing spaces are trimmed, so a leading space typed in the filter stays part
            // of the substring match further down.
            var strFilter = activeTextBox.FilterText.TrimEnd();
            var lookup = await GetUnresolvedLines();
            // A null result is treated as a timeout. An error description is reported separately.
            // Both paths clear the input and refocus the current field before returning.
            if (lookup == null)
            {
                await ShowMessageBoxAsync("Error", "The server did not response in a timely manner.\nPlease try again.");
                SetInputText(string.Empty);
                ActivateInputFor(CurrentField);
                return;
            }
            if (!string.IsNullOrEmpty(lookup.ErrorDescription))
            {
                await ShowMessageBoxAsync("Error", lookup.ErrorDescription);
                SetInputText(string.Empty);
                ActivateInputFor(CurrentField);
                return;
            }

            // The kit rules remove lines by the SalesKitLineKey suffix: a key ending in "Y" is
            // labelled a master kit further down, and any other non-empty key is labelled a kit
            // item. These filters stack, so a line removed by one rule stays removed.
            if (DeviceSettings.HasModKey("WH_AA_GLOBAL"))
                lookup.RecordList.RemoveAll(l => l.SalesKitLineKey.NullToEmptyString().EndsWith("Y"));
            if (ShipSalesKit == KitProcessMethod.ProcessKitParent || ShipSalesKit == KitProcessMethod.ProcessKitParentComplete)
                lookup.RecordList.RemoveAll(i => i.SalesKitLineKey.NullToEmptyString().Contains("Y"));

            if (ShipSalesKit == KitProcessMethod.ProcessAllKitComponents)
                lookup.RecordList.RemoveAll(i => i.SalesKitLineKey.NullToEmptyString().Contains("N"));


            var hasDimex = DeviceSettings.HasDimex;
            // Each projected row carries the code shown and filtered on (the lot/serial number
            // when Dimex is on, otherwise the item code), the line key, and a multi-line label. In
            // the format string, {3} adds a back-order line only when QtyBackordered is above
            // zero, {6} adds the kit marker, {7} adds the smart part line only when HasJobOps is
            // set, and {8} adds the UOM line.
            var listOfItems = lookup.RecordList
               .Select(s => new
               {
                   ItemCode = hasDimex ? s.LotSerialNo.NullToEmptyString() : s.ItemCode.NullToEmptyString(),
                   HIDEME_LineKey = s.LineKey,
                   Label = string.Format("{0}\n {7}  Line:             {1}\n  Ordered:      {2}{8}{3}\n  Shipped:      {4}\n  UnShipped:  {5}{6}",
                            hasDimex ? s.ItemCode.NullToEmptyString() + "\n" + s.ItemDescription.NullToEmptyString() : s.ItemDescription.NullToEmptyString(),
                            s.LineKey.NullToEmptyString(),
                            s.QtyOrdered.ToString(DeviceSettings.DigitPattern),
                            s.QtyBackordered > 0 ? $"\n  BackOrd'd:    {s.QtyBackordered.ToString(DeviceSettings.DigitPattern)}" : "",
                            s.QtyShipped.ToString(DeviceSettings.DigitPattern),
                            s.QtyLeft2Ship.ToString(DeviceSettings.DigitPattern),
                            string.IsNullOrEmpty(s.SalesKitLineKey) ? "" : s.SalesKitLineKey.EndsWith("Y") ? "\n(MASTER Kit)" : "\n(Kit Item)",
                            DeviceSettings.HasJobOps ? $" Smart #:      {s.SmartPartNo.NullToEmptyString()}\n" : "",
                            "\n  UOM:           " + s.UnitOfMeasure)
               })
               .Where(i => i.ItemCode.NullToEmptyString().ToUpper().Contains(strFilter.NullToEmptyString().ToUpper()) &&
               !i.ItemCode.NullToEmptyString().StartsWith("*"))
               .ToSortedBindingList();

            // When no rows are left, the message names the filter only if one was typed, so the
            // user can tell a filter miss from a finished order.
            if (listOfItems.Count == 0)
            {
                if (!strFilter.IsNullOrEmpty())
                {
                    await ShowMessageBoxAsync("No Unresolved Items", $"There are no unresolved items left on this sales order that match your filter '{strFilter}'.");
                    SetInputText(string.Empty);
                    ActivateInputFor(CurrentField);
                }
                else
                {
                    await ShowMessageBoxAsync("No Unresolved Items", "There are no unresolved items left on this sales order.");
                    SetInputText(string.Empty);
                    ActivateInputFor(CurrentField);
                }
                return;
            }
            var resultItem = await ShowLookupAsync("Unresolved Items Lookup", null, listOfItems);
            if (resultItem != null)
            {
                // The selected line key, not the item code, is passed on, so the exact sales-order
                // line picked in the lookup is the one that proceeds.
                SetInputText(resultItem.ItemCode);
                await ItemProceedAsync(resultItem.HIDEME_LineKey);
            }
            else
            {
                // A null result means the lookup was dismissed. The input text is left as it was,
                // and only focus is restored.
                ActivateInputFor(CurrentField);
            }
        }

        public override void OpenReview()
        {
            // The current print method is saved before the review application runs.
            holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
            // BatchNo and ShipperId are written into Settings either by overwriting an existing
            // key or by adding a new one, so the review application can read the current values.
            if (Settings.ContainsKey("BatchNo"))
                Settings["BatchNo"] = BatchNo;
            else
                Settings.Add("BatchNo", BatchNo);

            if (Settings.ContainsKey("ShipperId"))
                Settings["ShipperId"] = ShipperId;
            else
                Settings.Add("ShipperId", ShipperId);

            // The closing handler is attached before the review app is registered and run.
            OnReviewApplicationClosing += DesktopClient_OnReviewApplicationClosing;
            var app = RegisterReviewApp("ShippingReview");
            app.CurrentSalesOrder = CurrentSalesOrder;
            // The field value and the text box are cleared before the review runs, so no partial
            // entry remains on the shipping screen.
            CurrentField.Value = "";
            activeTextBox.Text = "";
            RunApplication(app, salesOrderNumber: CurrentSalesOrder.SalesOrderNo);
        }

        public virtual void SetInputAfterBin()
        {

            // A valuation that is null, or that contains neither "5" nor "6", takes the
            // plain-quantity path. "5" routes to the Lot field and "6" to the Serial field further
            // down.
            if (CurrentItem.Valuation == null || (!CurrentItem.Valuation.Contains("5") && !CurrentItem.Valuation.Contains("6")))
            {
                GetField("QtyOrdShp").Visible = true;
                CurrentField = GetField("Quantity");

                // A scanned GS1 barcode prefills the quantity. With ScanEach or PromptOnly set,
                // the quantity is submitted at once. Otherwise the code either keeps the prefilled
                // value (PrefillPromptAndStop) or clears it (DoNotUse), focuses the field and
                // falls through to the quantity display below.
                if (GS1Barcode != null)
                {
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    if (ScanEach)
                    {
                        ActivateInputFor(CurrentField.Name);
                        SetInputText(GS1Barcode.Quantity.ToString());
                        QuantityProceed();
                        return;
                    }
                    else if (GS1QtyPrompt == GS1QtyPromptType.PromptOnly)
                    {
                        ActivateInputFor(CurrentField.Name);
                        SetInputText(GS1Barcode.Quantity.ToString());
                        QuantityProceed();
                        return;
                    }
                    else
                    {
                        if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop) CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse) CurrentField.Value = string.Empty;
                        ActivateInputFor(CurrentField.Name);
                    }
                }
            }

            if (CurrentItem.Valuation.NullToEmptyString().Contains("5"))
            {
                CurrentField = GetField("Lot");
                // A lot code from the GS1 barcode takes precedence: it is filled in and submitted
                // without prompting.
                if (GS1Barcode != null && !GS1Barcode.LotCode.Equals(string.Empty))
                {
                    AutoFillLot();
                    LotProceed();
                    return;
                }

                // Without a GS1 lot, the lot is still auto-submitted when one was already scanned
                // for the item, or when skip-lot is enabled and a shipped allocation is current.
                // The allocation's lot wins when both apply.
                if (!CurrentItem.ScannedLotSerialNo.IsNullOrEmpty() || (DeviceSettings.HasShippingSkipLot && CurrentShippedAllocation != null))
                {
                    CurrentField = GetField("Lot");

                    if (DeviceSettings.HasShippingSkipLot && CurrentShippedAllocation != null)
                    {
                        CurrentField.Value = CurrentLotCode = activeTextBox.Text = CurrentShippedAllocation.LotSerialNo;
                        // Quantities are shown as scanned/allocated, scaled by the UOM display
                        // conversion. For example, QtyScanned 2, QtyAllocated 10 and a conversion
                        // of 0.5 display as "1/5", formatted with DigitPattern.
                        GetField("QtyOrdShp").Value = $"{(CurrentShippedAllocation.QtyScanned * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}/{(CurrentShippedAllocation.QtyAllocated * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}";
                    }
                    else
                    {
                        CurrentField.Value = CurrentLotCode = activeTextBox.Text = CurrentItem.ScannedLotSerialNo;
                    }

                    ActivateInputFor(CurrentField);
                    SetInputText(CurrentLotCode);
                    LotProceed();
                    return;
                }
            }

            if (CurrentItem.Valuation.NullToEmptyString().Contains("6"))
            {

                GetField("QtyOrdShp").Visible = true;
                GetField("QtyScanned").Visible = true;
                CurrentField = GetField("Serial");
                // As with lots, a GS1 serial number is filled in and submitted straight away.
                // Without one, the Serial field stays current and the code falls through to the
                // quantity display.
                if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                {
                    AutoFillSerial();
                    SerialProceed();
                    return;
                }
            }

            // By default progress is shipped over ordered minus back-ordered. For example, ordered
            // 10, back-ordered 3 and shipped 4 give "4/7" at a conversion of 1. When
            // ship-allocated or skip-lot is on and an allocation is current, the allocation's
            // scanned and allocated quantities replace both numbers.
            var scanned = CurrentItem.QuantityShipped;
            var available = CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered;
            if ((DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot) && CurrentShippedAllocation != null)
            {
                scanned = CurrentShippedAllocation.QtyScanned;
                available = CurrentShippedAllocation.QtyAllocated;
            }

            GetField("QtyOrdShp").Value = $"{(scanned * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}/{(available * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}";
            // QtyScanned shows the raw QuantityShipped, without the UOM display conversion applied
            // to QtyOrdShp.
            GetField("QtyScanned").Value = $"{CurrentItem.QuantityShipped.ToString(DeviceSettings.DigitPattern)}";
            GetField("WeightScanned").Visible = CurrentItem.IsCatchWeight;

            if (CurrentItem.IsCatchWeight)
                GetField("QtyScanned").Visible = true;

            // The Quantity field is not focused here, because SetQuantityForScanEachItem either
            // auto-submits it or focuses it itself.
            if (!ScanEachItem && !CurrentField.Name.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                ActivateInputFor(CurrentField.Name);
            SetQuantityForScanEachItem();
        }

        public virtual void AddPrintDataToCache(string lotSerialNo, int rangeQty = 0)
        {
            // Item and pallet print records are built according to PrintLabelMethod. When only one
            // kind is selected, the other record is set to null so that a stale record is not
            // printed alongside it.
            if (PrintLabelMethod == PrintLabelType.Item || PrintLabelMethod == PrintLabelType.Both)
            {
                SOPrintData = new SOPrintData();
                if (PrintLabelMethod == PrintLabelType.Item) PltPrintData = null;
                // Profile values for the item label are trimmed only at the end, while the pallet
                // branch trims both ends.
                SOPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().TrimEnd();
                SOPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().TrimEnd();
                SOPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().TrimEnd();
                SOPrintData.LabelsQty = 0;
                SOPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
                SOPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                // The item's own warehouse is used when present, otherwise the device's current
                // warehouse.
                SOPrintData.WarehouseCode = CurrentItem.WarehouseCode ?? DeviceSettings.CurrentWarehouseCode;
                SOPrintData.ItemCode = CurrentItem.ItemCode;
                SOPrintData.ItemDescription = CurrentItem.ItemCodeDesc;
                SOPrintData.UOM = CurrentUOM;
                SOPrintData.BinLocation = CurrentBinCode;
                SOPrintData.LotSerial = lotSerialNo;
                SOPrintData.RangeQty = rangeQty;
                // Quantity comes from CurrentItem.QtyToPrint. rangeQty defaults to 0 when the
                // caller passes none.
                SOPrintData.Quantity = CurrentItem.QtyToPrint;
                SOPrintData.SalesOrder = SONumber;
                SOPrintData.BatchNo = BatchNo;
                SOPrintData.BoxNo = PackageNo.NullToEmptyString();
                SOPrintData.ShipperID = ShipperId;
                SOPrintData.LineKey = LineKey;
                // Pallet number and pallet quantity are added to the item label only when a pallet
                // is current.
                if (CurrentPallet != null)
                {
                    SOPrintData.PalletNo = CurrentPallet.PalletID;
                    SOPrintData.PalletQty = CurrentItem.QtyToPrint;
                }                

                // GS1 data is added only after the record is filled, tagged with the SO
                // transaction type.
                AddGS1DataForPrint(PrintFactory.PrintTransType.SO);
            }
            if (PrintLabelMethod == PrintLabelType.Pallet || PrintLabelMethod == PrintLabelType.Both)
            {
                // The pallet branch reads CurrentPallet.PalletID directly, so it expects a current
                // pallet to be set.
                PltPrintData = new PalletPrintData();

                if (PrintLabelMethod == PrintLabelType.Pallet) SOPrintData = null;
                if (PrintLabelMethod == PrintLabelType.Pallet) SOPrintData = null;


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
                PltPrintData.ItemCode = CurrentItem.ItemCode;
                PltPrintData.Quantity = CurrentItem.QtyToPrint;
                PltPrintData.LotSerial = lotSerialNo;
                PltPrintData.UOM = CurrentUOM;
                PltPrintData.BatchNo = BatchNo;
                PltPrintData.PalletQty = CurrentItem.QtyToPrint;
                // GS1 data for the pallet label is added under the PLT transaction type once all
                // pallet fields are set.
                AddGS1DataForPrint(PrintFactory.PrintTransType.PLT);
            }
        }

        /// <summary>
        /// Print records are built from a pallet lookup row with an explicit quantity and line key
        /// instead of the current item. LabelsQty is 1, and labels are sent to the printer
        /// immediately rather than cached.
        /// </summary>
        public virtual async void PrepareAutoPrintData(PalletItemLookup printData, decimal qty, string lineKey)
        {
            if (PrintLabelMethod == PrintLabelType.Item || PrintLabelMethod == PrintLabelType.Both)
            {
                SOPrintData = new SOPrintData();

                SOPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.SOPrintDirectorID.NullToEmptyString().TrimEnd();
                SOPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.SOPrinterName.NullToEmptyString().TrimEnd();
                SOPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.SOLabelFileName.NullToEmptyString().TrimEnd();
                SOPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.TrimEnd();
                SOPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                SOPrintData.LabelsQty = 1;
                SOPrintData.WarehouseCode = printData.WarehouseCode;
                SOPrintData.ItemCode = printData.ItemCode;
                SOPrintData.ItemDescription = printData.ItemCodeDesc;
                SOPrintData.BinLocation = printData.BinLocation;
                SOPrintData.LotSerial = printData.LotSerialNo;
                SOPrintData.Quantity = qty;
                SOPrintData.SalesOrder = SONumber;
                SOPrintData.BatchNo = BatchNo;
                SOPrintData.BoxNo = PackageNo.NullToEmptyString();
                SOPrintData.ShipperID = ShipperId;
                SOPrintData.LineKey = lineKey;
                SOPrintData.PalletNo = printData.PalletId;
                SOPrintData.PalletQty = qty;

                AddGS1DataForPrint(PrintFactory.PrintTransType.SO);

                // In item-only mode the item label prints right away, with the pallet record
                // cleared.
                if (PrintLabelMethod == PrintLabelType.Item)
                {
                    PltPrintData = null;
                    await PrintFactory.SetPrintData(1, null, null, SOPrintData, PltPrintData);
                    PrintFactory.PrintExecute();
                }
            }
            if (PrintLabelMethod == PrintLabelType.Pallet || PrintLabelMethod == PrintLabelType.Both)
            {
                PltPrintData = new PalletPrintData();

                PltPrintData.PrintDirector = DeviceSettings.CurrentUser.WMSProfile.PltPrintDirectorID.NullToEmptyString().Trim();
                PltPrintData.PrinterName = DeviceSettings.CurrentUser.WMSProfile.PltPrinterName.NullToEmptyString().Trim();
                PltPrintData.LabelFileName = DeviceSettings.CurrentUser.WMSProfile.PltLabelFileName.NullToEmptyString().Trim();
                PltPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                PltPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                PltPrintData.WarehouseCode = printData.WarehouseCode;
                PltPrintData.LabelsQty = 1;
                PltPrintData.PalletNo = printData.PalletId;
                PltPrintData.PalletItem = printData.ItemCode;
                PltPrintData.BinLocation = printData.BinLocation;
                PltPrintData.ItemDescription = printData.ItemCodeDesc;
                PltPrintData.SalesOrder = SONumber;
                PltPrintData.ItemCode = printData.ItemCode;
                PltPrintData.Quantity = qty;
                PltPrintData.LotSerial = printData.LotSerialNo;
                PltPrintData.BatchNo = BatchNo;
                PltPrintData.PalletQty = qty;
                AddGS1DataForPrint(PrintFactory.PrintTransType.PLT);
                // In pallet-only mode the pallet label prints right away, with the item record
                // cleared.
                if (PrintLabelMethod == PrintLabelType.Pallet)
                {
                    SOPrintData = null;
                    await PrintFactory.SetPrintData(1, null, null, SOPrintData, PltPrintData);
                    PrintFactory.PrintExecute();
                }
            }
            // In Both mode the two records built above are printed one after the other: the pallet
            // label first, then the item label, and the item label only when the pallet print
            // reports success.
            if (PrintLabelMethod == PrintLabelType.Both)
            {
                await PrintFactory.SetPrintData(1, null, null, null, PltPrintData);
                if (await PrintFactory.PrintExecute())
                {
                    await PrintFactory.SetPrintData(1, null, null, SOPrintData, null);
                    await PrintFactory.PrintExecute();
                }
            }
        }

        public void SetLabelType()
        {
            // A synchronous entry point that starts the async prompt without awaiting it.
            SetLabelTypeAsync();
        }
        public virtual async Task SetLabelTypeAsync()
        {
            // The print method is set to Prompt first. Declining or cancelling any of the prompts
            // resets it to NotDefined and turns the print icon off.
            DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.Prompt;
            // When the printer config allows only pallet labels, or only item labels, a single
            // yes/no question is asked. When both are allowed, or neither, the code falls to the
            // three-way choice.
            if (!DeviceSettings.PrinterConfig.AllowSOPrint && DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await ShowMessageBoxAsync("Label Printing", $"Would you like to enable Pallet Labels to be printed?\n\nNote: One label for pallet will be printed.", true) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Pallet;
                    SetPrintIcon(true);
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    SetPrintIcon(false);
                }
            }
            else
            if (DeviceSettings.PrinterConfig.AllowSOPrint && !DeviceSettings.PrinterConfig.AllowPLTPrint)
            {
                if (await ShowMessageBoxAsync("Label Printing", $"Would you like to enable Item Labels to be printed?\n\nNote: One label for every item on this pallet will be printed.", true) == DialogResult.Yes)
                {
                    PrintLabelMethod = PrintLabelType.Item;
                    SetPrintIcon(true);
                }
                else
                {
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    SetPrintIcon(false);
                }
            }
            else
            {
                // The print icon is switched on before the choice is shown, and only a Cancel
                // result turns it back off.
                SetPrintIcon(true);
                // Dialog results map to label types: Yes to Pallet, OK to Item, No or Retry to
                // Both, and Cancel to disabling printing. Any other result leaves PrintLabelMethod
                // unchanged.
                switch (await ShowMessageBoxOptionsAsync("What type of Label would you like to have printed?\nNote: One label for pallet and/or one label for every item on this pallet will be printed.", $"Pallet", "Items", "Both", "Cancel"))
                {
                    case DialogResult.Yes:
                        PrintLabelMethod = PrintLabelType.Pallet;
                        break;
                    case DialogResult.OK:
                        PrintLabelMethod = PrintLabelType.Item;
                        break;
                    case DialogResult.No:
                    case DialogResult.Retry:
                        PrintLabelMethod = PrintLabelType.Both;
                        break;
                    case DialogResult.Cancel:
                        DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                        SetPrintIcon(false);
                        break;
                    default:
                        break;
                }
            }
            // The print method is saved into holdPrintMethod after the choice, including the
            // NotDefined reset when printing was declined.
            holdPrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
            ActivateInputFor(CurrentApplication.CurrentField);
        }

        public override void SetQuantityForScanEachItem()
        {
            // In scan-each mode on the Quantity field, a quantity of 1 is entered and submitted
            // automatically. With Dimex, the item's available quantity replaces the 1. In every
            // other case the current field is just focused.
            if (ScanEach & CurrentField.Name.Equals("Quantity"))
            {
                GetField("QtyOrdShp").Visible = true;
                SetInputText("1");
                CurrentField.Value = "1";

                if (DeviceSettings.HasDimex)
                {
                    SetInputText(CurrentItem.QuantityAvailable.ToString(DeviceSettings.DigitPattern));
                    CurrentField.Value = CurrentItem.QuantityAvailable.ToString(DeviceSettings.DigitPattern);
                }
                QuantityProceed();
            }
            else
                ActivateInputFor(CurrentField.Name);
        }

        public override async Task PalletNextAsync()
        {
                        // The next pallet ID is requested for the current company. A true
                        // BooleanValue means StringValue holds the new ID.
                        var result = await GetJsonAsync<ResponseSet>($"MapaDoc/GetNextPalletUCC128?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}", "", true, 60, CompressionRequestMode.uncompressed);
            if (result.BooleanValue)
            {
                // A new PalletInfoSet is created with only PalletID set, replacing the previous
                // current pallet. The ID is then written to both the Text and Value of the Pallet
                // field.
                CurrentPallet = new PalletInfoSet()
                {
                    PalletID = result.StringValue
                };
                GetField("Pallet").Text = GetField("Pallet").Value = CurrentPallet.PalletID;
            }
            else
            {
                // On failure the server's error text is shown. The method returns before focusing
                // Item, so the current pallet is left unchanged.
                await ShowMessageBoxAsync("Pallet Error", $"The server did not return a pallet.\n{result.ErrorDescription}");
                return;
            }
            ActivateInputFor("Item");
        }

        public override void DisplayQuantities([CallerMemberName] string callingName = "")
        {
            // Shows shipped over ordered minus back-ordered, both scaled by the UOM display
            // conversion, then refreshes that field in the view. Unlike SetInputAfterBin,
            // allocation quantities are not considered here.
            GetField("QtyOrdShp").Value = $"{(CurrentItem.QuantityShipped * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}/{((CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered) * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}";
            UpdateView("QtyOrdShp");
        }

        public void RearrangeItemBinFields()
        {
            int positionOfItem = -1;
            // The Bin field is moved ahead of Item when bin-first packing is allowed, otherwise
            // ahead of Lot.
            if (AllowSalesOrderPackingBinFirst)
            {
                positionOfItem = Fields.IndexOf(GetField("Item"));
            }
            else
            {
                positionOfItem = Fields.IndexOf(GetField("Lot"));
            }

            var bin = GetField("Bin");
            var positionOfBin = Fields.IndexOf(bin);
            // Bin is moved only when it currently sits after the target. Because it is removed
            // from a later position, the target index stays valid for the insert. For example,
            // [Pallet, Item, Lot, Bin] becomes [Pallet, Bin, Item, Lot] in bin-first mode and
            // [Pallet, Item, Bin, Lot] otherwise.
            if (positionOfBin > positionOfItem)
            {
                bin.ReadOnly = false;
                Fields.Remove(bin);
                Fields.Insert(positionOfItem, bin);
            }
        }
    }
}
