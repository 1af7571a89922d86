using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        /// <summary>
        /// The item lines kept while switching between the item and the pallet item prompt.
        /// </summary>
        protected class PalletItemProgramData
        {
            public POItemLines POPalletItemCode { get; set; }
            public POItemLines POOriginalItemCode { get; set; }
        }

        protected PalletItemProgramData _ProgramData = new PalletItemProgramData();

        /// <summary>
        /// Checks the entry of a numeric-only field.
        /// </summary>
        protected async Task<bool> TestNumericValuationResults(string fieldName, string value, bool showMessage)
        {
            Field field = GetField(fieldName);
            // Non-numeric fields, empty values and anything decimal.TryParse accepts all pass. So
            // "1.5" or "-3" pass, and a blank entry is left to other checks.
            if (!field.NumericOnly || string.IsNullOrEmpty(value) || decimal.TryParse(value, out _))
            {
                return true;
            }

            if (showMessage)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", string.Format("The {0} must be a number.", field.Label));
            }

            return false;
        }

        /// <summary>
        /// Reads the line of the item on the current purchase order and keeps it, with the current item, for the switch.
        /// </summary>
        protected async Task<bool> TestItemCodeResult(string fieldName, string itemCode)
        {
            // Cleared first, so a failed lookup makes ValidationCompleteAsync return false instead
            // of keeping a line from an earlier item.
            _ProgramData.POPalletItemCode = null;
            // Kept as a clone so the item from before the switch has its own object to restore.
            _ProgramData.POOriginalItemCode = CurrentItem == null ? null : (POItemLines)CurrentItem.Clone();

            Lookup<POItemLines> poItemLines = await DesktopClient.GetJsonAsync<Lookup<POItemLines>>(
                string.Format("POOrder/GetLines4POItem?itemCode={0}&companyCode={1}&purchaseOrderNo={2}&allowMiscItems={3}&aliasItemCode={4}",
                    itemCode.ToUrlFriendly(), DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(),
                    PONumber.ToUrlFriendly(), DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMiscItems, string.Empty.ToUrlFriendly()),
                "Please wait. Validating item...");

            // A null response, server error text and an empty record list all count as the item
            // not being found.
            if (poItemLines == null || !string.IsNullOrEmpty(poItemLines.ErrorDescription) || poItemLines.RecordList == null || !poItemLines.RecordList.Any())
            {
                // The server's error text is shown when there is one; otherwise the generic
                // not-on-order message.
                await DesktopClient.ShowMessageBoxAsync("Error", poItemLines == null || string.IsNullOrEmpty(poItemLines.ErrorDescription)
                    ? string.Format("Item {0} is not on purchase order {1}.", itemCode, PONumber)
                    : poItemLines.ErrorDescription);
                DesktopClient.ActivateInputFor(fieldName);
                return false;
            }

            // Only the first line is kept when the server returns several.
            _ProgramData.POPalletItemCode = poItemLines.RecordList[0];
            return true;
        }

        protected Task<bool> ValidationCompleteAsync()
        {
            // True only when the last TestItemCodeResult call found a line.
            return Task.FromResult(_ProgramData.POPalletItemCode != null);
        }

        /// <summary>
        /// Batch (offline) mode: the pallet item becomes the item without asking the server.
        /// </summary>
        protected Task ExecuteAsyncOfflinePalletItemIsPallet(string palletItemCode, string itemCode, POItemLines currentItem)
        {
            // Replaces any backup that TestItemCodeResult took with the item passed in here.
            _ProgramData.POOriginalItemCode = currentItem == null ? null : (POItemLines)currentItem.Clone();
            GetField("Item").Value = palletItemCode;
            GetField("PalletItem").Value = itemCode;
            CurrentItem = (POItemLines)_ProgramData.POPalletItemCode.Clone();
            DesktopClient.ActivateInputFor("Item");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Batch (offline) mode: back to the item kept before the switch.
        /// </summary>
        protected Task ExecuteAsyncOfflineResetValuations(POItemLines itemBackup)
        {
            CurrentItem = itemBackup;
            return Task.CompletedTask;
        }
    }
}
