/*
 * Holds shared helpers for the transaction screens of EvtetroApplication. It builds the Lot and
 * Serial input fields with their action buttons, asks the server for the next box or container
 * number, creates and clears locking header records, saves the label print method, and reports
 * unposted and import status. Most server calls build a query-string URL from the current company,
 * user and device in DeviceSettings and send it through DesktopClient. They read BooleanValue,
 * ErrorDescription or a value property of the ResponseSet that comes back, and many then call
 * DesktopClient.UnlockScreen. Several features pair a plain void handler with a virtual async
 * method, and some of those methods are empty hooks that only act when overridden.
 */
using System;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using System.Collections.Generic;
using System.Linq;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Properties;
using System.Text;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        #region Create Fields

        /// <summary>
        /// Builds the Lot input field with Enter, next-lot, print, lookup and keyboard actions. The
        /// lookup action is gated on the user's WMS profile allowing lot lookup and on the app
        /// header being in live mode. When the WH_ACS_30_LOT_SERIAL mod key is present,
        /// _lotFieldLength is set to 30 before MaxLength is read, and nothing here sets it back.
        /// </summary>
        public virtual Field CreateLotField(DoAction proceed, bool canprint, DoAction lookup, List<FieldAction> contextActions, bool allowNextLot = false)
        {
            if (Services.DeviceSettings.HasModKey("WH_ACS_30_LOT_SERIAL")) { _lotFieldLength = 30; }
            Field Lot = new Field
            {
                Name = "Lot",
                Visible = false,
                ReadOnly = false,
                Label = "Lot",
                MaxLength = this.LotFieldLength,
                Actions = new List<FieldAction>
                {
                    new FieldAction("Enter", Resources.Tool_Enter, proceed),
                    DesktopClient.CreateNextLotAction(allowNextLot, GetNextLotSerialNo),
                    DesktopClient.CreatePrintAction(canprint, PrintQuantity),
                    DesktopClient.CreateLookupAction((DeviceSettings.CurrentUser.WMSProfile.AllowLookupLotNumber && DesktopClient.AppHeaderModel.IsLiveMode), lookup),
                    new FieldAction ("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                },
                ContextActions = contextActions
            };

            // Drops every null entry from the action list, whatever produced it, so later
            // name-based filters and the UI only see real actions.
            Lot.Actions.RemoveAll(a => a == null);

            if (lookup == null)
            {
                // This matches by substring, so any action whose name contains "Lookup" is
                // removed, not only an exact name.
                Lot.Actions.RemoveAll(f => f.Name.Contains("Lookup"));
            }

            return Lot;
        }

        /// <summary>
        /// A shorter overload that forwards to the full CreateLotField with no context actions.
        /// Note that the parameter order differs: allowNextLot comes before lookup here.
        /// </summary>
        public virtual Field CreateLotField(DoAction proceed, bool canprint, bool allowNextLot = false, DoAction lookup = null)
        {
            return CreateLotField(proceed, canprint, lookup, null, allowNextLot);
        }

        /// <summary>
        /// Builds the Serial field in the same way as the Lot field, and also has an optional extra
        /// action and a Submit action. AllowsEmpty is false, so the field is meant to require a
        /// value. The 30-character mod key sets _serialFieldLength and leaves it set for later
        /// calls.
        /// </summary>
        public virtual Field CreateSerialField(DoAction proceed, FieldAction extraAction, bool canPrint, DoAction lookup, List<FieldAction> contextActions, DoAction post, bool allowNextSerial = false)
        {
            if (Services.DeviceSettings.HasModKey("WH_ACS_30_LOT_SERIAL")) { _serialFieldLength = 30; }
            Field serial = new Field
            {
                Name = "Serial",
                Visible = false,
                ReadOnly = false,
                Label = "Serial",
                MaxLength = this.SerialFieldLength,
                AllowsEmpty = false,
                Actions = new List<FieldAction>
                {
                    new FieldAction("Enter", Resources.Tool_Enter, proceed),
                    DesktopClient.CreateNextLotAction(allowNextSerial, GetNextLotSerialNo),
                    extraAction,
                    DesktopClient.CreateLookupAction((DeviceSettings.CurrentUser.WMSProfile.AllowLookupSerialNumber && DesktopClient.AppHeaderModel.IsLiveMode), lookup),
                    new FieldAction("Submit", Resources.Tool_Submit, post, "Send"),
                    DesktopClient.CreatePrintAction(canPrint, PrintQuantity),
                    new FieldAction ("Keys", Resources.Tool_Keyboard, Show_Keyboard)
                }, ContextActions = contextActions
            };

            // A null extraAction is dropped here along with any other null entry.
            serial.Actions.RemoveAll(a => a == null);

            if (post == null)
            {
                // Without a post delegate the Submit button would have nothing to call, so it is
                // removed by its exact name.
                serial.Actions.RemoveAll(f => f.Name == "Submit");
            }

            if (lookup == null)
            {
                serial.Actions.RemoveAll(f => f.Name.Contains("Lookup"));
            }

            return serial;
        }

        #endregion

        #region Next Box & Container
        /// <summary>
        /// An async void wrapper, so it can be used where a void method is needed. Exceptions from
        /// NextBoxAsync are not returned to the caller.
        /// </summary>
        public async void NextBox()
        {
            await NextBoxAsync();
        }

        public virtual async Task NextBoxAsync()
        {
            // Passing false asks CheckNextBox to move to the server's next box number instead of
            // showing the last completed one.
            await CheckNextBox(false);

            // The chained assignment clears both the Item field's value and the text box that
            // currently has focus.
            GetField("Item").Value = DesktopClient.activeTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Checks the next box number and returns whether a box is available or not
        /// </summary>
        /// <param name="initialCheck">Setting it true will retrieve the lastk "successfuly completed" box number </param>
        public virtual async Task<bool> CheckNextBox(bool initialCheck = true)
        {
            // Stays true when the server returns no box number, so a blank reply counts as "a box
            // is available".
            var bNewBox = true;
            // The sales order comes from SONumber, and the user and company come from
            // DeviceSettings. Every value is URL-encoded.
            ResponseSet result = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Shipping/GetNextBox?masUserID={0}&salesOrderNo={1}&companyCode={2}",
                                                                                ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode),
                                                                                ToUrlFriendly(SONumber), ToUrlFriendly(NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode))));
            // Any error description from the server ends the check with false after a message box,
            // and PackageNo is left unchanged.
            if (!string.IsNullOrEmpty(result.ErrorDescription))
            {
                await DesktopClient.ShowMessageBox("Server Error", "The server was not able to check for the next box number.", false, true, false);
                return false;
            }
            if (!string.IsNullOrEmpty(result.StringValue))
            {
                PackageNo = result.StringValue;
                // This modifies the next Box number to point to the most recently packed box
                if (initialCheck && Convert.ToInt32(PackageNo) > 1) { PackageNo = (Convert.ToInt32(PackageNo) - 1).ToString("0000"); }
                // Only a non-initial check writes the new number into the SONumber label, shown as
                // "order / box", and into the Box field's value and text.
                if (!initialCheck) { GetField("SONumber").Text = string.Format("{0} / {1}", SONumber, PackageNo);
                    GetField("Box").Value = GetField("Box").Text = PackageNo; }
                // Example: the server returns "0005". On an initial check PackageNo becomes
                // "0004", and NextBoxEnabled = ("0005" != "0001") && !("0004" == "0005") = true.
                // On a non-initial check PackageNo equals "0005", so NextBoxEnabled is false. A
                // server value of "0001" always gives false.
                NextBoxEnabled = (result.StringValue != "0001") && !(PackageNo != "" && PackageNo == result.StringValue);
                // Focus goes back to the current field, with an empty second argument to
                // ActivateInputFor.
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                bNewBox = NextBoxEnabled;
            }
            return bNewBox;
        }

        /// <summary>
        /// An async void wrapper around NextContainerAsync. Like NextBox, it does not return the
        /// task to its caller.
        /// </summary>
        public async void NextContainer()
        {
            await NextContainerAsync();
        }

        public virtual async Task NextContainerAsync()
        {
            // A non-initial check always replaces CurrentContainerID with the server's number.
            await CheckNextContainerAsync(false);

            GetField("Item").Value = DesktopClient.activeTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Reads the next container number for the current pick line's sales order from
        /// WavePick/GetNextContainer. It updates CurrentContainerID, the SONumber and Container
        /// fields, and the next and previous flags. It returns the resulting NextBoxEnabled, or
        /// true when the server returns no number.
        /// </summary>
        public virtual async Task<bool> CheckNextContainerAsync(bool initialCheck = true)
        {
            var bNewBox = true;
            var result = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("WavePick/GetNextContainer?masUserID={0}&salesOrderNo={1}&companyCode3={2}",
                                                                                ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode),
                                                                                ToUrlFriendly(_CurrentPickLine.SalesOrder),
                                                                                ToUrlFriendly(NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode))));
            if (!string.IsNullOrEmpty(result.ErrorDescription))
            {
                // An error shows a message box and returns false, and the container state is left
                // unchanged.
                await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to check for the next container number.", false, false, false);
                return false;
            }
            if (!string.IsNullOrEmpty(result.StringValue))
            {
                // On an initial check, a container ID the user already has is kept unless one of
                // these holds: it is exactly one below the server's next number, the server's next
                // number minus one is at most 1, or the current ID is below 1. Example: current
                // "0003" and server "0007" keeps "0003". Current "0006" and server "0007" takes
                // "0007" and then steps it back to "0006".
                if (!initialCheck || (CurrentContainerID.ToInt32() == result.StringValue.ToInt32() - 1) || (result.StringValue.ToInt32() - 1 <= 1) || CurrentContainerID.ToInt32() < 1)
                {
                    CurrentContainerID = result.StringValue;
                    // As with boxes, an initial check steps back one, formatted to four digits, to
                    // point at the most recent container, but only when the number is above 1.
                    if (initialCheck && Convert.ToInt32(CurrentContainerID) > 1) { CurrentContainerID = (Convert.ToInt32(CurrentContainerID) - 1).ToString("0000"); }
                }
                GetField("SONumber").Text = SONumber;
                // The Container field holds the sales order and the container ID joined by "||".
                // For example, SO "123" and container "0004" give "123||0004".
                GetField("Container").Value = GetField("Container").Text = SONumber + "||" + CurrentContainerID;
                DesktopClient.SpeakText(String.Format("The container has been set to {0}", CurrentContainerID.FormatForChars()));
                // Example: current "0003" and server "0007" give NextBoxEnabled true and
                // PreviousBoxEnabled true (3 > 1). A current ID equal to the server's value
                // disables Next. Container "0001" disables Previous.
                NextBoxEnabled = (result.StringValue != "0001") && !(CurrentContainerID != "" && CurrentContainerID == result.StringValue);
                PreviousBoxEnabled = CurrentContainerID.ToInt32() > 1;
                DesktopClient.ActivateInputFor(CurrentField.Name, "");
                bNewBox = NextBoxEnabled;
            }
            return bNewBox;
        }
        #endregion

        #region Batch

        /// <summary>
        /// Sends the batch comment for BatchNo and the given transaction code to
        /// Populate/CollectBatchDescription. Any exception is swallowed, and the caller then gets
        /// the empty ResponseSet created first, so it must check BooleanValue and not rely on an
        /// exception.
        /// </summary>
        public virtual async Task<ResponseSet> CollectBatchCommentAsync(int tranCode, string batchComment)
        {
            ResponseSet responseResult = new ResponseSet();
            try
            {
                responseResult = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Populate/CollectBatchDescription?batchNo={0}&tranCode={1}&batchComment={2}&companyCode={3}",
                    ToUrlFriendly(BatchNo), tranCode, ToUrlFriendly(batchComment),NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode)))
                    .ConfigureAwait(true);
            }
            catch (Exception) { }
            return responseResult;
        }

        #endregion

        #region Locking

        /// <summary>
        /// Locks header record
        /// </summary>
        /// <param name="order">Order number</param>
        /// <param name="tranCode">Transaction code</param>
        public virtual async Task LockHeaderRecord(string order, TransactionCode tranCode)
        {
            // For a Connect-It version below this threshold, the header is created with a GET
            // carrying every value in the query string. Otherwise a PopulateShippingItem is
            // posted, which also carries CurrentBatchComment.
            if (DesktopClient.ConnectItVersion() < 17.0425)
            {
                var response = await DesktopClient.GetJsonAsync<ResponseSet>(
                                                     string.Format("Populate/CreateLockingHeader?companyCode={0}&masUserID={1}&deviceID={2}&warehouseCode={3}&orderNo={4}&shipperId={5}&batchNo={6}&tranCode={7}",
                                    ToUrlFriendly(NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode)), ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode), ToUrlFriendly(DeviceSettings.DeviceId),
                                    ToUrlFriendly(DeviceSettings.CurrentWarehouseCode), ToUrlFriendly(order), ToUrlFriendly(ShipperId), ToUrlFriendly(BatchNo), (int)(tranCode)),
                                    "Creating header record...", false);

                // A failed creation is only logged with the order number. The method continues and
                // unlocks the screen either way.
                if (!response.BooleanValue) { LogWriterClass.WriteErrorLog("LockHeaderRecord", response.ErrorDescription, "Order: " + order); }
            }
            else
            {
                var createHeader = new PopulateShippingItem()
                {
                    CompanyCode = DeviceSettings.CurrentCompanyCode,
                    DeviceID = DeviceSettings.DeviceId,
                    ShipperID = ShipperId,
                    BatchNo = BatchNo,
                    OrderNo = order,
                    MasUserID = DeviceSettings.CurrentUser.ERPCode,
                    WarehouseCode = DeviceSettings.CurrentWarehouseCode,
                    BatchComment = CurrentBatchComment
                };
                // The posting overload unlocks the screen itself, and then this method unlocks it
                // again below.
                await LockHeaderRecord(tranCode, createHeader);
            }

            DesktopClient.UnlockScreen();
        }

        /// <summary>
        /// Posts the populated header to Populate/PostCreateLockingHeader with company code and
        /// transaction code in the URL. The call is uncompressed and passes 45, which by its
        /// position in the call appears to be a timeout. Failures are logged against
        /// populateItem.OrderNo.
        /// </summary>
        public virtual async Task LockHeaderRecord(TransactionCode tranCode, PopulateShippingItem populateItem)
        {
            var response = await DesktopClient.PostJsonResponseSetAsync(string.Format("Populate/PostCreateLockingHeader?companyCode={0}&tranCode={1}",
                NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode), (int)(tranCode)),
                populateItem, "Creating header record...", true, 45, CompressionRequestMode.None);
            if (!response.BooleanValue) { LogWriterClass.WriteErrorLog("LockHeaderRecord", response.ErrorDescription, "Order: " + populateItem.OrderNo); }
            DesktopClient.UnlockScreen();
        }

        /// <summary>
        /// Unlocks all dummy records from LockingHeader table
        /// </summary>
        public virtual async Task<ResponseSet> UnlockLockHeaderRecords(TransactionCode tranCode, bool checkOnly = false)
        {
            // Returned unchanged if the server gives back null, so callers always receive a
            // ResponseSet instance.
            var response = new ResponseSet();

            var requestUrl = string.Format("Populate/DeleteBlankHeaders?companyCode={0}&tranCode={1}&masUserID={2}",
                NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode), (int)(tranCode), DeviceSettings.CurrentUser.ERPCode);

            // The checkOnly flag is sent only when it is true and the server's Connect-It version
            // is above the threshold. Older servers and false values get the plain delete URL.
            if (DesktopClient.ConnectItVersion() > 1.170217 & checkOnly)
            {
                requestUrl += string.Format("&checkOnly={0}", checkOnly);
            }

            var result = await DesktopClient.GetJsonAsync<ResponseSet>(requestUrl, "Clearing header records...", false);
            if (result != null && !result.BooleanValue) { LogWriterClass.WriteErrorLog("UnlockLockHeaderRecords", result.ErrorDescription); }
            if (result != null) { response = result; }
            DesktopClient.UnlockScreen();

            return response;
        }
        #endregion

        #region Warehouse Actions
        /// <summary>
        /// Starts WarehouseProceedAsync without awaiting it, so the void handler returns at the
        /// task's first await.
        /// </summary>
        public void WarehouseProceed()
        {
            WarehouseProceedAsync();
        }

        /// <summary>
        /// Empty here. Being virtual, it does nothing unless a derived page overrides it.
        /// WarehouseLookupAsync calls it after a pick.
        /// </summary>
        public virtual async Task WarehouseProceedAsync()
        {
            
        }

        public void WarehouseLookup()
        {
            WarehouseLookupAsync();
        }

        public virtual async Task WarehouseLookupAsync()
        {
            // The filter is taken from the text box that currently has focus, with whitespace
            // trimmed.
            var strFilter = DesktopClient.activeTextBox.FilterText.Trim();
            // A filter of exactly three characters is cleared, so the lookup then lists every user
            // warehouse instead of filtering by it.
            if (!string.IsNullOrEmpty(strFilter) && strFilter.Length == 3)
            { strFilter = ""; }

            // Matches warehouses whose ERP code contains the filter. The match is case-sensitive,
            // and an empty filter matches all of them.
            var warehouse = DeviceSettings.UserWarehouses.Select(s => new { Warehouse = s.ERPCode, Description = s.Description })
                                                         .Where(w => w.Warehouse.Contains(strFilter));
            // The lookup result is read through .Warehouse below. A cancelled lookup returns null
            // and clears the input text instead of proceeding.
            var result = await DesktopClient.ShowLookupAsync("Warehouse Lookup", null, warehouse.ToSortedBindingList());
            if (result != null)
            {
                DesktopClient.SetInputText(result.Warehouse);
                await WarehouseProceedAsync();
            }
            else
            { DesktopClient.SetInputText(string.Empty); }
        }
        #endregion

        #region Print

        /// <summary>
        /// A void handler that starts PrintQuantityAsync without awaiting it. CreateLotField and
        /// CreateSerialField pass it as the print action.
        /// </summary>
        public void PrintQuantity()
        {
            PrintQuantityAsync();
        }

        public virtual async Task PrintQuantityAsync()
        {
            // Works as a toggle on the saved print method. NotDefined turns the print icon on and
            // prints now. Auto or Prompt resets to NotDefined, turns the icon off, returns focus,
            // and does not print. Manual prints without changing the method.
            switch (DeviceSettings.PrinterConfig.PrintMethod)
            {
                case PrintConfig.LabelPrintMethod.NotDefined:
                    DesktopClient.SetPrintIcon(true);
                    await DoPrintAsync();
                    break;
                case PrintConfig.LabelPrintMethod.Auto:
                case PrintConfig.LabelPrintMethod.Prompt:
                    DeviceSettings.PrinterConfig.PrintMethod = PrintConfig.LabelPrintMethod.NotDefined;
                    DesktopClient.SetPrintIcon(false);
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    break;
                case PrintConfig.LabelPrintMethod.Manual:
                    await DoPrintAsync();
                    break;
            }
            // Runs for every branch, so the possibly changed method is saved to the server and to
            // the per-transaction cache each time.
            await SavePrintMethodAsync();
        }

        /// <summary>
        /// Empty. Both this and DoPrintAsync are virtual and do nothing unless overridden.
        /// PrintQuantityAsync awaits only the async one.
        /// </summary>
        public virtual void DoPrint()
        {
        }

        public virtual async Task DoPrintAsync()
        {
        }

        #endregion        
        
        #region Lot&Serial Number

        /// <summary>
        /// Passed as the next-lot and next-serial action when the fields are built. It starts the
        /// async hook without awaiting it.
        /// </summary>
        public void GetNextLotSerialNo()
        {
            GetNextLotSerialNoAsync();
        }

        public virtual async Task GetNextLotSerialNoAsync()
        {
        }
        /// <summary>
        /// Saves the current PrinterConfig.PrintMethod for TranCode on the server. It then copies
        /// the method into the matching TranPrintMethodList entry and, unless skipfocus is set,
        /// refocuses the current field.
        /// </summary>
        public async Task<ResponseSet> SavePrintMethodAsync(bool skipfocus = false)
        {
            var bPopMsg = false;
            var strMsg = string.Empty;
            var oResult = new ResponseSet();

            try
            {
                // When no transaction is active, nothing is saved and the new empty ResponseSet is
                // returned.
                if (TranCode == TransactionCode.Zero) { return oResult; }
                oResult = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Print/SavePrintMethod?userId={0}&tranCode={1}&printMethod={2}",
                                                        ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode), (int)TranCode, (int)DeviceSettings.PrinterConfig.PrintMethod));
                // A server refusal shows a message and logs it. The local cache is still updated
                // after this.
                if (oResult != null && !oResult.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", string.Format("Error has occured while saving Print method. {0}", oResult.ErrorDescription), false, false, false);
                    LogWriterClass.WriteErrorLog("SavePrintMethodAsync", oResult.ErrorDescription);
                }

                // Only the first entry with this transaction code is updated. If there is no
                // entry, nothing is cached.
                var printMethod = DeviceSettings.PrinterConfig.TranPrintMethodList.FirstOrDefault(meth => meth.TransactionCode == (int)(TranCode));
                if (printMethod != null)
                {
                    printMethod.PrintMethod = DeviceSettings.PrinterConfig.PrintMethod;
                }

                if (!skipfocus) { DesktopClient.ActivateInputFor(CurrentField); }
            }
            catch (Exception Exception)
            {
                // The exception message is kept and shown after the try/catch. oResult then holds
                // the last value it was given.
                bPopMsg = true;
                strMsg = Exception.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }

            return oResult;
        }
        #endregion

        /// <summary>
        /// An async void wrapper for the range-quantity hook, which is empty unless overridden.
        /// </summary>
        public async void RangeQuantityProceed()
        {
            await RangeQuantityProceedAsync();
        }

        public virtual async Task RangeQuantityProceedAsync()
        {
        }

        /// <summary>
        /// Quotes and joins values for an SQL-style list. Example: ["A", "B"] builds "'A', 'B', ".
        /// The Remove call deletes the comma at Length - 2, leaving "'A', 'B' " with a trailing
        /// space.
        /// </summary>
        public virtual string ConvertArrayToString(string[] array)
        {
            var sb = new StringBuilder();
            foreach (var i in array)
            {
                sb.Append("'");
                sb.Append(i);
                sb.Append("'");
                sb.Append(", ");
            }

            sb.Remove(sb.Length - 2, 1);

            return sb.ToString();
        }

        #region Header & Batch

        /// <summary>
        /// Returns unposted records count 
        /// </summary>
        /// <param name="countAllTransactions">flag to get total unposted transaction counts</param>
        public virtual async Task<ResponseSet> GetUnpostedTranCountAsync(bool countAllTransactions = false)
        {
            // When countAllTransactions is true, the transaction code is sent as 0. Otherwise
            // TranCode is sent, cast to decimal for formatting.
            var oResult = new ResponseSet();
            oResult = (await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Populate/GetUnPostedTranCount?companyCode={0}&masUserID={1}&tranCode={2}",
                                                            NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode), ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode), 
                                                            countAllTransactions ? 0 : (decimal)TranCode), "Getting unposted records..."));

            // The result is returned even when it failed, and the failure is logged, so callers
            // check BooleanValue.
            if (oResult != null && !oResult.BooleanValue) { LogWriterClass.WriteErrorLog("GetUnpostedTranCountAsync", oResult.ErrorDescription); }
            DesktopClient.UnlockScreen();
            return oResult;
        }

        public virtual async Task<Lookup<UnpostedTransaction>> GetUnPostedTransactionAsync()
        {
            // Replaced by whatever the server returns, which may be null. The screen is unlocked
            // afterwards.
            var lUnpostedTransaction = new Lookup<UnpostedTransaction>();
            lUnpostedTransaction = (await DesktopClient.GetJsonAsync<Lookup<UnpostedTransaction>>(string.Format("Populate/GetUnPostedTransaction?companyCode={0}&masUserID={1}",
                                                                    NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode), DeviceSettings.CurrentUser.ERPCode), "Getting unposted transactions..."));
            DesktopClient.UnlockScreen();
            return lUnpostedTransaction;
        }

        /// <summary>
        /// Shows the success message until the user chooses OK. Choosing Results locks the screen
        /// with a loading message and shows the import status. The loop repeats while
        /// ShowTranStatus returns true.
        /// </summary>
        public virtual async Task CheckTranStatus(TransactionCode tranCode, string message = "")
        {
            bool bRepeat = true;

            // Uses Equals and not IsNullOrEmpty, so a null message would throw here. The default
            // is only used for an empty string.
            if (message.Equals(string.Empty))
            {
                message = string.Format("Collected data was sent to be imported. Press OK to continue or Results to see order status.");
            }

            while (bRepeat)
            {
                var result = await DesktopClient.ShowMessageBoxAsync("Success", message, "OK", "Results");
                // The screen locked here is unlocked by GetUserTranImportStatusAsync once its
                // request completes.
                if (result == DialogResult.No) { DesktopClient.LockScreen("Loading... Please wait", true); bRepeat = await ShowTranStatus(tranCode); }
                else { bRepeat = false; }
            }
        }

        /// <summary>
        /// Reads the user's import status. Going by the messages shown, Int32Value counts records
        /// not yet imported and Int64Value counts records rejected today. It returns true when
        /// CheckTranStatus should show its success dialog again.
        /// </summary>
        protected virtual async Task<bool> ShowTranStatus(TransactionCode tranCode)
        {
            var bRepeat = true;

            // User specific pending records
            var importStatusResponse = await GetUserTranImportStatusAsync(tranCode);
            if (importStatusResponse.BooleanValue)
            {
                // Both counts zero means everything was imported, so the loop ends.
                if (importStatusResponse.Int32Value == 0 && importStatusResponse.Int64Value == 0)
                {
                    bRepeat = false;
                    await DesktopClient.ShowMessageBoxAsync("Info", string.Format("All records collected by User {0} have been imported properly.", 
                                                        DeviceSettings.CurrentUser.ERPCode), false, false, false);
                }
                else if (importStatusResponse.Int32Value > 0)
                {
                    var result = await DesktopClient.ShowMessageBoxAsync("Info", string.Format("{0} record{1} have not been imported. Please make sure the Import utility is running in Sage. Also try Refresh button in case Import program is running but busy.", importStatusResponse.Int32Value, importStatusResponse.Int32Value == 1 ? "" : "s"), "OK", "Refresh");
                    // A Yes result returns true so the caller shows its dialog again. Any other
                    // result queries the status again recursively. The recursive call's return
                    // value is not used, and this call still returns true.
                    if (result == DialogResult.Yes) { bRepeat = true; }
                    else { await ShowTranStatus(tranCode); }
                }
                else if (importStatusResponse.Int64Value > 0)
                {
                    bRepeat = false;
                    // Rejected records end the loop. This branch is reached only when the pending
                    // count is not positive.
                    await DesktopClient.ShowMessageBoxAsync("Info", string.Format("{0} record[s] collected today have been rejected, please check status in Sage's Rejected Import Maintenance.", 
                                                                importStatusResponse.Int64Value), false, false, false);
                }
            }
            else
            {
                // A failed status request ends the loop and shows the server's error text.
                bRepeat = false;
                await DesktopClient.ShowMessageBoxAsync("Error", importStatusResponse.ErrorDescription, false, false, false);
            }

            return bRepeat;
        }

        public virtual async Task<ResponseSet> GetUserTranImportStatusAsync(TransactionCode tranCode)
        {
            var oResult = new ResponseSet();
            // User and company are placed into the URL without URL encoding. Errors are logged,
            // and the screen is unlocked afterwards.
            oResult = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Utilities/GetUserTranImportStatus?companyCode={0}&userId={1}&tranCode={2}",
                                                                            NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode), DeviceSettings.CurrentUser.ERPCode, (int)tranCode), "Getting import status...");
            if (oResult != null && !oResult.BooleanValue) { LogWriterClass.WriteErrorLog("GetUserTranImportStatusAsync", oResult.ErrorDescription); }
            DesktopClient.UnlockScreen();
            return oResult;
        }

        #endregion

        /// <summary>
        /// Sends the common proceed request for the user and device. The login is read from
        /// DesktopClient.Settings["UserId"], not from DeviceSettings.CurrentUser.
        /// </summary>
        public virtual async Task<ResponseSet> SubmitAll()
        {
            var bPopMsg = false;
            var strMsg = String.Empty;
            var oResult = new ResponseSet();
            try
            {
                var login = DesktopClient.Settings["UserId"];
                oResult = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Populate/CommonProceed?userID={0}&deviceID={1}&companyCode={2}",
                                                                ToUrlFriendly(login), ToUrlFriendly(DeviceSettings.DeviceId), ToUrlFriendly(NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode))));
            }
            catch (Exception Exception)
            {
                bPopMsg = true;
                strMsg = Exception.Message;
            }
            finally
            {
                // The finally block unlocks the launcher screen whether or not the request threw.
                DesktopClient.UnlockLauncherScreen();
            }

            if (bPopMsg)
            {
                // After an exception, this message box is shown and the empty ResponseSet is
                // returned.
                await DesktopClient.ShowMessageBoxAsync("Error", strMsg, false, false, false);
            }

            return oResult;
        }

        /// <summary>
        /// Retrieves the latest "multi bin enabled" status from backend and update inmemory setting with the new values.
        /// The status will be used to dynamically switch labels for Location and Multi-Location fields
        /// </summary>
        public virtual async Task<Lookup<Warehouse>> GetUpdatedMultiBinStatusAsync()
        {
            // If anything below throws, the exception is discarded and this empty lookup, or
            // whatever the request had already returned, goes back to the caller.
            var oUpdatedWhseMBList = new Lookup<Warehouse>();

            try
            {
                // Fetch and format user warehouse codes in '<w1>', '<w2>', ..., format
                var arWarehouseList = DeviceSettings.CurrentProfile.Warehouses.Select(w => w.ERPCode).ToArray();
                // Example: profile warehouses "W1" and "W2" become "'W1', 'W2' ", which is sent as
                // warehouseList.
                var sWarehouseList = ConvertArrayToString(arWarehouseList);

                oUpdatedWhseMBList = await DesktopClient.GetJsonAsync<Lookup<Warehouse>>(
                                            string.Format("WMSLogin/GetUpdatedMultiBinStatus4Warehouse?companyCode={0}&warehouseList={1}",
                                            ToUrlFriendly(NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode)), sWarehouseList));

                // Update in-memory warehouse list with the new multi-bin status
                oUpdatedWhseMBList.RecordList.ForEach(uw => {
                    // Matches on both ERP code and company code. First throws when no warehouse
                    // matches, and that exception ends the whole update in the surrounding catch.
                    var warehouse = DeviceSettings.CurrentProfile.Warehouses.First(w => w.ERPCode == uw.ERPCode && w.CompanyCode == uw.CompanyERPCode);
                    if (warehouse != null) { warehouse.IsMultiBin = uw.IsMultiBin; }
                });

                DesktopClient.UnlockScreen();
             }
            catch (Exception) { }

            return oUpdatedWhseMBList;
        }

        /// <summary>
        /// Queues the async log send on the thread pool and returns at once. The catch only covers
        /// scheduling the task, not failures inside it.
        /// </summary>
        public void SendSOLogToServer(string module, string salesOrderNo, string message, params object[] args)
        {
            try
            {
                Task.Run(async () => await SendSOLogToServerAsync(module, salesOrderNo, message, args));
            }
            catch (Exception Exception) { DesktopClient.TrackError(Exception, module + ".SendSOLogToServer", salesOrderNo + " " + message); }
        }

        public async Task SendSOLogToServerAsync(string module, string salesOrderNo, string message, params object[] args)
        {
            // Call the description version if no format strings are found
            if (args == null || !(message.Contains("{") || message.Contains("}")))
            { await SendSOLogToServerAsync(module, salesOrderNo, message); }
            else
            {
                // The try catches a scenario in which the format is expected but the client forgets to include the parameter
                try { await SendSOLogToServerAsync(module, salesOrderNo, string.Format(message, args)); }
                catch (Exception) { await SendSOLogToServerAsync(module, salesOrderNo, message); }
            }
        }
    }
}
