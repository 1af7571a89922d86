/*
 * Finds and checks the lot or serial number for the current item on the shipping screen.
 * LotLookupAsync builds the candidate lots, either from the loaded pallet's lines in pallet mode
 * or from the server. It drops expired lots when the profile enforces this, narrows them to
 * allocations and orders them by sell-by date. It then shows a lookup, and a chosen row's lot and
 * quantity go into the input before LotProceedAsync runs. LotProceedAsync reads the lot from the
 * active text box, ships it straight from the pallet in pallet mode or validates it with the
 * server otherwise, then moves to the Quantity field. Both methods share CurrentItem,
 * CurrentField, CurrentLotCode, CurrentBinCode and SONumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;
using static System.Convert;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        public override async Task LotLookupAsync()
        {
            // Only trailing spaces are removed; the filter text is matched against lot numbers
            // further down, and an empty filter keeps every lot.
            string strFilter = DesktopClient.activeTextBox.FilterText.TrimEnd();

            var recordList = new DataAccess.Lookup<DataAccess.LotSnLookup>();

            // In pallet mode the candidates come from the pallet already loaded rather than the
            // server: only lines for the current item with stock left are offered, and
            // QtyAllocated is fixed at 0, so none of them is coloured green and the allocation
            // footer stays empty.
            if(IsFromPalletMode && CurrentPallet != null && CurrentPallet.PalletItems != null)
            {
                var items = CurrentPallet.PalletItems.Where(r => r.ItemCode == CurrentItem.ItemCode && r.QuantityOnHand > 0);

                recordList.RecordList.AddRange(items.Select(r => new DataAccess.LotSnLookup()
                                                                 {
                                                                     LotSerialNo = r.LotSerialNo,
                                                                     QtyOnHand = r.QuantityOnHand,
                                                                     QtyAllocated = 0
                                                                 })
                                              );
            }
            else
            {
                // Server lookup scoped by warehouse, item, bin, the shipping transaction code,
                // sales order and company, each value made URL-friendly before it goes into the
                // query string.
                recordList = await DesktopClient.GetJsonAsync<DataAccess.Lookup<DataAccess.LotSnLookup>>(
                                    $"SalesOrderCommon/LotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&tranCode={(int)ExtensionMethod.TransactionCode.Shipping}&salesOrderNo={SONumber.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}", 
                                    ""
                                    );
            }

            // Only the server branch can leave this null, and a null is treated as a failure to
            // reach the server.
            if (recordList == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was error communicating with the server.  Please try again after verifying the server is reachable.", false, false, false);
                return;
            }

            if (!string.IsNullOrEmpty(recordList.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", recordList.ErrorDescription, false, false, false);
                return;
            }

            //added bool for sell by/use by/expire date
            var allexpired = false;

            // Expiration screening only runs for items that track dates. Every dated lot's
            // ExpireDate text is overwritten with the date from CalculateSellByDate, so later
            // parsing, sorting and the "Sell By" text all use that date. Lots with no date, or a
            // date that does not parse, are always kept.
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var filtered = new List<DataAccess.LotSnLookup>();
                recordList.RecordList.ForEach(lot =>
                {
                    if (!lot.ExpireDate.IsNullOrEmpty())
                    {
                        //if expiration...check
                        if (DateTime.TryParse(lot.ExpireDate, out var date))
                        {
                            var calculateDate = CalculateSellByDate(date);

                            lot.ExpireDate = calculateDate.ToShortDateString();

                            //add only when allowed expires...or not expired..
                            if (!DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate ||
                                calculateDate.Date >= DateTime.Now.Date)
                            {
                                // A lot with a sell-by date of today still passes because only the
                                // date parts are compared. For example, with enforcement on,
                                // sell-by dates of yesterday and today keep only the second lot.
                                filtered.Add(lot);
                            }
                            else
                            {
                                // This flag only records that at least one lot was dropped, so an
                                // empty list caused by the earlier filters alone does not produce
                                // the "Expired" message.
                                allexpired = true;
                            }
                        }
                        else
                        {
                            filtered.Add(lot);
                        }
                    }
                    else
                    {
                        filtered.Add(lot);
                    }
                });

                // The filtered list replaces the original, so the allocation filter, the footer
                // and the display rows all see only the lots that remain.
                recordList.RecordList = filtered;

                //all lots are expired and security configured to prevent
                if (!filtered.Any() && allexpired)
                {
                    // The wording "lots" or "serials" depends on whether the item's Valuation text
                    // contains "5". Focus goes back to the current field so the user can type a
                    // lot by hand.
                    await DesktopClient.ShowMessageBoxAsync("Expired", $"All {(CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have")} expired and your current permissions prevent using one passed its expiration or use by date.");
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }

            // With ship-allocated on, the lots are narrowed only when at least one allocation has
            // no pallet ID. In that case a lot survives only if an allocation in the current bin
            // names it. If every allocation carries a pallet ID, the list is left as is.
            if (DeviceSettings.HasShipAllocated &&
                CurrentItem.ShippedAllocations != null)
            {
                //If anything is null filter right away, otherwise filter
                if (CurrentItem.ShippedAllocations.Any(i => i.PalletID.IsNullOrEmpty()))
                {
                    // Allocations with an empty lot number, or in another bin, are ignored. For
                    // example, allocations for lot A in this bin and lot B in another bin leave
                    // only lot A.
                    recordList.RecordList.RemoveAll(l => !CurrentItem
                                                        .ShippedAllocations
                                                        .Where(ls => !ls.LotSerialNo.IsNullOrEmpty() && ls.BinLocation == CurrentBinCode)
                                                        .Select(a => a.LotSerialNo)
                                                        .Contains(l.LotSerialNo));
                }
            }

            // Each row holds the lot, its on-hand quantity for filling Quantity after a pick, a
            // multi-line description and a colour, which is "Green" when some quantity is
            // allocated to this order. This unsorted form is used as is only when no lot has a
            // date.
            var _rs = recordList.RecordList.Select(s => new { Lot = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand, Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}", Color = s.QtyAllocated > 0 ? "Green" : null }
                                                          )
                                                   .ToList();

            // When any lot has a date, the rows are rebuilt with dated lots first, earliest date
            // first; a date that will not parse sorts last through DateTime.MaxValue. Undated lots
            // follow, ordered by lot number. Both groups are already narrowed by the filter text
            // here.
            if (recordList.RecordList.Any(s => !s.ExpireDate.IsNullOrEmpty()))
            {

                _rs =
                    recordList.RecordList
                              .Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && !s.ExpireDate.IsNullOrEmpty())
                              .OrderBy(s => DateTime.TryParse(s.ExpireDate, out var expDate) ? expDate : DateTime.MaxValue)
                              .Select(s => new { Lot = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand, Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}", Color = s.QtyAllocated > 0 ? "Green" : null }
                                     )
                              .ToList();
                
                _rs.AddRange(
                               recordList.RecordList
                               .Where(s => s.LotSerialNo.ContainsOrStartsWith(strFilter) && s.ExpireDate.IsNullOrEmpty())
                               .OrderBy(s => s.ExpireDate.IsNullOrEmpty())
                               .ThenBy(s => s.LotSerialNo)
                               .Select(s => new { Lot = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand, Description = $" Qty Avail: {s.QtyOnHand.ToString(DeviceSettings.DigitPattern)}\n Alloc this SO: {s.QtyAllocated.ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}", Color = s.QtyAllocated > 0 ? "Green" : null }
                                     )
                              .ToList()
                );
            }

            var footerLine = string.Empty;

            // The footer appears only when this order has allocations. For example, lots allocated
            // 2 and 3 give "No. Lots: 2" and "Tot Qty: 5".
            if (recordList.RecordList.Any(r => r.QtyAllocated > 0))
            {
                footerLine = $"Allocated for SO: {SONumber}\n No. Lots: {recordList.RecordList.Count(r => r.QtyAllocated > 0)}   Tot Qty: {recordList.RecordList.Sum(r => r.QtyAllocated).ToString(DeviceSettings.DigitPattern)}";
            }
            
            var recordlist2 = _rs.ToSortedBindingList();

            if (!string.IsNullOrEmpty(strFilter))
            {
                // The filter is applied again, upper-casing both sides so the match ignores case.
                // This covers the unsorted path, which was never filtered before.
                recordlist2 = _rs.ToList().Where(i => i.Lot.ToUpper().ContainsOrStartsWith(strFilter.ToUpper())).ToSortedBindingList();
            }

            var result = await DesktopClient.ShowLookupAsync("Lot Lookup",
                                                                                footerLine,
                                                                                displayList: recordlist2);

            // Only a chosen row gets this far. The lot goes into the text box because
            // LotProceedAsync reads it from there, and Quantity is set to that lot's on-hand
            // quantity first.
            if (result != null)
            {
                DesktopClient.SetInputText(result.Lot);
                GetField("Quantity").ValueAsDecimal = System.Convert.ToDecimal(result.HIDEME_Qty);
                await LotProceedAsync();
            }
        }

        public override async Task LotProceedAsync()
        {
			// The lot is read from the text box, not passed in, so a caller has to fill the input
			// before calling this.
			CurrentField = GetField("Lot");
            CurrentField.Value = DesktopClient.activeTextBox.Text.TrimEnd();

            CurrentLotCode = CurrentField.Value;

            DesktopClient.Announce(true);

            //Start - Return from Pallet Mode
            if (IsFromPalletMode && CurrentPallet != null && CurrentPallet.PalletItems != null)
            {
                // A pallet line has to match both the current item and the lot just entered. With
                // no match an error is shown and the field is cleared for another try.
                var line = CurrentPallet.PalletItems.FirstOrDefault(r => r.ItemCode == CurrentItem.ItemCode &&
                                                                         r.LotSerialNo == CurrentLotCode);

                if (line == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", $"Error validating {CurrentLotCode} on pallet {CurrentPallet.PalletID}", false, false, false);
                    bIsValidating = false;
                    DesktopClient.SetInputText(string.Empty);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }

                // BooleanValue reports whether the pallet ship worked and DecimalValue is the
                // quantity shipped. For example, a line holding 10 that ships 4 leaves 6 on the
                // line and adds 4 to the item's shipped and scanned counts. The pallet screen row
                // for the same item and line key also gets 4 more shipped and 4 fewer left to
                // ship.
                var validateResult = await ShipItemFromPallet(line);

                if (validateResult.BooleanValue)
                {
                    //reduce the qty available on pallet
                    line.QuantityOnHand -= validateResult.DecimalValue;

                    //up the qty shipped for this pallet line
                    CurrentItem.QuantityShipped += validateResult.DecimalValue;

                    CurrentItem.QtyScanned += validateResult.DecimalValue;

                    //increase the qty shipped for pallet screen display
                    var itemInPallet = _unresolvedPalletItems.FirstOrDefault(i => i.ItemCode == CurrentItem.ItemCode &&
                                                                                  i.LineKey == CurrentItem.LineKey);

                    if (itemInPallet != null)
                    {
                        //shipped
                        itemInPallet.QtyShipped += validateResult.DecimalValue;
                        //qty left to ship
                        itemInPallet.QtyLeft2Ship -= validateResult.DecimalValue;
                    }
                }


                // The input is cleared and validation released whether or not the pallet ship
                // worked.
                DesktopClient.SetInputText(string.Empty);
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(CurrentField);
                bIsValidating = false;


                // The item is handed to the quantity and serial step before the check below of
                // whether every pallet line is complete.
                await QuantitySerialProceedAsync(CurrentItem);

                //offer to post when all lines on Pallet are shipped
                if (_unresolvedPalletItems.All(l => l.QtyOrdered - l.QtyShipped <= 0))
                {
                    // A line counts as done once its shipped quantity reaches or passes its
                    // ordered quantity. Answering yes resets to an empty SONumber field and posts;
                    // any other answer goes back to the Pallet field for the next scan.
                    var messageBoxResult = await DesktopClient.ShowMessageBoxAsync(Title, "All lines have been collected for this order.  Do you wish to submit the data?",true);

                    if (messageBoxResult == DialogResult.Yes)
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

                // Pallet mode ends here, so a pallet lot never reaches the server lot validation
                // below.
                return;
            }
            //End - Return from pallet mode

            var lotResult = await DesktopClient.GetJsonAsync<DataAccess.ResponseSet>
            ($"Shipping/ValidateLotSerial?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&lotSerialNo={CurrentLotCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}&warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&salesOrderNo={SONumber.ToUrlFriendly()}", 
                "");

            if (lotResult == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was error communicating with the server.  Please try again after verifying the server is reachable.", false, false, false);
                return;
            }

            if (!string.IsNullOrEmpty(lotResult.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", lotResult.ErrorDescription, false, false, false);
                return;
            }

            // The server can answer without an error yet still reject the lot through
            // BooleanValue.
            if (!lotResult.BooleanValue)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Lot not valid!", false, false, false);
                return;

                
            }

            bIsValidating = false;
            // The validated date is kept in _ExpirationDate as well. When
            // CheckForMissingSellByDateAsync returns true, the item's date is set back from that
            // saved value; a false return clears the input and leaves the user on the lot field.
            _ExpirationDate = CurrentItem.ExpirationDate = lotResult.DateTimeNullable;

            if (await CheckForMissingSellByDateAsync())
            {
                CurrentItem.ExpirationDate = _ExpirationDate; //from the lot validate
            }
            else
            {
                DesktopClient.SetInputText(string.Empty);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                
                return;
            }

            DesktopClient.PlaySuccess();

            // The scanned count restarts at zero for the new lot and becomes the Quantity field's
            // starting value below.
            QtyScanned = 0;

            GetField("QtyOrdShp").Visible = true;

            var shipQty = CurrentItem.QuantityShipped;
            // By default the display compares shipped quantity with ordered minus backordered, so
            // 10 ordered with 3 backordered shows against 7.
            var orderQty = CurrentItem.QuantityOrdered - CurrentItem.QuantityBackOrdered;

            if (DeviceSettings.HasShipAllocated ||
                DeviceSettings.HasShippingSkipLot)
            {
                // Allocation is only checked when a current allocation already exists. When it is
                // checked, the lot must have an allocation for this item and bin, and that
                // allocation's scanned and allocated quantities then drive the display in place of
                // the line totals.
                if (CurrentShippedAllocation != null)
                {
                    var shippedAllocation = GetAllocationForLotSerial(CurrentItem.ItemCode, CurrentBinCode, CurrentLotCode);

                    //don't allow them to proceed if the lot is not on their allocated list
                    if (shippedAllocation != null)
                    {
                        CurrentShippedAllocation = shippedAllocation;
                        shipQty = CurrentShippedAllocation.QtyScanned;
                        orderQty = CurrentShippedAllocation.QtyAllocated;
                    }
                    else
                    {
                        await DesktopClient.ShowMessageBoxAsync("Error", $"Lot {CurrentLotCode} has not been allocated in Bin {CurrentBinCode}.", false, false);
                        CurrentField.Value = string.Empty;
                        AdjustVisibleFields(CurrentField);
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        return;
                    }
                }
            }

            // Both figures are multiplied by the unit of measure's display conversion before
            // formatting. For example, 4 shipped of 7 with a conversion of 0.5 shows 2 of 3.5 in
            // the digit pattern.
            GetField("QtyOrdShp").Value = $"{(shipQty * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}/{(orderQty * _CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern)}";

            CurrentField = GetField("Quantity");

            CurrentField.ValueAsInt = QtyScanned;

            // When a GS1 barcode was scanned, its quantity fills the field. In scan-each mode it
            // is accepted at once through QuantityProceedAsync; otherwise the GS1 prompt setting
            // decides.
            if (GS1Barcode is object)
            {
                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                if (ScanEach)
                {
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                    await QuantityProceedAsync();
                }
                else
                {
                    switch (GS1QtyPrompt)
                    {
                        // The text box is filled as well as the field because QuantityProceedAsync
                        // reads the quantity from the active input.
                        case EvtetroApplication.GS1QtyPromptType.PrefillPromptAndAccept:
                            {
                                DesktopClient.ActivateInputFor(CurrentField.Name);
                                DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                                await QuantityProceedAsync();
                                break;
                            }
                        case EvtetroApplication.GS1QtyPromptType.PrefillPromptAndStop:
                            {
                                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                                DesktopClient.ActivateInputFor(CurrentField.Name);
                                break;
                            }
                        case EvtetroApplication.GS1QtyPromptType.DoNotUse:
                            {
                                // The quantity already copied from the barcode is cleared here, so
                                // the user has to enter one.
                                CurrentField.Value = string.Empty;
                                DesktopClient.ActivateInputFor(CurrentField.Name);
                                break;
                            }
                        default:
                            {
                                // Any other setting only moves focus, leaving the barcode quantity
                                // set above in the field.
                                DesktopClient.ActivateInputFor(CurrentField.Name);
                                break;
                            }
                    }
                }
            }
            else
            {
                // With no GS1 barcode, the scan-each quantity setup for the item runs before the
                // Quantity field gets focus, and SetQuantityForScanEachItem runs after it.
                SetQuantityForScanEach(CurrentItem.ItemCode);
                DesktopClient.ActivateInputFor(CurrentField.Name);

                SetQuantityForScanEachItem();
            }
        }
    }
}
