/*
 * Drives the serial-number, quantity, vendor-lot and expiration-date prompts for receiving items
 * against a purchase order. VendorLotProceedAsync leads to ExpDateProceedAsync when expiration
 * dates are collected, and that method sends items with valuation "6" to the serial prompt and
 * others to the quantity prompt. SerialProceedAsync hands over to StartSerialProceedAsync in
 * serial range mode; otherwise it checks the serial for duplicates on the server and posts one
 * unit. QuantityProceedAsync posts a converted quantity one or more times. The serial and quantity
 * handlers share the bIsValidating busy flag, and all the handlers share GS1Barcode,
 * _ExpirationDate, _VendorLot and CurrentField.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.Classes;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Repositories;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        /// <summary>
        /// Handles the starting serial of a range: it trims and length-checks the scan, applies the
        /// over-receipt guard and asks the server whether the serial is a duplicate. On success it
        /// moves the prompt to RangeQuantity, prefilled with the quantity still open on the line.
        /// For example, 10 ordered and 4 received gives 6; the int cast drops any fraction.
        /// </summary>
        public override async Task StartSerialProceedAsync()
        {
            // A fresh range object is made on every call, so a rejected start leaves no earlier
            // starting serial or quantity behind.
            SerialRange = new RangeOfSerialNumbers();
            var serial = DesktopClient.GetInputText().Trim();

            // With this setting, only the last 15 characters are kept. An 18-character scan gives
            // iCharExtra 3, and Substring(3) keeps characters 3 through 17. Without the setting,
            // longer input reaches the check below and is rejected.
            if (DeviceSettings.HasEvnetro_Calnelix)
            {
                var iCharExtra = serial.Length - 15;
                if (iCharExtra > 0)
                    serial = serial.Substring(iCharExtra);
            }

            // Range mode uses a fixed 15-character limit, while SerialProceedAsync uses
            // SerialFieldLength.
            if (serial.Length > 15)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning",
                    "Serial Number is longer than 15 characters please re-enter new serial number.", false);
                return;
            }
            // Once the line is fully received, only a profile that allows over receipts may go on;
            // otherwise focus returns to the serial field.
            if (CurrentItem.QuantityReceived >= CurrentItem.QuantityOrdered)
            {
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning",
                        "Received count cannot be greater than Ordered count.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    return;
                }
            }

            CurrentSerial = serial;
            // BooleanValue true means the serial may be used; false means the else branch reports
            // it as already existing.
            var jsonResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                $"POOrder/ValidateSN4Duplicates?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&serialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");
            // A null response counts as a communication failure, and focus returns to the field so
            // the user can scan again.
            if (jsonResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            if (jsonResponse.BooleanValue)
            {
                CurrentField.Value = serial;
                SerialRange.StartingSerial = CurrentSerial;
                GetField("EndSerial").Visible = true;
                // CurrentField is switched before the final ActivateInputFor, so on success focus
                // lands on the range quantity prompt rather than the serial prompt.
                CurrentField = GetField("RangeQuantity");
                SerialRange.Quantity = (int)(CurrentItem.QuantityOrdered - CurrentItem.QuantityReceived);
                CurrentField.ValueAsDecimal = SerialRange.Quantity;
                // EndSerial is read from SerialRange only after both StartingSerial and Quantity
                // have been set.
                GetField("EndSerial").Value = SerialRange.EndingSerial;
            }
            else
                await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false);

            // On the duplicate branch CurrentField is still the serial field, so the user is
            // returned to it.
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Receives a single serial: optional GS1 parsing, length and over-receipt checks, a
        /// duplicate check, then a populate call for quantity 1. It then updates the scanned and
        /// received counts and continues in QuantitySerialProceedAsync.
        /// </summary>
        public override async Task SerialProceedAsync()
        {
            // bIsValidating is shared with QuantityProceedAsync. A second entry polls every 500 ms
            // until the first clears it, so every exit path below must reset the flag or later
            // calls wait forever.
            if (bIsValidating)
            {
                while (bIsValidating)
                    await Task.Delay(500);
            }
            bIsValidating = true;

            CurrentField.Value = DesktopClient.activeTextBox.Text.Trim();

            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
                GetField("LastSerials").Visible = true;

            // Stop processing if in Serial Range mode
            if (IsSerialRangeMode)
            {
                // The flag is cleared before delegating because StartSerialProceedAsync neither
                // reads nor clears it.
                bIsValidating = false;
                await StartSerialProceedAsync();
                return;
            }

            var serial = DesktopClient.GetInputText().Trim();
            // Same last-15-characters trim as range mode, but it is skipped when
            // UseGS1ScanEachSerial is set, so a full GS1 string reaches the parser untrimmed.
            if (DeviceSettings.HasEvnetro_Calnelix && !UseGS1ScanEachSerial)
            {
                var iCharExtra = serial.Length - 15;
                if (iCharExtra > 0)
                {
                    serial = serial.Substring(iCharExtra);
                }
            }

            // If the scan does not parse as GS1 (ParseItemStatusOK false), this block is skipped
            // and the raw text is used as a plain serial.
            if (DeviceSettings.HasGS1Barcode && DeviceSettings.HasScanEachSerial)
            {
                var serialGS1Barcode = new GS1Barcode(serial);
                if (serialGS1Barcode.ParseItemStatusOK)
                {
                    var bIsBarcodeValid = true;
                    // Because && binds tighter than ||, the item check runs in two cases: a GS1
                    // barcode is already stored and the new item code differs from it, or none is
                    // stored and the new item code differs from the current item.
                    if (this.GS1Barcode != null
                        && this.GS1Barcode.ItemCode.NullToEmptyString() != serialGS1Barcode.ItemCode.NullToEmptyString()
                        || (this.GS1Barcode == null && serialGS1Barcode.ItemCode != CurrentItem.ItemCode))
                    {
                        // An unknown code becomes an empty ItemCode, which cannot match the
                        // current item, so the server lookup below decides.
                        var itemAndAlias = ItemsAndAliasesRepository.Find(serialGS1Barcode.ItemCode);
                        if (itemAndAlias == null)
                        {
                            itemAndAlias = new ItemWithAlias() { ItemCode = string.Empty };
                        }
                        if (itemAndAlias.ItemCode != CurrentItem.ItemCode)
                        {
                            // The server resolves the scanned code against this purchase order,
                            // and the result must equal the current item code exactly.
                            var strAvailableItems = await GetAvailItems4Alias(serialGS1Barcode.ItemCode, PONumber, ExtensionMethod.TransactionCode.PurchaseOrder);
                            if (strAvailableItems != CurrentItem.ItemCode)
                            {
                                await DesktopClient.ShowMessageBoxAsync("Warning",
                                    "Item '" + strAvailableItems + "' in scanned GS1 barcode does not match '" + CurrentItem.ItemCode + "' item. Please scan another GS1 barcode.", false);
                                bIsBarcodeValid = false;
                            }
                        }
                    }
                    // The serial-presence check runs only when the item check passed, so at most
                    // one warning is shown per scan.
                    if (bIsBarcodeValid && serialGS1Barcode.SerialNo.IsNullOrEmpty())
                    {
                        await DesktopClient.ShowMessageBoxAsync("Warning",
                            "Scanned GS1 barcode does not contain serial number. Please scan another GS1 barcode or serial number.", false);
                        bIsBarcodeValid = false;
                    }
                    
                    // A rejected barcode clears the field and releases the flag without any server
                    // call.
                    if (!bIsBarcodeValid)
                    {
                        bIsValidating = false;
                        CurrentField.Clear();
                        return;
                    }

                    // The parsed serial replaces the raw scan text. The barcode is stored so later
                    // scans compare their item against it and the populate request can carry its
                    // extra fields.
                    CurrentField.Value = serial = serialGS1Barcode.SerialNo;
                    this.GS1Barcode = serialGS1Barcode;
                    if (AllowPurchaseOrderReceivingCollectExpirationDate)
                    {
                        // If validation fails, a warning appears only when the barcode actually
                        // had a date. Either way, the prompt moves to ExpDate and this serial is
                        // not posted.
                        if (!await this.ValidateExpirationDate(serialGS1Barcode.ExpDate))
                        {
                            if (!serialGS1Barcode.ExpDate.IsNullOrEmpty())
                            {
                                await DesktopClient.ShowMessageBoxAsync("Warning", "The expiration date found on the GS1 '" + serialGS1Barcode.ExpDate + "' could not be validated.  Please try manually entering it.", false);
                            }
                            CurrentField = GetField("ExpDate");
                            DesktopClient.ActivateInputFor();
                            bIsValidating = false;
                            return;
                        }
                        // A stored date equal to DateTime.MinValue is reset to null, and the scan
                        // ends here without a duplicate check or post.
                        if (_ExpirationDate.HasValue)
                        {
                            if (_ExpirationDate.Value == DateTime.MinValue)
                            {
                                _ExpirationDate = null;
                                bIsValidating = false;
                                return;
                            }
                        }
                    }
                }
            }

            // Applies to both plain and GS1-derived serials, after any trimming above.
            if (serial.Length > SerialFieldLength)
            {
                await DesktopClient.ShowMessageBoxAsync("Warning",
                    $"Serial Number is longer than {SerialFieldLength} characters. Please re-enter new serial number.", false);
                bIsValidating = false;
                return;
            }
            if (CurrentItem.QuantityReceived >= CurrentItem.QuantityOrdered)
            {
                if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
                {
                    await DesktopClient.ShowMessageBoxAsync("Warning",
                        "Received count cannot be greater than Ordered count.", false);
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    bIsValidating = false;
                    return;
                }
            }

            CurrentSerial = serial;
            var jsonResponse = await DesktopClient.GetJsonAsync<ResponseSet>(
                $"POOrder/ValidateSN4Duplicates?itemCode={CurrentItem.ItemCode.ToUrlFriendly()}&serialNo={CurrentSerial.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}");
            if (jsonResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                bIsValidating = false;
                return;
            }
            if (jsonResponse.BooleanValue)
            {
                var jsonResponseset = new ResponseSet();
                // At or above ConnectItVersion 16.0524, or outside live mode, the request goes out
                // as a JSON POST. Otherwise it is a GET with a query string that carries neither
                // expiration dates nor GS1 fields and sends accumulateQty as ScanEach.
                if (DesktopClient.ConnectItVersion() >= 16.0524 || !DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    // Qty is fixed at 1, so each accepted serial receives exactly one unit,
                    // matching the increment of QuantityReceived below.
                    var populateItemRequest = new PopulatePOItem
                    {
                        MasUserID = DeviceSettings.CurrentUser.ERPCode,
                        DeviceID = DeviceSettings.DeviceId,
                        WarehouseCode = CurrentItem.WarehouseCode,
                        ItemCode = CurrentItem.ItemCode,
                        Valuation = CurrentItem.Valuation,
                        UOM = CurrentUOM,
                        Qty = 1M,
                        BinLocation = CurrentBinCode,
                        Lotsn = CurrentSerial,
                        CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                        AccumulateQty = false,
                        BatchNo = BatchNo,
                        LineKey = LineKey,
                        PurchaseOrderNo = PONumber,
                        AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder,
                        PalletID = CurrentPallet == null ? string.Empty : CurrentPallet.PalletID,
                        AllowOverReceive = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts,
                        BatchComment = CurrentBatchComment,
                        ExpirationDate = _ExpirationDate.HasValue ? _ExpirationDate.Value.ToShortDateString() : string.Empty,
                        UDF_1 = _ExpirationDate.HasValue ? _ExpirationDate.Value.ToShortDateString() : string.Empty
                    };

                    // GS1 additional id, expiry and production date are attached only when a GS1
                    // barcode is stored.
                    if (this.GS1Barcode != null)
                    {
                        populateItemRequest.MD_Dist_S1 = this.GS1Barcode.AdditionalId;
                        populateItemRequest.MD_Dist_S2 = this.GS1Barcode.ExpDate;
                        populateItemRequest.MD_Dist_S3 = this.GS1Barcode.ProdDate;
                    }

                    jsonResponseset = await DesktopClient.PostJsonResponseSetAsync($"Populate/PostPopulatePOTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}", populateItemRequest);
                }
                else
                {
                    jsonResponseset = await DesktopClient.GetJsonAsync<ResponseSet>(
                        $"Populate/PopulatePOTransaction?masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}" +
                        $"&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}" +
                        $"&warehouseCode={CurrentItem.WarehouseCode.ToUrlFriendly()}" +
                        $"&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}" +
                        $"&uom={CurrentUOM.ToUrlFriendly()}" +
                        $"&qty={1}" +
                        $"&binLocation={CurrentBinCode.ToUrlFriendly()}" +
                        $"&lotsn={CurrentSerial.ToUrlFriendly()}" +
                        $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                        $"&accumulateQty={ScanEach}" +
                        $"&batchNo={BatchNo.ToUrlFriendly()}" +
                        $"&lineKey={LineKey}" +
                        $"&purchaseOrderNo={PONumber.ToUrlFriendly()}" +
                        $"&allowMultiUser={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder}" +
                        $"&palletID={(CurrentPallet == null ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly())}" +
                        $"&allowOverReceipt={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts}");
                }
                // A null response counts as a communication failure, and the field is cleared for
                // a rescan.
                if (jsonResponseset == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                    CurrentField.Value = CurrentField.Text = string.Empty;
                    bIsValidating = false;
                    return;
                }
                // A failure is shown only when ErrorDescription is non-empty; a false BooleanValue
                // with an empty description continues as success.
                if (!jsonResponseset.BooleanValue && !string.IsNullOrEmpty(jsonResponseset.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", jsonResponseset.ErrorDescription, false);
                    CurrentField.Value = CurrentField.Text = string.Empty;
                    bIsValidating = false;
                    return;
                }
                // The flag is released before QuantitySerialProceedAsync, so any later call from
                // there into SerialProceedAsync or QuantityProceedAsync does not wait on it.
                bIsValidating = false;
                if (DeviceSettings.HasModKey("WH_Show_Serials"))
                    PushNewSerial(CurrentSerial);

                // Both scanned counts come from the server's DecimalValue; QtyScanned truncates it
                // to an int.
                CurrentItem.QtyScanned = jsonResponseset.DecimalValue;
                QtyScanned = (int)jsonResponseset.DecimalValue;
                // The local received count rises by one, matching the single unit posted.
                CurrentItem.QuantityReceived += 1;

                await QuantitySerialProceedAsync(CurrentItem);
            }
            else
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Serial already exists!", false);
                bIsValidating = false;
            }
        }

        /// <summary>
        /// Receives a typed or GS1-supplied quantity for non-serial items. It converts the quantity
        /// by the UOM factor, multiplies it by the number of populate calls and checks it against
        /// the open quantity. It then posts the request and maps the server's counts or weight back
        /// onto the item.
        /// </summary>
        public override async Task QuantityProceedAsync()
        {
            if (bIsValidating)
            {
                while (bIsValidating)
                    await Task.Delay(500);
            }
            bIsValidating = true;

            // Unlike the serial handlers, the text is taken untrimmed.
            CurrentField.Value = DesktopClient.activeTextBox.Text;

            // The call count is read before QtyProceed runs and is used both as a multiplier and
            // as the loop bound below.
            var iNumOfCalls = GetNumberOfPopulateCalls();

            if (!await QtyProceed(CurrentItem, ShowsScanEach))
            {
                bIsValidating = false;
                return;
            }

            // The default is the GS1 quantity when a barcode is stored, else 1. In ScanEach mode
            // this default is used and the typed text is never parsed.
            var qty = GS1Barcode != null ? GS1Barcode.Quantity : 1M;
            if (!ScanEach)
            {
                CurrentField.FormatText(DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty);

                // Input that does not parse as decimal keeps the prompt on Quantity and posts
                // nothing.
                if (!decimal.TryParse(CurrentField.Value, out qty))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error",
                        "Not a valid quantity.", false);
                    DesktopClient.ActivateInputFor("Quantity");
                    bIsValidating = false;
                    return;
                }
            }

            // Worked case: qty 24 with PopulateConversion 12 gives 2, and three calls give iValQty
            // 6. A PopulateConversion of 0 throws DivideByZeroException, since the division is
            // decimal.
            var iConvertedQty = qty / _CurrentUOM.PopulateConversion;
            var iValQty = iConvertedQty * (decimal)iNumOfCalls;

            // The over-receipt limit applies only when Valuation is non-empty; an empty valuation
            // skips both the block and the confirmation.
            if (CurrentItem.QuantityReceived + iValQty > CurrentItem.QuantityOrdered)
            {
                if (!string.IsNullOrEmpty(CurrentItem.Valuation))
                {
                    if (!DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts)
                    {
                        await DesktopClient.ShowMessageBoxAsync("Warning",
                            "Receiving quantity cannot be greater than quantity on the order for this line item.", false);
                        CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                        DesktopClient.ActivateInputFor("Quantity");
                        bIsValidating = false;
                        return;
                    }
                    // When over receipts are allowed, the user must still answer Yes, or the field
                    // is cleared and nothing is posted.
                    var dResult = await DesktopClient.ShowMessageBoxAsync("Warning",
                        "Quantity received is greater than quantity left to receive?.  Are you sure you wish to continue?", true);

                    if (dResult != DialogResult.Yes)
                    {
                        CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                        DesktopClient.ActivateInputFor("Quantity");
                        bIsValidating = false;
                        return;
                    }
                }
            }

            DesktopClient.LockScreen("Saving to server...");
            var strPopulateUrl = string.Empty;
            // QtyToPrint takes the converted and multiplied quantity before any post is made.
            CurrentItem.QtyToPrint = iValQty;
            // Lotsn here carries CurrentLotCode, not a serial. UDF_1 holds the expiration date,
            // UDF_2 the vendor lot and UDF_3 the vendor invoice number.
            var populateItem = new PopulatePOItem
            {
                MasUserID = DeviceSettings.CurrentUser.ERPCode,
                DeviceID = DeviceSettings.DeviceId,
                WarehouseCode = CurrentItem.WarehouseCode,
                ItemCode = CurrentItem.ItemCode,
                Valuation = CurrentItem.Valuation,
                UOM = CurrentUOM,
                Qty = iValQty,
                BinLocation = CurrentBinCode,
                Lotsn = CurrentLotCode,
                CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString(),
                AccumulateQty = false,
                BatchNo = BatchNo,
                LineKey = LineKey,
                PurchaseOrderNo = PONumber,
                OrderNo = PONumber,
                AllowMultiUser = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder,
                PalletID = CurrentPallet == null ? string.Empty : CurrentPallet.PalletID,
                AllowOverReceive = DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts,
                UDF_1 = (!_ExpirationDate.HasValue ? "" : _ExpirationDate.Value.ToShortDateString()),
                UDF_2 = _VendorLot.NullToEmptyString(),
                UDF_3 = CurrentVendorInvoiceNo,
                BatchComment = CurrentBatchComment,
                ExpirationDate = _ExpirationDate.HasValue ? _ExpirationDate.Value.ToShortDateString() : string.Empty,
                IsCatchWeightItem = CurrentItem.IsCatchWeight
            };

            if (GS1Barcode != null)
            {
                populateItem.MD_Dist_S1 = this.GS1Barcode.AdditionalId;
                populateItem.MD_Dist_S2 = this.GS1Barcode.ExpDate;
                populateItem.MD_Dist_S3 = this.GS1Barcode.ProdDate;
            }

            var jsonResponse = new ResponseSet();
            // Each iteration sends the same request, and jsonResponse is overwritten each time, so
            // only the last response is checked below.
            for (var i = 0; i < iNumOfCalls; i++)
            {
                if (DesktopClient.ConnectItVersion() >= 16.0524 || !DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    // HasVendorLotExpirationDate selects the ObteTor endpoint. HasTalsatra
                    // rewrites the prefix, so "Populate/PostPopulatePOTransaction?…" becomes
                    // "Populate/TALSATRA_PostPopulatePOTransaction?…".
                    if (DeviceSettings.HasVendorLotExpirationDate)
                        strPopulateUrl =
                            $"Populate/PostObteTorPopulatePOTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}";
                    else
                    {
                        strPopulateUrl = $"Populate/PostPopulatePOTransaction?companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}";
                        if (DeviceSettings.HasTalsatra)
                            strPopulateUrl = strPopulateUrl.Replace("Populate/Post", "Populate/TALSATRA_Post");
                    }
                    jsonResponse = await DesktopClient.PostJsonResponseSetAsync(strPopulateUrl, populateItem);
                }
                else
                {
                    // The GET forms send GetPopulateQty(qty) rather than iValQty, and
                    // accumulateQty is always false.
                    if (DeviceSettings.HasVendorLotExpirationDate)
                        strPopulateUrl =
                            $"Populate/ObteTorPopulatePOTransaction?" +
                            $"masUserID={DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly()}" +
                            $"&deviceID={DeviceSettings.DeviceId.ToUrlFriendly()}" +
                            $"&warehouseCode={CurrentItem.WarehouseCode.ToUrlFriendly()}" +
                            $"&itemCode={CurrentItem.ItemCode.ToUrlFriendly()}" +
                            $"&uom={CurrentUOM.ToUrlFriendly()}" +
                            $"&qty={GetPopulateQty(qty)}" +
                            $"&binLocation={CurrentBinCode.ToUrlFriendly()}" +
                            $"&lotsn={CurrentLotCode.ToUrlFriendly()}" +
                            $"&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly()}" +
                            $"&accumulateQty={false}" +
                            $"&batchNo={BatchNo.ToUrlFriendly()}" +
                            $"&lineKey={LineKey}" +
                            $"&purchaseOrderNo={PONumber.ToUrlFriendly()}" +
                            $"&allowMultiUser={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder}" +
                            $"&UDF_EXP_DATE={(!_ExpirationDate.HasValue ? "" : _ExpirationDate.Value.ToShortDateString())}" +
                            $"&UDF_VENDOR_LOT={_VendorLot.NullToEmptyString().ToUrlFriendly()}" +
                            $"&allowOverReceive={DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts}" +
                            $"&palletID={(CurrentPallet == null ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly())}";
                    else
                    {
                        // The placeholders {0} to {15} are positional; their arguments must stay
                        // in the same order.
                        strPopulateUrl = string.Format("Populate/PopulatePOTransaction?masUserID={0}&deviceID={1}&warehouseCode={2}&itemCode={3}&uom={4}&qty={5}&binLocation={6}&lotsn={7}&companyCode={8}&accumulateQty={9}&batchNo={10}&lineKey={11}&purchaseOrderNo={12}&allowMultiUser={13}&palletID={14}&allowOverReceipt={15}", 
                                                    DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(), DeviceSettings.DeviceId.ToUrlFriendly(), CurrentItem.WarehouseCode.ToUrlFriendly(), 
                                                    CurrentItem.ItemCode.ToUrlFriendly(), CurrentUOM.ToUrlFriendly(), GetPopulateQty(qty), CurrentBinCode.ToUrlFriendly(), CurrentLotCode.ToUrlFriendly(), 
                                                    DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString().ToUrlFriendly(), false, BatchNo.ToUrlFriendly(), LineKey, PONumber.ToUrlFriendly(), 
                                                    DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderMultiUseOrder, CurrentPallet == null ? string.Empty : CurrentPallet.PalletID.ToUrlFriendly(),
                                                    DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderOverReceipts);
                    }
                    jsonResponse = await DesktopClient.GetJsonAsync<ResponseSet>(strPopulateUrl);
                }
            }

            // A null response is reported before the flag is released.
            if (jsonResponse == null)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "There was a communication error to the server.  Please try again.", false);
                bIsValidating = false;
                return;
            }
            // ErrorDescription takes precedence over StringValue. A false BooleanValue with both
            // empty falls through and is treated as success.
            if (!jsonResponse.BooleanValue && !string.IsNullOrEmpty(jsonResponse.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", jsonResponse.ErrorDescription, false);
                bIsValidating = false;
                return;
            }
            if (!jsonResponse.BooleanValue && !string.IsNullOrEmpty(jsonResponse.StringValue))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", jsonResponse.StringValue, false);
                // In ScanEachItem mode, a StringValue error sends the user back to an empty Item
                // prompt.
                if (ScanEachItem)
                {
                    CurrentField = GetField("Item");
                    CurrentField.Value = DesktopClient.activeTextBox.Text = "";
                    DesktopClient.activeTextBox.Handled = true;
                    AdjustVisibleFields("Item");
                    DesktopClient.ActivateInputFor("Item");
                }
                bIsValidating = false;
                return;
            }
            // For catch-weight items, Int32Value becomes the item's scanned count and DecimalValue
            // the weight. Otherwise DecimalValue is the count and the weight is zero.
            QtyScanned = (int)jsonResponse.DecimalValue;
            if (CurrentItem.IsCatchWeight)
            {
                CurrentItem.QtyScanned = jsonResponse.Int32Value;
                WeightScanned = jsonResponse.DecimalValue;
            }
            else
            {
                CurrentItem.QtyScanned = jsonResponse.DecimalValue;
                WeightScanned = 0M;
            }

            bIsValidating = false;
            await QuantitySerialProceedAsync(CurrentItem);
        }

        /// <summary>
        /// Stores the trimmed vendor lot, then continues to the expiration date prompt if dates are
        /// collected, or to the quantity prompt if not.
        /// </summary>
        public override async Task VendorLotProceedAsync()
        {
            _VendorLot = DesktopClient.activeTextBox.Text.Trim();
            CurrentField.Value = CurrentField.Text = _VendorLot;
            if (AllowPurchaseOrderReceivingCollectExpirationDate)
            {
                CurrentField = GetField("ExpDate");
                // Skipping the date is allowed only when the item's RequireExpirationDate flag,
                // read through FromSageBool, is false.
                SetupForSkipExpirationDate(CurrentField, !CurrentItem.RequireExpirationDate.FromSageBool());
                DesktopClient.ActivateInputFor(CurrentField.Name);
                // A GS1 expiry is fed straight into ExpDateProceedAsync. Otherwise the prompt is
                // prefilled with CalculateExpireDate and waits for the user.
                if (GS1Barcode != null && !string.IsNullOrEmpty(GS1Barcode.ExpDate))
                {
                    DesktopClient.SetInputText(GS1Barcode.ExpDate);
                    await ExpDateProceedAsync();
                }
                else
                {
                    DesktopClient.SetInputText(CurrentItem.CalculateExpireDate());
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                }
            }
            else
            {
                // QtyScanned is reset before a new quantity entry.
                QtyScanned = 0;
                CurrentField = GetField("Quantity");
                if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                {
                    CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                    DesktopClient.ActivateInputFor(CurrentField.Name);
                    DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                    // The early return keeps SetQuantityForScanEachItem from running after the
                    // quantity has already been processed automatically.
                    await QuantityProceedAsync();
                    return;
                }
                DesktopClient.ActivateInputFor(CurrentField.Name);
                SetQuantityForScanEachItem();
            }
        }

        /// <summary>
        /// Validates the entered expiration date and routes on valuation: "6" goes to the serial
        /// prompt and other codes to the quantity prompt. GS1 data can continue either one
        /// automatically. Any exception is caught and its message shown after the try block.
        /// </summary>
        public override async Task ExpDateProceedAsync()
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            try
            {
                var strInputValue = DesktopClient.activeTextBox.Text.Trim();
                // An invalid date clears the field and leaves the prompt in place.
                if (!await ValidateExpirationDate(strInputValue))
                {
                    CurrentField.Value = string.Empty;
                    return;
                }
                // Unlike SerialProceedAsync, a DateTime.MinValue date is reset to null here and
                // processing continues with no date.
                if (_ExpirationDate.HasValue)
                {
                    if (_ExpirationDate.Value == DateTime.MinValue)
                    {
                        _ExpirationDate = null;
                    }
                }
                CurrentField.Value = CurrentField.Text = strInputValue;
                QtyScanned = 0;
                GetField("QtyRecTot").Visible = true;
                DisplayQuantities("ExpDateProceedAsync");

                // Valuation code "6" is compared as a string, with null treated as empty.
                if (CurrentItem.Valuation.NullToEmptyString() == "6")
                {
                    CurrentField = GetField("Serial");
                    //if Serial prompt has the QtyScanned field, then set field Visibility
                    GetField("QtyScanned").Visible = (IsSerialRangeMode) ? false : true;
                    GetField("QtyScanned").Value = CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
                    DisplayQuantities("ExpDateProceedAsync");

                    // A GS1 serial is auto-filled and processed at once; otherwise the user is
                    // asked to scan.
                    if (GS1Barcode != null && !GS1Barcode.SerialNo.Equals(string.Empty))
                    {
                        AutoFillSerial();
                        await SerialProceedAsync();
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);                        
                    }
                }
                else
                {
                    CurrentField = GetField("Quantity");
                    // A positive GS1 quantity is handled by GS1QtyPrompt. ScanEach or Use proceeds
                    // automatically, PrefillPromptAndStop keeps the prefill and waits, and
                    // DoNotUse clears it. Any other value keeps the prefill set just above.
                    if (GS1Barcode != null && GS1Barcode.Quantity > 0)
                    {
                        CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                        if (ScanEach)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                        }
                        else if (GS1QtyPrompt == GS1QtyPromptType.Use)
                        {
                            DesktopClient.ActivateInputFor(CurrentField.Name);
                            DesktopClient.SetInputText(GS1Barcode.Quantity.ToString());
                            await QuantityProceedAsync();
                        }
                        else
                        {
                            if (GS1QtyPrompt == GS1QtyPromptType.PrefillPromptAndStop)
                                CurrentField.ValueAsDecimal = GS1Barcode.Quantity;
                            else if (GS1QtyPrompt == GS1QtyPromptType.DoNotUse)
                                CurrentField.Value = string.Empty;

                            DesktopClient.ActivateInputFor(CurrentField.Name);
                        }
                    }
                    else
                    {
                        DesktopClient.ActivateInputFor(CurrentField.Name);
                        // With no GS1 quantity, the asynchronous scan-each setup is awaited,
                        // unlike the synchronous call in VendorLotProceedAsync.
                        await SetQuantityForScanEachItemAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept, and it is shown once after the try block.
                bPopMsg = true;
                strMsg = ex.Message;
            }
            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false);
            }
        }
    }
}
