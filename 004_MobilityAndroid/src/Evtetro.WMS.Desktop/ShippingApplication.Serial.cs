/*
 * Handles the serial-number step of shipping a sales order line: picking a lot or serial from a
 * lookup list, and validating and posting each scanned one. SerialLookupAsync fills the list
 * either from the current pallet or from the server, hides expired entries when the item tracks
 * expiration dates, and hands the chosen serial to SerialProceedAsync through the input text box.
 * SerialProceedAsync uses the shared bIsValidating flag to let only one validation run at a time.
 * It checks over-shipment and then follows one of two paths: the pallet path ships from
 * CurrentPallet and may offer to submit the order, and the server path validates the serial and
 * posts a one-unit shipping transaction.
 */
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using static Evtetro.WMS.Desktop.DataAccess.Models;
using static Evtetro.WMS.Desktop.Services.DeviceSettings;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {

        /// <summary>
        /// Builds the pick list and, when a row is chosen, runs the same validation as a typed-in
        /// serial, so no quantity is committed here.
        /// </summary>
        public override async Task SerialLookupAsync()
        {
            Lookup<LotSnLookup> res = new Lookup<LotSnLookup>();
            // The filter is the text already typed in the active box; it narrows the list further
            // down.
            string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
            // In pallet mode, the list comes from the pallet's own rows for the current item, with
            // quantity above zero and nothing allocated, so no server call is made.
            if (IsFromPalletMode && CurrentPallet != null && CurrentPallet.PalletItems != null)
            {
                var serials = CurrentPallet.PalletItems.Where(r =>
                    r.ItemCode == CurrentItem.ItemCode
                    && r.QuantityOnHand > 0);
                res.RecordList.AddRange(serials.Select(r => new LotSnLookup
                {
                    LotSerialNo = r.LotSerialNo,
                    QtyOnHand = r.QuantityOnHand,
                    QtyAllocated = 0
                }));
            }
            else
                res = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(
                    $"SalesOrderCommon/LotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&tranCode={(int)ExtensionMethod.TransactionCode.Shipping}&salesOrderNo={SONumber.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}",
            "", true, 60);

            // The lookup stops on any server error, before the expiration check or the list is
            // built.
            if (!string.IsNullOrEmpty(res.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription);
                return;
            }

            // This stays false unless at least one serial was dropped for being past its sell-by
            // date; together with an empty result it tells "all expired" apart from "nothing
            // found".
            bool allexpired = false;
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                List<LotSnLookup> unexpired = new List<LotSnLookup>();
                // Each unparseable or missing expiration date keeps the serial. A parsed date is
                // turned into a sell-by date, and that date replaces ExpireDate for display. The
                // serial is dropped only when the profile flag is on and the sell-by date is
                // before today.
                res.RecordList.ForEach(serial =>
                {
                    if (!serial.ExpireDate.IsNullOrEmpty())
                    {
                        if (DateTime.TryParse(serial.ExpireDate, out DateTime ed))
                        {
                            DateTime dtBy = CalculateSellByDate(ed);
                            serial.ExpireDate = dtBy.ToShortDateString();
                            if (!Evtetro.WMS.Desktop.Services.DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate || dtBy.Date >= DateTime.Now.Date)
                                unexpired.Add(serial);
                            else
                                allexpired = true;
                        }
                        else
                            unexpired.Add(serial);
                    }
                    else
                        unexpired.Add(serial);
                });
                res.RecordList = unexpired;
                // The message appears only when every serial was removed for expiry. An empty list
                // for any other reason goes on to an empty lookup.
                if (!unexpired.Any() && allexpired)
                {
                    // The wording depends only on whether Valuation contains "5": "lots" if it
                    // does, "serials" otherwise.
                    await DesktopClient.ShowMessageBoxAsync("Expired", "All " + (CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have") 
                        + " expired and your current permissions prevent using one passed its expiration or use by date.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }

            // Display rows: rows with quantity already allocated on this order are colored green,
            // and HIDEME_Qty carries the formatted on-hand quantity, which is read back when a row
            // is picked.
            var l = res.RecordList.Select(s => new { Serial = s.LotSerialNo,
                Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}",
                Color = s.QtyAllocated > 0 ? "Green" : null, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToList();

            // When any serial has a date, the rows are rebuilt in order of earliest sell-by first.
            // Dates that fail to parse sort as DateTime.MaxValue and then by their text. Undated
            // serials follow, ordered by serial number. For example, dates 03/01, 01/15 and none
            // list as 01/15, 03/01, then the undated ones.
            if (res.RecordList.Any(s => !s.ExpireDate.IsNullOrEmpty()))
            {
                l = res.RecordList.Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && !(s.ExpireDate.IsNullOrEmpty()))
                            .OrderBy(s => DateTime.TryParse(s.ExpireDate, out DateTime sd) ? sd : DateTime.MaxValue).ThenBy(s => s.ExpireDate)
                            .Select(s => new { Serial = s.LotSerialNo,
                            Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}",
                            Color = s.QtyAllocated > 0 ? "Green" : null, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToList();
                l.AddRange(res.RecordList.Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && s.ExpireDate.IsNullOrEmpty())
                            .OrderBy(s => s.ExpireDate.IsNullOrEmpty()).ThenBy(s => s.LotSerialNo)
                            .Select(s => new { Serial = s.LotSerialNo,
                            Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}",
                            Color = s.QtyAllocated > 0 ? "Green" : null, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern) }).ToList());
            }

            // Without a filter, the full list goes to the lookup.
            var list = l.ToSortedBindingList();

            // With a filter, the list is rebuilt with a case-insensitive match, done by
            // upper-casing both the serial and the filter.
            if (!String.IsNullOrEmpty(strFilter))
                list = l.ToList().Where(i => i.Serial.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();
            // The lookup returns the chosen row, or null when it is dismissed, in which case
            // nothing changes.
            var value = await DesktopClient.ShowLookupAsync("Serial Lookup", null, list);
            if (value != null)
            {
                // SerialProceedAsync reads the serial from the input text, so the text must be set
                // before the call. The Quantity field is filled from the formatted on-hand string.
                DesktopClient.SetInputText(value.Serial);
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(value.HIDEME_Qty);
                await SerialProceedAsync();
            }
        }

        /// <summary>
        /// Validates the serial in the input box and records one unit shipped. Every exit path,
        /// including exceptions, clears bIsValidating so later scans are not blocked.
        /// </summary>
        public override async Task SerialProceedAsync()
        {
            // A call that arrives while another validation is running waits in 500 ms steps until
            // the flag clears, then claims it.
            if (bIsValidating) while (bIsValidating) await Task.Delay(500);
            bIsValidating = true;
            try
            {
            // Range mode clears the flag before handing over, so the delegated path does not find
            // it still set.
            if (IsSerialRangeMode)
            {
                bIsValidating = false;
                await StartSerialProceedAsync();
                return;
            }
            DesktopClient.Announce(true);
            CurrentField.Value = DesktopClient.GetInputText().TrimEnd();

            // A blank or whitespace-only entry is refused, and the input is reactivated empty.
            if (ExtensionMethod.NullToEmptyString(CurrentField.Value).Trim().IsNullOrEmpty())
            {
                await DesktopClient.ShowMessageBoxAsync("Warning", "Serial cannot blank.");
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                bIsValidating = false;
                return;
            }

            // The stop flag starts true when the profile does not allow over-shipment, and then
            // only a warning is shown. Otherwise the user is asked, and answering No sets it.
            bool bStopCollectSerials = !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments;
            // One more unit must fit within ordered minus backordered. For example, ordered 10,
            // backordered 2, shipped 8: 9 > 8, so the over-ship check runs.
            if (CurrentItem.QuantityShipped + 1 > CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered)
            {
                if (bStopCollectSerials)
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning", "Shipping quantity cannot be greater than quantity on the order for this line item.");
                }
                else
                {
                    var result = await DesktopClient.ShowMessageBoxAsync("Over-Ship Error", "Quantity entered exceeds quantity left to ship.\nAre you sure you want to Over-Ship?", true);
                    bStopCollectSerials = (result == DialogResult.No);
                }

                if (bStopCollectSerials)
                {
                    // Stopping sends focus back to the Item field and clears it, so the scan is
                    // not recorded.
                    CurrentField = GetField("Item");
                    CurrentField.Value = "";
                    DesktopClient.activeTextBox.Handled = true;
                    AdjustVisibleFields("Item");
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    bIsValidating = false;
                    return;
                }
            }

            // The serial is taken again from the raw input text, with trailing whitespace trimmed.
            var serials = DesktopClient.GetInputText().TrimEnd();
            if (DeviceSettings.HasTelsaNex)
            {
                // With HasTelsaNex, only the last 15 characters are kept. A 20-character scan
                // gives l = 5, and Substring(5) keeps characters 5 to 19; input of 15 characters
                // or fewer is left as is.
                var l = serials.Length - 15;
                if (l>0)
                    serials = serials.Substring(l);
            }
            CurrentSerial = serials;
            // On the pallet path, the serial must be a pallet row for the current item, or it is
            // rejected and the input cleared.
            if (IsFromPalletMode && CurrentPallet != null && CurrentPallet.PalletItems != null)
            {
                var line = CurrentPallet.PalletItems.FirstOrDefault(r =>
                    r.ItemCode == CurrentItem.ItemCode
                    && r.LotSerialNo == CurrentSerial);
                if (line == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", $"Error validating {CurrentSerial} on pallet {CurrentPallet.PalletID}");
                    bIsValidating = false;
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                var res = await ShipItemFromPallet(line);
                // Only a successful pallet shipment moves the counters: one unit leaves the pallet
                // row and is added to the line's shipped and scanned totals. The matching
                // unresolved row, found by item code and line key, is updated the same way.
                if (res.BooleanValue)
                {
                    line.QuantityOnHand--;
                    CurrentItem.QuantityShipped++;
                    CurrentItem.QtyScanned++;

                    var l = _unresolvedPalletItems.FirstOrDefault(i => i.ItemCode == CurrentItem.ItemCode && i.LineKey == CurrentItem.LineKey);
                    if (l != null)
                    {
                        l.QtyShipped++;
                        l.QtyLeft2Ship--;
                    }
                }
                // The input is reset whether or not the shipment succeeded, and the flag is
                // cleared before the follow-up quantity handling.
                DesktopClient.SetInputText(string.Empty);
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(CurrentField);
                bIsValidating = false;
                await QuantitySerialProceedAsync(CurrentItem);
                // All returns true when every unresolved line has nothing left to ship, and also
                // when the collection is empty. Either case leads to the submit prompt.
                if (_unresolvedPalletItems.All(l => l.QtyOrdered - l.QtyShipped <= 0))
                {
                    var r = await DesktopClient.ShowMessageBoxAsync(this.Title, "All lines have been collected for this order.  Do you wish to submit the data?", true);
                    // Yes goes back to the SONumber field and posts the order. No returns to the
                    // Pallet field for more scanning.
                    if (r == DialogResult.Yes)
                    {
                        CurrentField = GetField("SONumber");
                        CurrentField.Value = string.Empty;
                        AdjustVisibleFields(CurrentField);
                        DesktopClient.ActivateInputFor(CurrentField);
                        await PostAsync(true);
                    }
                    else
                    {
                        CurrentField = GetField("Pallet");
                        CurrentField.Value = string.Empty;
                        AdjustVisibleFields(CurrentField);
                        DesktopClient.ActivateInputFor(CurrentField);

                    }
                }
                return;
            }
            else
            {
                // Outside pallet mode, the server validates the serial against item, warehouse,
                // bin and order.
                var res = await DesktopClient.GetJsonAsync<ResponseSet>($"Shipping/ValidateLotSerial?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&lotSerialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&salesOrderNo={SONumber.ToUrlFriendly()}",
                "", true, 60);
                if (!string.IsNullOrEmpty(res.ErrorDescription))
                {
                    // Any error text containing "duplicated" is shown as an already-scanned
                    // message naming the serial.
                    if (res.ErrorDescription.Contains("duplicated"))
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", $"Serial number {CurrentSerial} has been already scanned.");
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", res.ErrorDescription);
                    }
                    bIsValidating = false;
                    return;
                }

                if (res.BooleanValue)
                {
                    bIsValidating = false;
                    // The validated expiration date is stored on both the item and
                    // _ExpirationDate. After a passing sell-by check, the item takes whatever
                    // _ExpirationDate then holds.
                    CurrentItem.ExpirationDate = _ExpirationDate = res.DateTimeNullable;
                    if (await CheckForMissingSellByDateAsync())
                    {
                        CurrentItem.ExpirationDate = _ExpirationDate;
                    }
                    else
                    {
                        // A failed sell-by check clears the input and stops, with the flag already
                        // cleared above.
                        DesktopClient.SetInputText(string.Empty);
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        return;
                    }

                    // The asset confirmation runs only when the response string holds something
                    // other than a lone "|".
                    if (HasMibetro && !res.StringValue.IsNullOrEmpty() && res.StringValue.Trim() != "|")
                    {
                        // Need to confirm the Asset No.
                        if (!await DesktopClient.ConfirmAssetNumber(res.StringValue))
                        {
                            CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                            DesktopClient.SetInputText(string.Empty);
                            bIsValidating = false;
                            return;
                        }
                    }
                    DesktopClient.PlaySuccess();
                    // Each scan posts exactly one unit (Qty and AliasQty of 1) tagged with the
                    // serial, bin, batch, line, order, package and shipper.
                    var ob = new PopulateShippingItem
                    {
                        MasUserID = DeviceSettings.CurrentUser.ERPCode,
                        DeviceID = DeviceSettings.DeviceId,
                        WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                        ItemCode = CurrentItem.ItemCode,
                        ItemCodeDesc = CurrentItem.ItemCodeDesc,
                        UOM = CurrentItem.StandardUnitOfMeasure,
                        Qty = 1,
                        AliasQty = 1,
                        BinLocation = CurrentBinCode.NullToEmptyString(),
                        Lotsn = CurrentSerial.NullToEmptyString(),
                        AccumulateQty = ScanEach,
                        BatchNo = this.BatchNo,
                        LineKey = this.LineKey,
                        OrderNo = SONumber,
                        PackageNo = PackageNo.NullToEmptyString().NullToEmptyString(),
                        ShipperID = ShipperId,
                        Valuation = CurrentItem.Valuation,
                        AllowOverShip = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments
                    };
                    // Flags go as "Y"/"N". Without a pallet, PalletID is sent empty, and a missing
                    // expiration date is sent as an empty string.
                    ob.PrintLbls = PrintLabels ? "Y" : "N";
                    ob.PalletID = CurrentPallet != null? CurrentPallet.PalletID.NullToEmptyString(): "";
                    ob.AllowExceedQtyOnhand = UseCheckForExceedQtyOnHand(CurrentItem);
                    ob.AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingMultiUseOrder;
                    ob.CompanyCode = DeviceSettings.CurrentCompanyCode;
                    ob.BatchComment = CurrentBatchComment;
                    ob.ExpirationDate = CurrentItem.ExpirationDate?.ToShortDateString()??"";
                    ob.IsCatchWeightItem = CurrentItem.IsCatchWeight;

                    // The GS1 fields are sent only when a GS1 barcode was parsed.
                    if (GS1Barcode != null)
                    {
                        ob.MD_Dist_S1 = GS1Barcode.AdditionalId;
                        ob.MD_Dist_S2 = GS1Barcode.ExpDate;
                        ob.MD_Dist_S3 = GS1Barcode.ProdDate;
                    }

                    if (DeviceSettings.HasShipVia)
                    {
                        ob.ShipVia = CurrentSalesOrder.ShipVia;
                        ob.Tracking = CurrentSalesOrder.TrackingNo;
                    }

                    var responseset = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulateShippingTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}", ob);
                    // A failure with error text shows it, clears the field and stops. Without
                    // text, a generic message is shown instead.
                    if (!responseset.BooleanValue)
                    {
                        if (!string.IsNullOrEmpty(responseset.ErrorDescription))
                        {
                            await DesktopClient.ShowMessageBoxAsync("Error", responseset.ErrorDescription);
                            CurrentField.Text = CurrentField.Value = string.Empty;
                            bIsValidating = false;
                            return;
                        }
                        else
                            await DesktopClient.ShowMessageBoxAsync("Error", "Serial not valid!");
                    }
                    else
                    {
                        // On success, DecimalValue replaces the item's shipped and scanned
                        // quantities, but it is added to the shipped allocation's scanned
                        // quantity.
                        CurrentItem.QuantityShipped = responseset.DecimalValue;
                        CurrentItem.QtyScanned = responseset.DecimalValue;
                        if (DeviceSettings.HasShipAllocated && CurrentShippedAllocation != null)
                        {
                            CurrentShippedAllocation.QtyScanned += responseset.DecimalValue;
                        }
                        bIsValidating = false;
                        await QuantitySerialProceedAsync(CurrentItem);
                    }
                    // With the WH_SHOW_SERIALS module key, the serial is also pushed for display.
                    if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
                    {
                        this.PushNewSerial(CurrentSerial);
                    }
                }
                else
                    await DesktopClient.ShowMessageBoxAsync("Error", "Serial not valid!");
            }
            }
            catch
            {
                // The flag is cleared before rethrowing so an exception cannot leave later calls
                // waiting forever.
                bIsValidating = false;
                throw;
            }
            bIsValidating = false;
        }

    }

}
