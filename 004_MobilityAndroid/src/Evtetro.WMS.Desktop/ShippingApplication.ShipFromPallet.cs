/*
 * Ships the current pallet's stock against the order's unresolved lines in up to three passes:
 * allocated rows, then unallocated valuated rows whose item is still unresolved, then, after the
 * scanned pallet is validated again, non-valuation rows matched by item. Each shipment goes
 * through ShipItemFromPallet, the shipped quantity is taken off the row's QuantityOnHand, and the
 * unresolved lines are reloaded from GetUnresolvedLines after any pass that shipped. A failed
 * shipment ends the run and returns focus to the input. Stock that cannot be matched may switch
 * the screen into pallet-item collection, and with nothing unresolved the user is offered
 * submission through PostAsync.
 */
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    #region Shipping Application
    /// <summary>
    /// Shipping Terminal Application
    /// </summary>
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// Works entirely on instance state: CurrentPallet, CurrentField, _unresolvedPalletItems
        /// and IsFromPalletMode are read and rewritten as it goes. Callers therefore need
        /// CurrentPallet loaded and the scanned pallet code left in CurrentField.Value, which the
        /// third pass validates.
        /// </summary>
        private async System.Threading.Tasks.Task ShipItemsFromPallet()
        {
            try
            {
                // The flag means "something shipped in this pass". It is reset before each pass
                // and decides whether the unresolved lines are reloaded afterwards.
                bool fromUnresolved = false;

                // Collect the unresolved items
                Lookup<UnresolvedLine> unresolvedLines;
                Lookup<PalletLookup> val = new Lookup<PalletLookup>();
                // Pallet mode starts off, and only the third pass can turn it on.
                this.IsFromPalletMode = false;

                // The previous list object is emptied in place before the field is pointed at the
                // freshly loaded list.
                if (this._unresolvedPalletItems != null)
                    this._unresolvedPalletItems.Clear();

                // ~ shipping booked stock from pallet
                unresolvedLines = await GetUnresolvedLines();
                this._unresolvedPalletItems = unresolvedLines?.RecordList;
                this._yestoall = false;
                // When nothing is unresolved from the start, all passes are skipped and control
                // goes straight to the submit prompt at the end.
                if (this._unresolvedPalletItems.Any())
                {
                    fromUnresolved = false;

                    // Pass one ships every pallet row that has stock on hand and an allocation,
                    // whether or not its item still has an unresolved line.
                    foreach (PalletItemLookup item in this.CurrentPallet.PalletItems.Where(p => p.QuantityOnHand > 0 && p.QuantityAllocated > 0))
                    {
                        ResponseSet response = await ShipItemFromPallet(item);
                        // A false BooleanValue aborts the whole run. In the first two passes only
                        // focus is restored and the typed input is kept, whereas the third pass
                        // also clears it.
                        if (!response.BooleanValue)
                        {
                            DesktopClient.ActivateInputFor(this.CurrentField);
                            return;
                        }
                        // DecimalValue is the quantity shipped. Subtracting it keeps the local
                        // rows in step, so later filters see what is left: 10 on hand with 6
                        // shipped leaves 4.
                        item.QuantityOnHand -= response.DecimalValue;
                        fromUnresolved = true;
                    }

                    // Skip if nothing has been shipped from the pallet first
                    if (fromUnresolved)
                    {
                        // Reloading here lets pass two test item codes only against the lines
                        // still open after pass one.
                        unresolvedLines = await GetUnresolvedLines();
                        this._unresolvedPalletItems = unresolvedLines?.RecordList;
                    }

                    // Then unbooked stock
                    // ~ performing a 'Stocked out' fix
                    fromUnresolved = false;
                    if (this._unresolvedPalletItems.Any())
                    {
                        // Pass two takes unallocated rows whose valuation, with null counted as 0,
                        // is below 5. Rows valued 5 and above are left for pass three.
                        foreach (PalletItemLookup line in this.CurrentPallet.PalletItems.Where(p => p.QuantityOnHand > 0
                            && p.QuantityAllocated == 0 && p.Valuation.NullToZeroInt(0) < 5)) // NOT the non-valuations)
                        {
                            // Shipping the unbooked stock is only against open orders
                            if (this._unresolvedPalletItems.FirstOrDefault(i => i.ItemCode == line.ItemCode) != null)
                            {

                                ResponseSet response = await ShipItemFromPallet(line);
                                if (!response.BooleanValue)
                                {
                                    DesktopClient.ActivateInputFor(this.CurrentField);
                                    return;
                                }
                                line.QuantityOnHand -= response.DecimalValue;
                                fromUnresolved = true;
                            }
                        }
                    }

                    // Skip if nothing has been shipped from the pallet first
                    if (fromUnresolved)
                    {
                        unresolvedLines = await GetUnresolvedLines();
                        this._unresolvedPalletItems = unresolvedLines?.RecordList;
                    }

                    // Pass three runs only if lines remain after the first two passes, and it
                    // starts with pallet mode cleared.
                    fromUnresolved = false;
                    this.IsFromPalletMode = false;
                    if (this._unresolvedPalletItems.Any())
                    {
                        // The pallet is looked up again from the current field's code, passed
                        // through ToUrlFriendly. This pass then works from the validation result
                        // rather than from the rows edited above.
                        val = await ValidatePalletAsync(CurrentField.Value.ToUrlFriendly());
                        // Each of the three failure outcomes clears the input and returns. A null
                        // result or an ErrorDescription shows a message first, while an empty
                        // RecordList returns silently.
                        if (val == null)
                        {
                            await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while validating pallet.", false, false);
                            DesktopClient.SetInputText(string.Empty);
                            this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(this.CurrentField);
                            return;
                        }

                        if (!string.IsNullOrEmpty(val.ErrorDescription))
                        {
                            await DesktopClient.ShowMessageBoxAsync("Error", val.ErrorDescription, false, false);
                            DesktopClient.SetInputText(string.Empty);
                            this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(this.CurrentField);
                            return;
                        }
                        else if (val.RecordList.Count == 0)
                        {
                            DesktopClient.SetInputText(string.Empty);
                            this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                            DesktopClient.ActivateInputFor(this.CurrentField);
                            return;
                        }

                        // Only the first validation record is used, and CurrentPallet is replaced
                        // with its ID, items and bin location.
                        this.CurrentPallet = new PalletInfoSet() { PalletID = val.RecordList[0].PalletID, PalletItems = val.RecordList[0].Items, BinLocation = val.RecordList[0].BinLocation };

                        // Keeps the unresolved lines whose item appears on the pallet in a row
                        // valued above 4 (null as 0). This test uses the pallet row's valuation,
                        // while the branches below use the order line's.
                        var onOrder = this._unresolvedPalletItems.Where(l => this.CurrentPallet.PalletItems.Any(r => r.ItemCode == l.ItemCode && r.Valuation.NullToZeroInt(0) > 4)).ToList();
                        if (onOrder.Any())
                        {
                            // Groups lines per item so that QtyOrdered becomes the outstanding
                            // total. For example, lines of 10 ordered/4 shipped and 5 ordered/0
                            // shipped give 11. Valuation comes from the group's first line, and
                            // QtyShipped is not set here.
                            var onOrderLines = onOrder.GroupBy(itm => itm.ItemCode, itm => itm, (key, g) => new UnresolvedLine
                            {
                                ItemCode = key,
                                QtyOrdered = g.Sum(l => l.QtyOrdered - l.QtyShipped),
                                Valuation = g.First().Valuation

                            }).ToList();

                            foreach (UnresolvedLine so in onOrderLines)
                            {
                                // The number of distinct LotSerialNo values among the item's
                                // stocked rows picks the action. Zero values means nothing is done
                                // for this item.
                                if (so.Valuation.NullToZeroInt(0) == 5) // Non-Val.  Serial stocked.
                                {
                                    int serials = this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0)
                                        .GroupBy(l => l.LotSerialNo).Count();

                                    // With a single lot/serial value, only the first stocked row
                                    // is shipped, even if several rows share that value.
                                    if (serials == 1)
                                    {
                                        // Ship item from pallet
                                        PalletItemLookup line = this.CurrentPallet.PalletItems.FirstOrDefault(l => l.ItemCode == so.ItemCode && l.QuantityOnHand > 0);
                                        ResponseSet response = await ShipItemFromPallet(line);
                                        if (!response.BooleanValue)
                                        {
                                            DesktopClient.SetInputText(string.Empty);
                                            this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                                            DesktopClient.ActivateInputFor(this.CurrentField);
                                            return;
                                        }
                                        line.QuantityOnHand -= response.DecimalValue;
                                        fromUnresolved = true;
                                    }
                                    else if (serials > 1)
                                    {
                                        // New feature: Searching by serial number cannot be done on this portion yet.
                                        if (this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0 && string.IsNullOrEmpty(p.LotSerialNo)).Sum(l => l.QuantityOnHand) <= so.QtyOrdered)
                                        {
                                            // Ship line(s) with no serial numbers
                                            List<PalletItemLookup> lines = this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0 && string.IsNullOrEmpty(p.LotSerialNo)).ToList();
                                            // Rows with a blank LotSerialNo ship only when their
                                            // combined stock fits the outstanding quantity. Rows
                                            // of 3 and 2 against 6 outstanding both ship, while
                                            // against 4 pallet mode is chosen. If no row is blank
                                            // the sum is 0, so nothing ships and pallet mode stays
                                            // unset.
                                            foreach (PalletItemLookup line in lines)
                                            {
                                                ResponseSet response = await ShipItemFromPallet(line);
                                                if (!response.BooleanValue)
                                                {
                                                    DesktopClient.SetInputText(string.Empty);
                                                    this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                                                    DesktopClient.ActivateInputFor(this.CurrentField);
                                                    return;
                                                }
                                                line.QuantityOnHand -= response.DecimalValue;
                                                fromUnresolved = true;
                                            }
                                        }
                                        else
                                        {
                                            // Ship as pallet collection anyway
                                            this.IsFromPalletMode = true;
                                        }
                                    }
                                }
                                else if (so.Valuation.NullToZeroInt(0) == 6) // Non-Val. non-serial stocked
                                {
                                    // The pass is marked as having shipped before anything is
                                    // tried, so the lines are reloaded later even if no row ships.
                                    fromUnresolved = true;

                                    // Stock is compared with the grouped outstanding quantity
                                    // minus QtyShipped. With nothing in QtyShipped, rows of 4 and
                                    // 3 against 10 outstanding both ship, while against 5 the
                                    // total of 7 exceeds it and pallet mode is chosen.
                                    int linesOnPallet = this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0).Count();

                                    if (linesOnPallet > 0)
                                    {
                                        if (this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0).Sum(l => l.QuantityOnHand) <= so.QtyOrdered - so.QtyShipped)
                                        {
                                            // Ship item from pallet
                                            List<PalletItemLookup> lines = this.CurrentPallet.PalletItems.Where(p => p.ItemCode == so.ItemCode && p.QuantityOnHand > 0).ToList();
                                            foreach (PalletItemLookup line in lines)
                                            {
                                                ResponseSet response = await ShipItemFromPallet(line);
                                                if (!response.BooleanValue)
                                                {
                                                    DesktopClient.SetInputText(string.Empty);
                                                    this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                                                    DesktopClient.ActivateInputFor(this.CurrentField);
                                                    return;
                                                }
                                                // QtyShipped grows with each shipped row, but the
                                                // fit test for the whole item was already made
                                                // before the loop.
                                                so.QtyShipped += response.DecimalValue;
                                                line.QuantityOnHand -= response.DecimalValue;
                                                fromUnresolved = true;
                                            }
                                        }
                                        else
                                        {
                                            // Ship as pallet collection anyway
                                            this.IsFromPalletMode = true;
                                        }
                                    }
                                }
                            }

                            // Pallet mode means some item's stock did not fit its outstanding
                            // quantity, so the user decides whether to collect pallet items one by
                            // one.
                            if (this.IsFromPalletMode)
                            {
                                bool collect = await DesktopClient.ShowMessageBoxAsync("Warning", "This pallet contains item(s) that are not allocated towards your sales order.  Do you want to collect the data required?", true, true, false) == DialogResult.Yes;
                                if (collect)
                                {
                                    // If this pass shipped anything, the lines are reloaded with
                                    // pallet mode off, and CurrentPallet is rebuilt from the same
                                    // first validation record.
                                    if (fromUnresolved)
                                    {
                                        this.IsFromPalletMode = false;
                                        unresolvedLines = await GetUnresolvedLines();
                                        this._unresolvedPalletItems = unresolvedLines?.RecordList;
                                        this.CurrentPallet = new PalletInfoSet() { PalletID = val.RecordList[0].PalletID, PalletItems = val.RecordList[0].Items, BinLocation = val.RecordList[0].BinLocation };
                                    }

                                    // Collection continues on the PalletItem field with no current
                                    // item, and the method returns without reaching the submit
                                    // check.
                                    this.IsFromPalletMode = true;
                                    this.CurrentItem = null;
                                    this.CurrentField = this.GetField("PalletItem");
                                    this.CurrentField.Text = this.CurrentField.Value = string.Empty;
                                    DesktopClient.ActivateInputFor(this.CurrentField);
                                    return;
                                }
                            }

                            // Doing a fulfill from Pallet
                            this.IsFromPalletMode = false;
                            // Reached when pallet mode was not chosen or the user declined. The
                            // flag is cleared, and the lines are reloaded only if this pass
                            // shipped.
                            if (fromUnresolved)
                            {
                                unresolvedLines = await GetUnresolvedLines();
                                this._unresolvedPalletItems = unresolvedLines?.RecordList;
                            }

                            // Clear input and wait for a new pallet code to be scanned
                            if (this._unresolvedPalletItems.Any())
                            {
                                // Lines are still open, so both the field value and the active
                                // text box are cleared, ready for the next pallet code.
                                DesktopClient.SetInputText(string.Empty);
                                this.CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                                DesktopClient.ActivateInputFor(this.CurrentField);
                                return;
                            }
                        }
                    }
                }
                // Reached when nothing was unresolved at the start, when passes one and two
                // resolved everything, when pass three matched nothing, or when it resolved the
                // rest.
                if (!this._unresolvedPalletItems.Any())
                {
                    // Complete shipment because it is all fulfilled
                    bool submit = await DesktopClient.ShowMessageBoxAsync(this.Title, "All lines have been collected for this order.  Do you wish to submit the data?", true, false, false) == DialogResult.Yes;
                    // Declining falls through to the plain reset below. Accepting clears and
                    // focuses the SONumber field before posting.
                    if (submit)
                    {
                        this.CurrentField = this.GetField("SONumber");
                        this.CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(this.CurrentField);
                        // The run ends after posting, so the final reset is skipped.
                        await PostAsync(true, false);
                        return;
                    }
                }

                // With lines still open or submission declined, the current field is cleared and
                // refocused for the next scan.
                this.CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor(this.CurrentField);
            }
            catch (Exception ex)
            {
                // Exceptions from any awaited call are logged under this method's name and then
                // shown to the user, and the input is not reset here.
                LogWriterClass.WriteLog("ShippingApplication - ShipItemsFromPallet", 
                    string.Format("Error raised: {0}", ex.Message), "");
                await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error raised: {0}", ex.Message), false, false);
            }
        }
    }
    #endregion
}
