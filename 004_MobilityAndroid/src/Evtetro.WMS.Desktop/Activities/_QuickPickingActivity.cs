/*
 * Partial QuickPickingApplication members that fetch sales orders and pallet data from the server,
 * build the Item field's toolbar, and confirm unposted work before the activity closes. Each
 * lookup builds a relative query URL from DeviceSettings and the current sales order or pallet,
 * calls DesktopClient.GetJsonAsync, and logs any exception instead of rethrowing it. On an
 * exception the caller gets whatever response object was held at that point, often a newly
 * constructed one. The pallet calls read CurrentSalesOrder and CurrentPallet, so these must be set
 * first. The loaders store their results in _SalesOrderRepository and _PalletTypeRepository for
 * other code to read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Serialization.Json;

using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.ServiceReference1;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Controls;
using Evtetro.Common;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        /// <summary>
        /// Returns the raw server lookup and also fills _SalesOrderRepository with a projection of
        /// its records.
        /// </summary>
        protected virtual async Task<Lookup<SOLookup>> GetSalesOrderLookupAsync()
        {
            // Pre-built so a failed request still returns a non-null Lookup. If the request
            // succeeds and the projection then throws, the server response is returned instead.
            Lookup<SOLookup> oResponse = new Lookup<SOLookup>();

            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking-GetSalesOrderLookup", "Calling GetSalesOrderLookup");

            try
            {
                string lookupUri;

                // Four URL shapes come from the server version check crossed with the enterprise
                // setting. Only versions at or above 19.0521 get the on-hold and new-order flags,
                // and each enterprise form uses the "2"-suffixed parameter names plus user and
                // mode values.
                if (DesktopClient.ConnectItVersion() >= 19.0521)
                {
                    if (!DeviceSettings.Setup.IsEnterprise)
                    {
                        // Booleans format as "True" or "False". A profile holding PIK_IgnoreOnHold
                        // sends ignoreSOOnHold=False, because the flag is inverted, and
                        // PIK_DisallowNew sends disallowNewSO=True.
                        lookupUri = string.Format(@"WavePick/SalesOrderLookup?warehouseCode1={0}&companyCode1={1}&ignoreSOOnHold={2}&disallowNewSO={3}",
                            DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                            (!(DeviceSettings.CurrentProfile.HasOptionKey("PIK_IgnoreOnHold"))).ToString(),
                            (DeviceSettings.CurrentProfile.HasOptionKey("PIK_DisallowNew")).ToString());
                    }
                    else
                    {
                        // Sends an empty sales order number, the current user's ERP code and
                        // enterpriseMode 0 as fixed values.
                        lookupUri = string.Format(@"WavePick/SalesOrderLookup?warehouseCode2={0}&companyCode2={1}&salesOrderNo2={2}&userId={3}&enterpriseMode={4}&ignoreSOOnHold={5}&disallowNewSO={6}",
                            DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                            DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                            string.Empty,
                            DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                            0,
                            (!(DeviceSettings.CurrentProfile.HasOptionKey("PIK_IgnoreOnHold"))).ToString(),
                            (DeviceSettings.CurrentProfile.HasOptionKey("PIK_DisallowNew")).ToString());
                    }
                }
                else if (!DeviceSettings.Setup.IsEnterprise)
                {
                    lookupUri = string.Format(@"WavePick/SalesOrderLookup?warehouseCode1={0}&companyCode1={1}",
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly());
                }
                else
                {
                    lookupUri = string.Format(@"WavePick/SalesOrderLookup?warehouseCode2={0}&companyCode2={1}&salesOrderNo2={2}&userId={3}&enterpriseMode={4}",
                        DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                        DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                        string.Empty,
                        DeviceSettings.CurrentUser.ERPCode.ToUrlFriendly(),
                        0);
                }


                // The message string is shown to the user while the request runs.
                oResponse =  await DesktopClient.GetJsonAsync<Lookup<SOLookup>>(lookupUri,
                    @"Please wait. Loading Sales Orders...");

                // The repository is replaced, not appended to. If the request throws, the earlier
                // list is kept. If it throws after this line, for example on a null RecordList,
                // the list stays empty.
                _SalesOrderRepository = new List<SalesOrderLookup>();
                // Copies five fields per record into SalesOrderLookup. Ship_Date comes from
                // ShipExpireDate and Customer from CustomerNo.
                oResponse.RecordList.Select(s =>
                    new SalesOrderLookup()
                    {
                        Customer = s.CustomerNo,
                        SalesOrderNo = s.SalesOrderNo,
                        Ship_Date = s.ShipExpireDate,
                        LinesCount = s.LinesCount,
                        IsAssignedToUser = s.IsAssignedToUser
                    }
                )
                .ToList()
                .ForEach(so => _SalesOrderRepository.Add(so));

                // The logged count is the repository size after the copy, which equals the number
                // of server records.
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking-GetSalesOrderLookup", string.Format("Successfully called GetSalesOrderLookup, got {0} records", _SalesOrderRepository.Count));
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.GetSalesOrderLookupAsync", ex, "None");
            }


            return oResponse;
        }


        /// <summary>
        /// Wraps TogglePalletItemAsync(false) in a parameterless void method so it can serve as a
        /// DoAction toolbar callback. The returned task is not awaited here.
        /// </summary>
        protected void TogglePalletItem()
        {
            TogglePalletItemAsync(false);
        }


        /// <summary>
        /// Rebuilds the Item field's action buttons. The two lists differ only in the Pallet
        /// toggle, which is present only when enable is true.
        /// </summary>
        protected void SetupPickPalletUse(bool enable)
        {

            // Clearing first keeps repeated calls from stacking duplicate buttons. An "Item" field
            // must exist, since IndexOf returns -1 otherwise and the indexer would throw.
            Fields[Fields.IndexOf(GetField("Item"))].Actions.Clear();

            List<FieldAction> lstActions = new List<FieldAction>();

            if (enable)
            {
                lstActions = new List<FieldAction>() 
                { new FieldAction(@"Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, new DoAction(ItemProceed), "") 
                    , DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, new DoAction(UnresolvedLookup))
                    , DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto, new DoAction(TakePicture))
                    , new FieldAction(@"Pallet", Evtetro.WMS.Desktop.Properties.Resources.Tool_Pallet, new DoAction(TogglePalletItem),"")
                    , new FieldAction(@"Submit", Evtetro.WMS.Desktop.Properties.Resources.Tool_Submit, new DoAction(Post), "Send")
                    , DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity))
                    , new FieldAction(@"Keys", Evtetro.WMS.Desktop.Properties.Resources.Tool_Keyboard, new DoAction(Show_Keyboard),"") 
                    , DesktopClient.CreateScanEachAction(ShowsScanEachOption, new DoAction(ToggleScanEachAtItemPrompt))
                };
            }
            else
            {
                lstActions = new List<FieldAction>() 
                { new FieldAction(@"Enter", Evtetro.WMS.Desktop.Properties.Resources.Tool_Enter, new DoAction(ItemProceed), "") 
                    , DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupItemNumber, new DoAction(UnresolvedLookup))
                    , DesktopClient.CreateCameraAction(DeviceSettings.CurrentProfile.AllowQuickPickingItemPhoto, new DoAction(TakePicture))
                    , new FieldAction(@"Submit", Evtetro.WMS.Desktop.Properties.Resources.Tool_Submit, new DoAction(Post), "Send")
                    , DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowSOPrint, new DoAction(PrintQuantity))
                    , new FieldAction(@"Keys", Evtetro.WMS.Desktop.Properties.Resources.Tool_Keyboard, new DoAction(Show_Keyboard),"") 
                    , DesktopClient.CreateScanEachAction(ShowsScanEachOption, new DoAction(ToggleScanEachAtItemPrompt))
                };
            }

            // Drops the null entries some Create*Action helpers returned, so only real actions are
            // added to the field.
            lstActions.RemoveAll(a => a == null);

            // When the WH_QUICKPICK_AUTO_POST mod key is present, the Submit button is removed.
            // NullToEmptyString lets actions with a null Name pass the comparison.
            if (DeviceSettings.HasModKey("WH_QUICKPICK_AUTO_POST"))
                lstActions.RemoveAll(a => a.Name.NullToEmptyString() == "Submit");

            Fields[Fields.IndexOf(GetField("Item"))].Actions.AddRange(lstActions);

        }



        /// <summary>
        /// Loads pallet types into _PalletTypeRepository rather than returning them. Callers must
        /// await this and then read the field.
        /// </summary>
        protected async Task GetPalletTypeLookupAsync()
        {
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();

            // Reset up front so that every error path leaves an empty lookup rather than the
            // previous result.
            _PalletTypeRepository = new Lookup<PalletInfoSet>();

            try
            {

                oResponse =
                  await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(string.Format("Pallet/PalletTypeLookup?companyCode={0}",
                      DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
                      @"Please wait. Loading pallet types...");

                // Each of these three checks shows a message and returns early, leaving the
                // repository empty.
                if (oResponse == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading pallet types.");
                    return;
                }

                if (oResponse.ErrorDescription != null && !string.IsNullOrEmpty(oResponse.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", oResponse.ErrorDescription);
                    return;
                }

                // A null RecordList throws here; the exception is caught and logged below without
                // any message to the user.
                if (oResponse.RecordList.Count == 0)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "No pallet types have been found.");
                    return;
                }

                _PalletTypeRepository = oResponse;

            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.GetPalletTypeLookupAsync", ex, "None");
            }
        }



        /// <summary>
        /// Returns the server's validation response as is; callers must inspect ErrorDescription or
        /// RecordList themselves.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletTypeAsync(string type)
        {
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();

            try
            {

                oResponse =
                  await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(string.Format("Pallet/ValidatePalletType?palletType={0}&companyCode={1}",
                      type.ToUrlFriendly(),
                      DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly()),
                      @"Please wait. Validating pallet type...");


            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.ValidatePalletTypeAsync", ex, "None");
            }


            return oResponse;

        }



        /// <summary>
        /// Needs CurrentSalesOrder, CurrentPallet.PalletType and a staging bin or location to build
        /// the query.
        /// </summary>
        protected virtual async Task<Lookup<PalletLookup>> GetPalletLookupAsync()
        {
            Lookup<PalletLookup> oResponse = new Lookup<PalletLookup>();

            try
            {

                var lookupUri = string.Format("Pallet/PickingPalletLookup?salesOrderNo={0}&palletType={1}&companyCode={2}&stagingLocation={3}",
                      CurrentSalesOrder.SalesOrderNo.ToUrlFriendly(),
                      CurrentPallet.PalletType.ToUrlFriendly(),
                      DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                      GetCurrentStaginBinOrLocation().ToUrlFriendly());


                // Versions at or above 17.12 also receive the warehouse code. Older servers get
                // the four-parameter form.
                if (DesktopClient.ConnectItVersion() >= 17.12)
                {
                    lookupUri = string.Format("{0}&warehouseCode={1}", lookupUri, DeviceSettings.CurrentWarehouseCode.ToUrlFriendly());
                }

                oResponse =
                  await DesktopClient.GetJsonAsync<Lookup<PalletLookup>>(lookupUri,
                      @"Please wait. Loading pallets...");


            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.GetPalletLookupAsync", ex, "None"); 
            }


            return oResponse;

        }


        /// <summary>
        /// Uses the same 17.12 version gate as GetPalletLookupAsync: the newer form adds
        /// warehouseCode to the ValidatePickingPallet query.
        /// </summary>
        protected async Task<Lookup<PalletInfoSet>> ValidatePalletAsync(string palletID, string palletType)
        {
            Lookup<PalletInfoSet> oResponse = new Lookup<PalletInfoSet>();

            try
            {
                var urlString = string.Empty;
                if (DesktopClient.ConnectItVersion() >= 17.12)
                {
                    urlString = string.Format("Pallet/ValidatePickingPallet?salesOrderNo={0}&palletID={1}&palletType={2}&companyCode={3}&stagingLocation={4}&warehouseCode={5}",
                      CurrentSalesOrder.SalesOrderNo.ToUrlFriendly(),
                      palletID.ToUrlFriendly(),
                      palletType.ToUrlFriendly(),
                      DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                      GetCurrentStaginBinOrLocation().ToUrlFriendly(),
                      DeviceSettings.CurrentWarehouseCode.ToUrlFriendly());
                }
                else
                {
                    urlString = string.Format("Pallet/ValidatePickingPallet?salesOrderNo={0}&palletID={1}&palletType={2}&companyCode={3}&stagingLocation={4}",
                      CurrentSalesOrder.SalesOrderNo.ToUrlFriendly(),
                      palletID.ToUrlFriendly(),
                      palletType.ToUrlFriendly(),
                      DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                      GetCurrentStaginBinOrLocation().ToUrlFriendly());
                }

                oResponse =
                  await DesktopClient.GetJsonAsync<Lookup<PalletInfoSet>>(urlString,
                      @"Please wait. Validating  pallet...");


            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.ValidatePalletAsync", ex, "None"); 
            }


            return oResponse;

        }


        /// <summary>
        /// Asks the server for the next pallet of CurrentPallet.PalletType. The company value here
        /// comes from DeviceSettings.CurrentCompanyCode rather than CurrentCompany.ERPCode.
        /// </summary>
        protected async Task<ResponseSet> GetNextPalletAsync()
        {
            ResponseSet oResponse = new ResponseSet();

            try
            {

                oResponse =
                  await DesktopClient.GetJsonAsync<ResponseSet>(
                  string.Format("Pallet/GetNextPalletByType?palletType={0}&companyCode={1}",
                      CurrentPallet.PalletType.ToUrlFriendly(),
                      DeviceSettings.CurrentCompanyCode.ToUrlFriendly()),
                      @"Please wait. Generating next pallet...");


            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.GetNextPalletAsync", ex, "None"); 
            }


            return oResponse;

        }


        /// <summary>
        /// Builds the pallet from CurrentPallet's ID, type and description plus the current staging
        /// bin or location. All of these must be filled in before the call.
        /// </summary>
        protected async Task<ResponseSet> CreatPalletAsync()
        {
            ResponseSet oResponse = new ResponseSet();

            try
            {

                oResponse =
                  await DesktopClient.GetJsonAsync<ResponseSet>(
                  string.Format("Pallet/CreateNewPallet?warehouseCode={0}&binID={1}&companyCode={2}&palletId={3}&palletType={4}&palletDesc={5}",
                  DeviceSettings.CurrentWarehouseCode.ToUrlFriendly(),
                  GetCurrentStaginBinOrLocation().ToUrlFriendly(),
                  DeviceSettings.CurrentCompany.ERPCode.ToUrlFriendly(),
                  CurrentPallet.PalletID.ToUrlFriendly(),
                  CurrentPallet.PalletType.ToUrlFriendly(),
                  CurrentPallet.PalletDesc.ToUrlFriendly()),
                  @"Please wait. Creating pallet...");


            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.CreatePalletAsync", ex, "None"); 
            }

            return oResponse;
        }


        /// <summary>
        /// The handler unsubscribes itself, so it runs once per subscription. It then drops both
        /// print payloads and returns input focus to the current field.
        /// </summary>
        protected virtual void DesktopClient_OnPrintApplicationClosing(object sender, EventArgs e)
        {
            DesktopClient.OnPrintApplicationClosing -= DesktopClient_OnPrintApplicationClosing;
            SOPrintData = null;
            PltPrintData = null;
            DesktopClient.ActivateInputFor(CurrentField);
        }


        /// <summary>
        /// Before closing, releases header locks for picking and counts orders still holding
        /// collected data. If any remain, it asks the user what to do, then always finishes through
        /// the base closing logic.
        /// </summary>
        public override async Task<bool> EvtetroApplicationClosing()
        {
            // r.Int32Value is treated as the number of pending orders; only a value above zero
            // triggers the prompt.
            var r = await UnlockLockHeaderRecords(ExtensionMethod.TransactionCode.Picking, DeviceSettings.CurrentProfile.AllowSalesOrderPackingMultiUseOrder);

            if (r.Int32Value > 0)
            {

                // The count drives the grammar: 3 gives "There are 3 orders that…" and 1 gives
                // "There is 1 order that…".
                var btnResult = await DesktopClient.ShowMessageBoxAsync("Complete Orders",
                    string.Format("There {0} that will not get processed if you leave without commiting their data to be processed.",
                    (r.Int32Value > 1) ? "are " + r.Int32Value.ToString() + " orders" : "is 1 order"),
                    "Process Collected Data", "Exit, leave header for later", "Exit and remove header, risk locking order");

                // A Yes result submits the collected picking data for this user, device and
                // company. A No result repeats the unlock with the multi-use flag forced to false.
                // Any other result does nothing more here.
                if (btnResult == DialogResult.Yes)
                {
                    // The user ID comes from the stored "UserId" setting, not from
                    // DeviceSettings.CurrentUser.
                    string userId = DesktopClient.GetStringSetting("UserId");

                    // The response is not examined, so closing continues whether or not processing
                    // succeeded. An empty company code is sent as an empty string via
                    // NullToEmptyString.
                    await DesktopClient.GetJsonAsync<ResponseSet>(
                        string.Format("WavePick/ProceedQuickPickingTransaction?userID={0}&deviceID={1}&companyCode={2}",
                            userId.ToUrlFriendly(),
                            DeviceSettings.DeviceId.ToUrlFriendly(),
                        (DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()).ToUrlFriendly()), "");


                }
                else if (btnResult == DialogResult.No)
                {

                    r = await UnlockLockHeaderRecords(ExtensionMethod.TransactionCode.Picking, false);
                }


            }

            // Runs for every branch, including when no orders were pending; its result becomes
            // this method's result.
            return await base.EvtetroApplicationClosing();
        }
    }
}
