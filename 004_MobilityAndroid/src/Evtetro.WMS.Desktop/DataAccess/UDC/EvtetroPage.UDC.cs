/*
 * Supplies the prompt checks and server commands that the page code calls. QueryProc checks a
 * typed value by fetching a server list scoped to the current company, warehouse or user, then
 * matching the value against one field of each row, ignoring case and outer spaces. A match
 * returns the typed value in a QueryResult; no match or no answer returns null. Mediator sends the
 * posting and import-status commands and turns the server's ResponseSet into a CommandResponse.
 * DialogService wraps a confirmation prompt and an expiration-date prompt, and remembers the last
 * confirmation answer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.DataAccess.UDC
{
    // The answer of a look-up of the page's prompts; null when the value was not found.
    public class QueryResult
    {
        public string Message { get; set; }

        /// <summary>
        /// Lets ItemLookup's item be returned where a QueryResult is expected. A null item stays
        /// null; otherwise the message is the item's ItemCodeDesc.
        /// </summary>
        public static implicit operator QueryResult(CurrentItemModel item) => item == null ? null : new QueryResult { Message = item.ItemCodeDesc };
    }

    // Look-ups of the value typed in a prompt, against the server's lists (run off the UI thread).
    public static class QueryProc
    {
        /// <summary>
        /// These codes are read on every call, so a change of company, warehouse or user applies at
        /// once. A null code becomes empty and is passed through ToUrlFriendly before going into a
        /// URL.
        /// </summary>
        private static string Company => DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly();
        private static string Warehouse => DeviceSettings.CurrentWarehouseCode.NullToEmptyString().ToUrlFriendly();
        private static string User => DeviceSettings.CurrentUser.ERPCode.NullToEmptyString().ToUrlFriendly();
        private static EvtetroApplication App => DesktopClient.CurrentApplication;

        /// <summary>
        /// Each look-up downloads the whole list and searches it on the device. The last argument
        /// chooses the row field that is compared with the typed value.
        /// </summary>
        public static QueryResult BinLookup(string value) => Query<BinLookupMicro>($"IMRcptBin/BinLookup?warehouseCode={Warehouse}&companyCode={Company}", value, r => r.BinID);
        public static QueryResult BatchLookup(string value) => Query<BatchNumber>($"IMRcptItem/IMBatchLookup?companyCode={Company}", value, r => r.BatchNo);
        public static QueryResult ShipViaLookup(string value) => Query<ShippingCodeLookup>($"SalesOrderCommon/ShippingCodeLookup?companyCode={Company}", value, r => r.ShippingCode);
        public static QueryResult LotLookup(string value) => LotSerialLookup(value);
        public static QueryResult SerialLookup(string value) => LotSerialLookup(value);
        /// <summary>
        /// Lot and serial share this check. The list is scoped to the current application's item
        /// code, and an empty binCode is sent.
        /// </summary>
        public static QueryResult LotSerialLookup(string value) => Query<LotSnLookup>($"IMTrx/LotSnLookup?warehouseCode={Warehouse}&itemCode={App?.CurrentItem?.ItemCode.NullToEmptyString().ToUrlFriendly()}&binCode=&companyCode={Company}", value, r => r.LotSerialNo);
        /// <summary>
        /// With no current application the transaction code falls back to its default, sent as 0.
        /// </summary>
        public static QueryResult TransferOrderLookup(string value) => Query<SOLookup>($"Shipping/ShortSOLookup?userID={User}&tranCode={(int)(App?.TranCode ?? default)}&companyCode2={Company}", value, r => r.SalesOrderNo);
        public static QueryResult PurchaseOrderLookup(string value) => Query<POLookup>($"POOrder/ShortPOLookup?masUserID={User}&companyCode4={Company}", value, r => r.PurchaseOrderNo);
        public static QueryResult PalletLookup(string value) => Query<PalletLookup>($"Pallet/PalletLookup?tranCode={(int)(App?.TranCode ?? default)}&companyCode={Company}", value, r => r.PalletID);
        /// <summary>
        /// The paged variant runs the same unpaged check.
        /// </summary>
        public static QueryResult PalletLookupPaged(string value) => PalletLookup(value);
        public static QueryResult PalletTypeLookup(string value) => Query<PalletInfoSet>($"Pallet/PalletTypeLookup?companyCode={Company}", value, r => r.PalletType);
        /// <summary>
        /// Never calls the server: a positive integer passes, so 3 is accepted while 0, -2 or abc
        /// give null.
        /// </summary>
        public static QueryResult BoxLookup(string value) => int.TryParse(value, out int box) && box > 0 ? new QueryResult { Message = value } : null;

        public static CurrentItemModel ItemLookup(string value)
        {
            // Result blocks the caller until the request completes. The alias code is sent empty,
            // and the first returned record is the answer, or null when the look-up is null or
            // empty.
            var lookup = DesktopClient.GetJsonAsync<Lookup<ItemInfoSet>>($"IMRcptItem/ValidateItem?itemCode={value.NullToEmptyString().ToUrlFriendly()}&companyCode={Company}&warehouseCode={Warehouse}&aliasItemCode=").Result;
            return lookup?.RecordList.FirstOrDefault();
        }

        // The units of measure of the current item.
        public static QueryResult UOMLookup(string value)
        {
            var item = App?.CurrentItem;
            // The value passes if it matches the current item's standard, sales or purchase unit.
            // With no current item all three are null, so only an empty or blank value matches.
            var units = new[] { item?.StandardUnitOfMeasure, item?.SalesUnitOfMeasure, item?.PurchaseUnitOfMeasure };
            return units.Any(u => Same(u, value)) ? new QueryResult { Message = value } : null;
        }

        private static QueryResult Query<T>(string url, string value, Func<T, string> key) where T : new()
        {
            var lookup = DesktopClient.GetJsonAsync<Lookup<T>>(url).Result;
            // A null look-up counts as not found.
            return lookup != null && lookup.RecordList.Any(r => Same(key(r), value)) ? new QueryResult { Message = value } : null;
        }

        /// <summary>
        /// Null counts as empty and both sides are trimmed, so " lot1 " matches LOT1 and null
        /// matches an empty string.
        /// </summary>
        private static bool Same(string a, string b) => string.Equals(a.NullToEmptyString().Trim(), b.NullToEmptyString().Trim(), StringComparison.OrdinalIgnoreCase);
    }

    public static class Localization
    {
        public static string Trim(string value) => value?.Trim();
    }

    public enum ClientFunction { POSTTRN, MENUPOST }

    public class CommandResponse
    {
        public bool OK { get; set; }
        public string ResponseValue { get; set; }
    }

    // Commands to the server: POSTTRN posts the data collected by the user, MENUPOST reports how the transaction's import went.
    public static class Mediator
    {
        public static CommandResponse SendCommand(ClientFunction function, string tranCode)
        {
            var company = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly();
            var user = DeviceSettings.CurrentUser.ERPCode.NullToEmptyString().ToUrlFriendly();
            // Any function other than POSTTRN requests the import status. POSTTRN does not use
            // tranCode, and the status request inserts it into the URL as given.
            var url = function == ClientFunction.POSTTRN
                ? $"Populate/CommonProceed?userID={user}&deviceID={DeviceSettings.DeviceId.NullToEmptyString().ToUrlFriendly()}&companyCode={company}"
                : $"Utilities/GetUserTranImportStatus?companyCode={company}&userId={user}&tranCode={tranCode}";
            var response = DesktopClient.GetJsonAsync<ResponseSet>(url).Result;
            // When the server does not answer, the result is a failure with a fixed message rather
            // than an exception.
            if (response == null)
                return new CommandResponse { OK = false, ResponseValue = "The server did not answer." };
            // On success ResponseValue carries StringValue; on failure it carries
            // ErrorDescription.
            return new CommandResponse { OK = response.BooleanValue, ResponseValue = response.BooleanValue ? response.StringValue : response.ErrorDescription };
        }
    }

    public class SecurityCodes
    {
        public enum ErrorCodeType { NONE, INVALID_SERIAL }
    }

    public static class LibSecurity
    {
        /// <summary>
        /// A single static code shared by all callers; the last value set is the one read.
        /// </summary>
        public static SecurityCodes.ErrorCodeType ErrorCode { get; set; }
    }

    // Dialogs of the page's prompts; ReturnResult is the answer of the last confirmation.
    public class DialogService
    {
        private static readonly DialogService _instance = new DialogService();
        /// <summary>
        /// Holds the last confirmation answer until the next Confirm replaces it.
        /// </summary>
        private bool _result;

        public static DialogService Instance() => _instance;

        public bool ReturnResult() => _result;

        /// <summary>
        /// Because this is async void the caller cannot await it, so ReturnResult keeps the
        /// previous answer until the dialog closes. The callbacks report the outcome, and a null
        /// callback is skipped.
        /// </summary>
        public async void Confirm(string messageTitle, string message, string confirmText, Action onSuccess, Action onFailure)
        {
            _result = await UserDialogs.Instance.ConfirmAsync(message, messageTitle, confirmText);
            (_result ? onSuccess : onFailure)?.Invoke();
        }

        public async Task<DateTime?> ExpirationDateEntryAsync()
        {
            var answer = await UserDialogs.Instance.PromptAsync(new PromptConfig { Title = "Expiration Date", Message = "Enter the expiration date (MM/DD/YYYY)." });
            // The invariant culture reads the month before the day. A cancelled prompt or text
            // that cannot be parsed gives null.
            return answer.Ok && DateTime.TryParse(answer.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : (DateTime?)null;
        }
    }
}
