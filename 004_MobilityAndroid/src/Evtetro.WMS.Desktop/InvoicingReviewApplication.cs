/*
 * Drives an invoicing review screen where an operator removes an item, lot, serial or the whole
 * sales order from the server. SOProceedAsync takes the warehouse from the chosen order and loads
 * its lines through CheckLinesForDelete. The bin, lot and serial lookups query Invoicing endpoints
 * for CurrentDeleteItem and put the chosen value into the input box before passing control to the
 * base class's proceed steps. Each delete calls the delete service with the Invoicing transaction
 * code and then reloads the lines. When no lines remain, the application closes itself. All steps
 * share CurrentDeleteItem, SONumber, DeviceSettings.CurrentWarehouseCode and
 * ReviewItemsRepository.Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Microsoft.AppCenter.Crashes;
using static Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Reuses the shipping review flow but points its lookups, deletes and line reload at the
    /// Invoicing transaction instead.
    /// </summary>
    public class InvoicingReviewApplication : ShippingReviewApplication
    {
        /// <summary>
        /// Turns off ShowsScanEach and starts with an empty action list, so the screen offers no
        /// field actions of its own.
        /// </summary>
        public InvoicingReviewApplication() : base("Invoicing Review", "InvoicingReview")
        {
            ShowsScanEach = false;
            Actions = new List<FieldAction>();
        }

        #region Lookups

        /// <summary>
        /// Does nothing until an order is chosen. The warehouse must be set before
        /// CheckLinesForDelete, because that query and every later lookup read
        /// DeviceSettings.CurrentWarehouseCode. Clearing the items first keeps lines from an
        /// earlier order out of the list while the new ones load.
        /// </summary>
        public override async Task SOProceedAsync()
        {
            if (CurrentSalesOrder != null)
            {
                DeviceSettings.CurrentWarehouseCode = CurrentSalesOrder.WareHouseCode;
                ReviewItemsRepository.Items.Clear();
                await CheckLinesForDelete();
            }
        }
        public override async Task BinLookupAsync()
        {
            // Needs CurrentDeleteItem to be set, since its ItemCode is read here. A null company
            // ERP code is sent as an empty companyCode value rather than failing in ToUrlFriendly.
            var binLookups = await DesktopClient.GetJsonAsync<Lookup<BinQtyAllocated>>(
                $"Invoicing/DeleteBinLookup?" +
                $"warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&" +
                $"itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&" +
                $"userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&" +
                $"companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&" +
                $"orderNo={SONumber.ToUrlFriendly()}");
            // A null response counts as a communication failure. The method stops here and leaves
            // the input and quantities unchanged.
            if (binLookups == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            // Only Bin is meant for display. The HIDEME_ columns carry a "Qty: n" description and
            // the raw quantity text, both formatted with DeviceSettings.DigitPattern.
            var source = from l in binLookups.RecordList select new {Bin = l.BinID, HIDEME_Description = string.Format("Qty: {0}", l.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = l.QtyOnHand.ToString(DeviceSettings.DigitPattern)};
            var bin = await DesktopClient.ShowLookupAsync("Bin Lookup", null, source.ToSortedBindingList());

            if (bin != null)
            {
                DesktopClient.SetInputText(bin.Bin);
                // The bin's on-hand quantity becomes QtyTotal. It is read back from the text
                // formatted above, so "12.50" gives 12.50m.
                QtyTotal = decimal.Parse(bin.HIDEME_Qty);
                // With the bin now in the input box, this hands control back to the base bin step.
                BinProceed();
            }
        }
        public override async Task LotLookupAsync()
        {
            // Uses the same endpoint as the serial lookup, but this request also filters by
            // CurrentBinCode, so the bin step has to come first.
            var lots = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(
                $"Invoicing/DeleteLotSnLookup?" +
                $"warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&" +
                $"itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&" +
                $"binLocation={CurrentBinCode.ToUrlFriendly()}&" +
                $"userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&" +
                $"companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&" +
                $"orderNo={SONumber.ToUrlFriendly()}");
            if (lots == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            var source = from l in lots.RecordList select new {LotNo = l.LotSerialNo, HIDEME_Description = string.Format("Qty: {0}", l.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = l.QtyOnHand.ToString(DeviceSettings.DigitPattern)};
            var lot = await DesktopClient.ShowLookupAsync("Lot Lookup", null, source.ToSortedBindingList());

            if (lot != null)
            {
                DesktopClient.SetInputText(lot.LotNo);
                // Unlike the bin lookup, the lot quantity fills the Quantity field rather than
                // QtyTotal, and the lot step then continues asynchronously.
                var field = GetField("Quantity");
                field.ValueAsDecimal = Convert.ToDecimal(lot.HIDEME_Qty);
                await LotProceedAsync();
            }
        }
        public override async Task SerialLookupAsync()
        {
            // Sends the same request as the lot lookup. Only the column name and the proceed step
            // that follows differ.
            var serials = await DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(
                $"Invoicing/DeleteLotSnLookup?" +
                $"warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&" +
                $"itemCode={CurrentDeleteItem.ItemCode.ToUrlFriendly()}&" +
                $"binLocation={CurrentBinCode.ToUrlFriendly()}&" +
                $"userID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}&" +
                $"companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}&" +
                $"orderNo={SONumber.ToUrlFriendly()}");
            if (serials == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.");
                return;
            }
            var source = from l in serials.RecordList select new {SerialNo = l.LotSerialNo, HIDEME_Description = string.Format("Qty: {0}", l.QtyOnHand.ToString(DeviceSettings.DigitPattern)), HIDEME_Qty = l.QtyOnHand.ToString(DeviceSettings.DigitPattern)};
            var serial = await DesktopClient.ShowLookupAsync("Serial Lookup", null, source.ToSortedBindingList());

            if (serial != null)
            {
                DesktopClient.SetInputText(serial.SerialNo);
                var field = GetField("Quantity");
                field.ValueAsDecimal = Convert.ToDecimal(serial.HIDEME_Qty);
                SerialProceed();
            }
        }
        #endregion Lookups

        /// <summary>
        /// Before sending, clears any lot or serial left on CurrentDeleteItem. The lot and serial
        /// deletes keep that value.
        /// </summary>
        public override async Task DeleteItemAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            // Any exception is caught and its message shown after the try block, so the user sees
            // an error rather than an unhandled failure.
            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                CurrentDeleteItem.LotSerialNo = string.Empty;
                var rs = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Invoicing, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");
                // A false BooleanValue means the server refused the delete, and its
                // ErrorDescription is shown to the user.
                if (rs.BooleanValue == false)
                {
                    await DesktopClient.ShowMessageBoxAsync(
                        "Server Error",
                        string.Format("Item {0} has not been removed.  The server returned:\n{1}", CurrentDeleteItem.ItemCode.ToUrlFriendly(), rs.ErrorDescription), false, false, false);
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Item {0} has been removed.", CurrentDeleteItem.ItemCode), false, false, false);
                // Reloads the lines after a successful delete. CheckLinesForDelete unlocks the
                // screen and either moves to the next item or closes the app.
                await CheckLinesForDelete();
            }
            catch (Exception e)
            {
                bPopMsg = true;
                strMsg = e.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }
        }
        /// <summary>
        /// Sends CurrentDeleteItem with the LotSerialNo picked in the lot step, so the delete is
        /// limited to that lot.
        /// </summary>
        public override async Task DeleteLotAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                var rs = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Invoicing, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");
                if (rs.BooleanValue == false)
                {
                    await DesktopClient.ShowMessageBoxAsync(
                        "Server Error",
                        string.Format("Items with lot '{0}' for item '{1}' were not removed.  The server returned:\n{2}", CurrentDeleteItem.LotSerialNo, CurrentDeleteItem.ItemCode.ToUrlFriendly(), rs.ErrorDescription), false, false, false);
                    // Unlocks before returning, because CheckLinesForDelete, which would otherwise
                    // unlock the screen, is skipped on this path.
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Items with lot '{0}' for item '{1}' were removed.", CurrentDeleteItem.LotSerialNo, CurrentDeleteItem.ItemCode), false, false, false);
                await CheckLinesForDelete();
            }
            catch (Exception e)
            {
                bPopMsg = true;
                strMsg = e.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }
        }
        /// <summary>
        /// Same flow as the lot delete, with CurrentDeleteItem carrying the chosen serial number.
        /// </summary>
        public override async Task DeleteSerialAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                DesktopClient.LockScreen("Loading... Please wait", true);
                var rs = await _deleteService.DeleteReviewItem(CurrentDeleteItem, ExtensionMethod.TransactionCode.Invoicing, SONumber, new Warehouse { ERPCode = DeviceSettings.CurrentWarehouseCode }, "");
                if (rs.BooleanValue == false)
                {
                    await DesktopClient.ShowMessageBoxAsync(
                        "Server Error",
                        string.Format("Item '{0}' with serial '{1}' has not been removed.  The server returned:\n{2}", CurrentDeleteItem.ItemCode.ToUrlFriendly(), CurrentDeleteItem.LotSerialNo, rs.ErrorDescription), false, false, false);
                    DesktopClient.UnlockScreen();
                    return;
                }

                await DesktopClient.ShowMessageBoxAsync("Delete Complete", string.Format("Item '{0}' with serial '{1}' has been removed.", CurrentDeleteItem.ItemCode.ToUrlFriendly(), CurrentDeleteItem.LotSerialNo), false, false, false);
                await CheckLinesForDelete();
            }
            catch (Exception e)
            {
                bPopMsg = true;
                strMsg = e.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }
        }
        public override async Task DeleteOrderAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                // Asks for confirmation first. A No answer returns before the screen is locked, so
                // nothing needs unlocking.
                var confirmDialog = await DesktopClient.ShowMessageBoxAsync(Title, "Are you sure?", true, true, false);
                if (confirmDialog == DialogResult.No)
                {
                    return;
                }
                DesktopClient.LockScreen("Loading... Please wait", true);
                // The base Delete helper fills the format string with the four values in order:
                // user, warehouse, company, then order number.
                await Delete("Order was deleted.\r\nReturning to previous screen.", "Invoicing/DeleteOrder?userID={0}&warehouseCode={1}&companyCode={2}&orderNo={3}",
                    DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                    DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), SONumber.ToUrlFriendly());
                // After a successful order delete, this unlocks the screen, marks the key press
                // handled, drops the delete item and closes the application.
                DesktopClient.UnlockScreen();
                DesktopClient.activeTextBox.Handled = true;
                CurrentDeleteItem = null;
                DesktopClient.CloseCurrentApplication();
                SetInputToItem();
            }
            catch (Exception e)
            {
                bPopMsg = true;
                strMsg = e.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }
        }

        /// <summary>
        /// Locks the screen while the server returns the order's review lines for the current
        /// warehouse under the Invoicing transaction code.
        /// </summary>
        protected override async Task CheckLinesForDelete(bool skipItem = false, bool includeLocked = false)
        {
            DesktopClient.LockScreen("Please wait. Retrieving lines for deletion...", true);

            var lines = await _serviceReview.GetItemsAsync(true, DeviceSettings.CurrentWarehouseCode,
                ExtensionMethod.TransactionCode.Invoicing, SONumber, false, false);
            
            // Stores the lines with the highest DetailKey first, so keys 3, 7, 5 are kept as 7, 5,
            // 3.
            ReviewItemsRepository.Items = lines.OrderByDescending(l => l.DetailKey).ToList();
            DesktopClient.UnlockScreen();
            // An order with no lines left shows a notice and closes the application. This is how a
            // review ends after its last line is deleted.
            if (!(lines.Any()))
            {
                await DesktopClient.ShowMessageBoxAsync("Review Empty", $"There are no items for review for Sales Order {SONumber}.", false, false, false);
                DesktopClient.activeTextBox.Handled = true;
                CurrentDeleteItem = null;
                DesktopClient.CloseCurrentApplication();
                return;
            }
            // With skipItem true, the input stays where it is. Otherwise focus moves to the item
            // field and the item lookup opens for the next delete.
            if (!skipItem)
            {
                SetInputToItem();
                await ItemLookupAsync();
            }
        }
    }
}
