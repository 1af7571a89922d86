/*
 * Adds the lot and serial steps of quick picking: a lookup fetches the candidates on hand for the
 * current item, bin and sales order, and a validator checks the code the operator chose. Each
 * lookup can drop expired entries, puts dated entries first, and hands the picked code to its
 * proceed method through the active input box. LotProceedAsync then checks the lot on the server
 * and the sell-by date. It moves focus to the Quantity field, where a GS1 barcode quantity may be
 * applied. The bIsValidating flag is shared so that lot validations run one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.Core;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        /// <summary>
        /// Lists lots for the current warehouse, item, bin and sales order, filtered by the text
        /// typed so far, and opens a lookup dialog. Choosing a lot fills the input and Quantity,
        /// then runs LotProceedAsync as if the lot had been typed.
        /// </summary>
        public override async Task LotLookupAsync()
        {
            // FilterText is read before the request is awaited, so the filter is the text present
            // when the lookup was opened.
            var textStr = DesktopClient.activeTextBox.FilterText.Trim();
            var response =
                await
                    DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(
                        $"SalesOrderCommon/LotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&tranCode={(int)ExtensionMethod.TransactionCode.Picking}&salesOrderNo={SONumber.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}");
            // A server error ends the lookup with no dialog and no change to the input.
            if (!string.IsNullOrEmpty(response.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
                return;
            }
            // Set when at least one entry is dropped for expiry. It is checked with the emptiness
            // of the remaining list, so the "expired" message appears only when expiry removed
            // every candidate.
            var allexpired = false;
            // Expiry filtering applies only to items that track lot or serial expiration dates.
            // For other items, all records pass through with their dates untouched.
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var datedLots = new List<LotSnLookup>();
                response.RecordList.ForEach(serial =>
                {
                    if (!serial.ExpireDate.IsNullOrEmpty())
                    {
                        // Entries with no date or an unparseable date are always kept. Only a
                        // parsed date can exclude an entry.
                        DateTime parsedDate;
                        if (DateTime.TryParse(serial.ExpireDate, out parsedDate))
                        {
                            var useByDate = CalculateUseByDate(parsedDate);
                            // ExpireDate is overwritten with the use-by date as a short date
                            // string. The sort and the "Sell By" text below therefore work from
                            // the use-by date, not the server's raw date.
                            serial.ExpireDate = useByDate.ToShortDateString();
                            // An entry is dropped only when the profile enforces expiration and
                            // the use-by date is before today. A use-by date equal to today is
                            // still kept.
                            if (!(DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate && useByDate.Date < DateTime.Now.Date))
                                datedLots.Add(serial);
                            else
                                allexpired = true;
                        }
                        else
                            datedLots.Add(serial);
                    }
                    else
                        datedLots.Add(serial);
                });
                response.RecordList = datedLots;
                if (!datedLots.Any() && allexpired)
                {
                    // The wording depends on whether the item's Valuation contains "5". Focus goes
                    // back to the current field, and no lookup dialog opens.
                    var expiredMessage = "All " + (CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have") + " expired and your current permissions prevent using one passed its expiration or use by date.";
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.LotLookupAsync", expiredMessage);
                    await DesktopClient.ShowMessageBoxAsync("Expired", expiredMessage, false, false, false);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }

            // Quantities are shown in the current unit of measure. For example, 24 on hand with a
            // conversion factor of 12 shows as 2, formatted with DigitPattern. HIDEME_Qty holds
            // the same converted figure so it can be copied into Quantity when a row is chosen.
            var list = response.RecordList.Select(s => new { Lot = s.LotSerialNo, HIDEME_Qty = (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern), Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                .Where(i => i.Lot.ContainsOrStartsWith(textStr)).ToList();
            // When any entry has a date, the list is rebuilt in two blocks. Dated entries come
            // first, earliest date first. Undated entries follow, ordered by lot number. Without
            // dates, the filtered list keeps the server's order.
            if (response.RecordList.Any(s => !s.ExpireDate.IsNullOrEmpty()))
            {
                //sort the lots with expiration data first
                list =
                    response.RecordList
                        .Where(s => s.LotSerialNo.ContainsOrStartsWith(textStr) && !s.ExpireDate.IsNullOrEmpty()).OrderBy(s => { DateTime d; return DateTime.TryParse(s.ExpireDate, out d) ? d : DateTime.MaxValue; }).Select(s =>
                            new { Lot = s.LotSerialNo, HIDEME_Qty = (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
                                Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                        .ToList();
                // Every entry in this block has an empty date, so the first OrderBy does not
                // change the order; ThenBy sorts by lot number.
                list.AddRange(response.RecordList
                    .Where(s => s.LotSerialNo.ContainsOrStartsWith(textStr) && s.ExpireDate.IsNullOrEmpty()).OrderBy(s => s.ExpireDate.IsNullOrEmpty()).ThenBy(s => s.LotSerialNo).Select(s =>
                            new { Lot = s.LotSerialNo, HIDEME_Qty = (s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern),
                                Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                        .ToList());
            }

            var returned =
                await
                    DesktopClient.ShowLookupAsync("Lot Lookup", itemList: list.ToSortedBindingList());
            // A null result means the dialog closed without a choice, and nothing is changed.
            if (returned != null)
            {
                DesktopClient.SetInputText(returned.Lot);
                // HIDEME_Qty is parsed back to a decimal, so the Quantity field receives the
                // converted on-hand amount of the chosen lot.
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(returned.HIDEME_Qty);
                await LotProceedAsync();
            }
        }

        /// <summary>
        /// Validates the lot code in the active input box against the server. On success, it checks
        /// the sell-by date, resets the scanned quantity and moves to the Quantity field. A GS1
        /// barcode quantity may prefill that field or submit it at once.
        /// </summary>
        public override async Task LotProceedAsync()
        {
            // If another validation is running, this call polls every half second until the flag
            // clears, then claims the flag for itself.
            if (bIsValidating)
            {
                while (bIsValidating)
                {
                    await Task.Delay(500);
                }
            }
            bIsValidating = true;
            // The value comes from the active text box, so a lookup must first place its choice
            // there with SetInputText.
            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();
            CurrentLotCode = CurrentField.Value;
            var response =
                await
                    DesktopClient.GetJsonAsync<ResponseSet>(
                        $"WavePick/ValidateLotSerial?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&lotSerialNo={CurrentLotCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()}",
                        "Validating Lot number..");
            // The flag is cleared right after the response, before any checks. An early return on
            // error therefore does not leave later calls waiting forever.
            bIsValidating = false;
            if (!string.IsNullOrEmpty(response.ErrorDescription))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.LotProceedAsync", response.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
                return;
            }
            // Any value other than true counts as invalid, and the operator stays on the lot
            // field.
            if (response.BooleanValue != true)
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.LotProceedAsync", "Lot " + CurrentLotCode + " not valid!");
                await DesktopClient.ShowMessageBoxAsync("Error",
                    "Lot " + CurrentLotCode + " not valid!", false, false, false);
                return;
            }
            bIsValidating = false;
            // The expiration date from the validation response is kept in _ExpirationDate.
            // CurrentItem.ExpirationDate is set back from it once the sell-by check passes.
            _ExpirationDate = CurrentItem.ExpirationDate = response.DateTimeNullable;
            // When the sell-by check fails, the input is cleared and the lot field gets focus
            // again. No quantity state is touched.
            if (await CheckForMissingSellByDateAsync())
            {
                CurrentItem.ExpirationDate = _ExpirationDate;
            }
            else
            {
                DesktopClient.SetInputText(string.Empty);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                return;
            }

            // Each newly validated lot starts its scan count at zero before the quantities are
            // redisplayed.
            QtyScanned = 0;
            GetField("QtyOrdShp").Visible = true;
            DisplayQuantities("LotProceedAsync");
            CurrentField = GetField("Quantity");
            CurrentField.ValueAsInt = QtyScanned;
            DesktopClient.PlaySuccess();
            // A GS1 barcode that carried a quantity prefills the Quantity field. With ScanEach or
            // NoPromptAndGo, that quantity is submitted through QuantityProceedAsync at once.
            // Otherwise the operator is left on the field.
            if (GS1Barcode != null)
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
                    if (GS1QtyPrompt == GS1QtyPromptType.NoPromptAndGo)
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                        await QuantityProceedAsync();
                    }
                    else
                    {
                        // PrefillPromptAndStop keeps the barcode quantity and DoNotUse blanks the
                        // field. Any other setting keeps the value set just above.
                        if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                            CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                            CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                    }
                }
            }
            else
            {
                // With no barcode quantity, the scan-each settings for the item decide the
                // starting quantity before focus moves to the field.
                SetQuantityForScanEach(CurrentItem.ItemCode);
                DesktopClient.ActivateInputFor(CurrentField.Name);
                await SetQuantityForScanEachItemAsync();
            }
        }

        /// <summary>
        /// Same flow as LotLookupAsync but for serial numbers. The sales order number and ERP
        /// company code are turned from null into empty strings before being put in the URL. Server
        /// errors are also sent to the device log, and the choice ends in SerialProceedAsync.
        /// </summary>
        public override async Task SerialLookupAsync()
        {
            var textStr = DesktopClient.activeTextBox.FilterText.Trim();
            var response =
                await
                    DesktopClient.GetJsonAsync<Lookup<LotSnLookup>>(
                        $"SalesOrderCommon/LotSnLookup?warehouseCode={DeviceSettings.CurrentWarehouseCode.ToUrlFriendly()}&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&binCode={CurrentBinCode.ToUrlFriendly()}&tranCode={(int)ExtensionMethod.TransactionCode.Picking}&salesOrderNo={SONumber.NullToEmptyString().ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");
            if (!string.IsNullOrEmpty(response.ErrorDescription))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SerialLookupAsync", response.ErrorDescription);
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription, false, false, false);
                return;
            }
            var allexpired = false;
            if (CurrentItem.TrackLotSerialExpirationDates.FromSageBool())
            {
                var datedLots = new List<LotSnLookup>();
                response.RecordList.ForEach(serial =>
                {
                    if (!serial.ExpireDate.IsNullOrEmpty())
                    {
                        DateTime parsedDate;
                        if (DateTime.TryParse(serial.ExpireDate, out parsedDate))
                        {
                            var useByDate = CalculateUseByDate(parsedDate);
                            serial.ExpireDate = useByDate.ToShortDateString();
                            if (!(DeviceSettings.CurrentProfile.AllowSalesOrdersAndIssuesEnforceExpirationDate && useByDate.Date < DateTime.Now.Date))
                                datedLots.Add(serial);
                            else
                                allexpired = true;
                        }
                        else
                            datedLots.Add(serial);
                    }
                    else
                        datedLots.Add(serial);
                });
                // As for lots, entries with no date or an unparseable date survive, and the list
                // keeps only the entries that passed.
                response.RecordList = datedLots;
                if (!datedLots.Any() && allexpired)
                {
                    var expiredMessage = "All " + (CurrentItem.Valuation.Contains("5") ? "lots have" : "serials have") + " expired and your current permissions prevent using one passed its expiration or use by date.";
                    SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SerialLookupAsync", expiredMessage);
                    await DesktopClient.ShowMessageBoxAsync("Expired", expiredMessage, false, false, false);
                    DesktopClient.ActivateInputFor(CurrentField);
                    return;
                }
            }

            // For serials, HIDEME_Qty is the on-hand amount without the unit-of-measure
            // conversion, while Description shows the converted figure.
            var list = response.RecordList.Select(s => new { Serial = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                .Where(i => i.Serial.ContainsOrStartsWith(textStr)).ToList();
            // Dated serials come first, earliest use-by date first. A date that cannot be parsed
            // sorts last among them. Undated serials follow, ordered by serial number.
            if (response.RecordList.Any(s => !s.ExpireDate.IsNullOrEmpty()))
            {
                //sort the serials with expiration data first
                list =
                    response.RecordList
                        .Where(s => s.LotSerialNo.ContainsOrStartsWith(textStr) && !s.ExpireDate.IsNullOrEmpty()).OrderBy(s => { DateTime d; return DateTime.TryParse(s.ExpireDate, out d) ? d : DateTime.MaxValue; }).Select(s =>
                            new { Serial = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                                Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                        .ToList();
                list.AddRange(response.RecordList
                    .Where(s => s.LotSerialNo.ContainsOrStartsWith(textStr) && s.ExpireDate.IsNullOrEmpty()).OrderBy(s => s.ExpireDate.IsNullOrEmpty()).ThenBy(s => s.LotSerialNo).Select(s =>
                            new { Serial = s.LotSerialNo, HIDEME_Qty = s.QtyOnHand.ToString(DeviceSettings.DigitPattern),
                                Description = $"QtyOnHand: {(s.QtyOnHand / _CurrentUOM.ConversionFactor).ToString(DeviceSettings.DigitPattern)}{(s.ExpireDate.IsNullOrEmpty() ? "" : "\nSell By: " + s.ExpireDate)}" })
                        .ToList());
            }

            var returned =
                await
                    DesktopClient.ShowLookupAsync("Serial Lookup", itemList: list.ToSortedBindingList());
            if (returned != null)
            {
                DesktopClient.SetInputText(returned.Serial);
                // Quantity receives the unconverted on-hand figure of the chosen serial before
                // SerialProceedAsync validates it.
                GetField("Quantity").ValueAsDecimal = Convert.ToDecimal(returned.HIDEME_Qty);
                await SerialProceedAsync();
            }
        }
    }
}
