/*
 * Drives a handheld quick-picking flow as a chain of field handlers: the user confirms a
 * warehouse, then a staging bin or staging location, then a sales order, and then scans items and
 * quantities. Init selects the StageWarehouse field and WarehouseProceedAsync validates it. For a
 * multi-bin warehouse where the profile allows staging in the current bin, the staging step is
 * skipped; otherwise the staging handlers check the entry against cached lists of codes. Each
 * successful step loads the sales order lookup and moves focus to SONumber, and SOProceedAsync
 * validates and locks the order before handing over to item scanning. The shared flag
 * bIsValidating keeps overlapping staging-bin and sales-order validations from running at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using XLabs.Ioc;
using Newtonsoft.Json;
using SQLite;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using System.Reflection;

using Evtetro.Common;
using Evtetro.WMS.Desktop;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using static Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Activities
{
    public partial class QuickPickingApplication : EvtetroApplication
    {
        /// <summary>
        /// Cached staging location codes; StagLocationProceedAsync accepts input only when it
        /// exactly equals one of them.
        /// </summary>
        protected List<string> _StagingLocationRepository;
        /// <summary>
        /// Cached staging bin codes; in a multi-bin warehouse WarehouseProceedAsync drops a leading
        /// "&lt;not set&gt;" entry, and StagBinProceedAsync uses exact string equality against the
        /// rest.
        /// </summary>
        protected List<string> _StagingBinRepository;
        /// <summary>
        /// Created in each constructor, so every instance talks to its own SalesOrderService when
        /// validating orders.
        /// </summary>
        protected readonly SalesOrderService _service;
        protected List<SalesOrderLookup> _SalesOrderRepository;
        public SOItemLines CurrentItem;
        /// <summary>
        /// Starts as an empty Lookup rather than null, so readers of the pallet types never meet a
        /// null reference before a load.
        /// </summary>
        protected Lookup<PalletInfoSet> _PalletTypeRepository = new Lookup<PalletInfoSet>();
        protected Field _ItemField;
        protected Field _PalletItemField;
        protected Field _BinField;
        protected Field _LotField;
        protected Field _SerialField;
        protected string _PrevPalletID = string.Empty;
        protected bool _IsNextPallet = false;
        /// <summary>
        /// When true, the staging bin lookup adds a footnote explaining that only bins marked as
        /// Staging are listed.
        /// </summary>
        protected bool _LookupHasStagingBins = false;

        /// <summary>
        /// Parameterless form used for the standard screen: fixed title and key, one-by-one mode,
        /// and an empty action list.
        /// </summary>
        public QuickPickingApplication() : base("Quick Picking", "QuickPicking", ApplicationMode.OneByOne)
        {
            _service = new SalesOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// Lets a derived screen reuse this flow under its own title, key and mode while keeping
        /// the same service and empty action list.
        /// </summary>
        public QuickPickingApplication(String title, String key, ApplicationMode mode) : base(title, key, mode)
        {
            _service = new SalesOrderService();
            Actions = new List<FieldAction>();
        }

        /// <summary>
        /// firstFieldValue is not forwarded; the device's default warehouse code (null turned into
        /// an empty string) is passed to the base instead, and the same code is prefilled into
        /// StageWarehouse further down.
        /// </summary>
        public async override Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, NullToEmptyString(DeviceSettings.DefaultWarehouseERPCode));

            // Scan-each options and the GS1 quantity prompt come from the user's and device's
            // profiles, so they must be set before the input fields are built.
            ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingScanningInEaches;
            ShowsScanEachOption = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingScanEachOptions;
            GS1QtyPrompt = (GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowPickingQuantityFromGS1Scan;

            TranCode = TransactionCode.QuickPicking;
            CreateInputFields();
            await Task.Delay(300);

            // Pallet mode starts off; SOProceedAsync decides later whether to switch to the pallet
            // or the item prompt.
            UsePallet = false;

            // No stage location is chosen yet; the staging handlers fill it in, or
            // WarehouseProceedAsync sets it to empty when staging is skipped.
            CurrentStageLocation = null;
            CurrentField = GetField("StageWarehouse");
            CurrentField.Value = CurrentField.Text = NullToEmptyString(DeviceSettings.DefaultWarehouseERPCode);
            PrintLabelMethod = PrintLabelType.Item;
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Validates the warehouse against the user's warehouses for the current company, then
        /// loads bins and chooses whether the staging step is needed.
        /// </summary>
        public async override Task WarehouseProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = String.Empty;
            try
            {
                // Validate Stage Warehouse
                Warehouse warehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.CompanyERPCode == DeviceSettings.CurrentCompanyCode && w.ERPCode == DesktopClient.GetInputText());
                if (warehouse == null) // Item not found. This may be due to a type-ahead, in which case we need to pull the actual value from the text box
                    warehouse = DeviceSettings.UserWarehouses.FirstOrDefault(w => w.CompanyERPCode == DeviceSettings.CurrentCompanyCode && w.ERPCode == DesktopClient.activeTextBox.Text.Trim());
                // Neither the processed input nor the raw text box matched, so the field is
                // cleared and the user stays on the warehouse prompt.
                if (warehouse == null)
                {
                    CurrentField.Value = string.Empty;
                    await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid warehouse that you have access to.", false, false, false);
                    return;
                }
                // The stored code comes from GetInputText, trimmed, not from the matched warehouse
                // record, and it also becomes the device's current warehouse.
                DeviceSettings.CurrentWarehouseCode = CurrentField.Value = DesktopClient.GetInputText().Trim();

                // UseMultiBin decides below whether the bin list or the location list drives
                // staging.
                UseMultiBin = warehouse.IsMultiBin;
                // Populate display
                CurrentField.Text = $"{warehouse.ERPCode} | {(warehouse.IsMultiBin ? "(MB) " : "")}{warehouse.Description}";
                DesktopClient.SetInputText(CurrentField.Text);
                DesktopClient.PlaySuccess();
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking-GetSalesOrderLookup", "Calling GetBinLookup");
                // The bin lookup has to finish before the staging lists below are read.
                await GetBinLookupAsync();
                SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking-GetSalesOrderLookup", "After calling GetSalesOrderLookup");
                // Only the first entry is checked, and without regard to case; if the list is
                // empty, indexing [0] throws and the catch turns that into a message box.
                if (UseMultiBin && NullToEmptyString(_StagingBinRepository[0]).ToLower() == "<not set>")
                {
                    _StagingBinRepository.RemoveAt(0);

                }
                // Both operands of the non-short-circuit & are evaluated; when both hold, staging
                // is skipped and the order prompt opens at once with an empty stage location.
                if (UseMultiBin & DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPickingStageInCurrentBin)
                {
                    await GetSalesOrderLookupAsync();
                    CurrentStageLocation = string.Empty;
                    CurrentField = GetField("SONumber");
                    DesktopClient.ActivateInputFor(CurrentField);
                }
                else // Need to enforece profile settings around Staging Bins or Staging Locations.
                    await EnforceProfileStaging(UseMultiBin ? _StagingBinRepository : _StagingLocationRepository);
            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.WarehouseProceedAsync", e, "None");
                bPopMsg = true;
                strMsg = e.Message;
            }

            // The message box is shown outside the try block, so an error while displaying it is
            // not caught by the handler above.
            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(((Page)this).Title, strMsg, false, false, false);
        }

        /// <summary>
        /// Runs after a quantity or serial entry has been accepted; it queues label data, refreshes
        /// the quantity display, and picks the next field depending on scan-each mode and whether
        /// the line is complete.
        /// </summary>
        public async override Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            string mylabelData = string.Empty;
            // A valuation holding "5" labels by lot and one holding "6" labels by serial; if both
            // appear, the serial check runs second and wins.
            if (CurrentItem.Valuation.Contains("5"))
                mylabelData = CurrentLotCode;

            if (CurrentItem.Valuation.Contains("6"))
                mylabelData = CurrentSerial;

            AddPrintDataToCache(mylabelData);

            // A display failure is only tracked, so moving to the next field still happens.
            try
            {
                DisplayQuantities("QuantitySerialProceedAsync");
            }
            catch (Exception ex)
            {
                DesktopClient.TrackError(ex, "Error", "QuantitySerialProceedAsync.DisplayQuantities");
            }

            try
            {
                // If quantity shipped is = to quantity order, reset and get another item
                if (CurrentItem.QuantityShipped >= CurrentItem.QuantityOrdered)
                {
                    ++QtyScanned; // Update total tracker after shipped amount has been validated successfully.
                    if (ScanEachItem || ((currentItem.Valuation.Contains("6")) && ScanEach))
                    {
                        // In scan-each-item mode, or scan-each on a serialized item, the count
                        // just incremented is replaced by the shipped quantity cast to int, so the
                        // display follows the line rather than the number of scans.
                        GetField("QtyScanned").ValueAsInt = QtyScanned = (int)CurrentItem.QuantityShipped;
                    }
                    AdjustVisibleFields("Item");
                    CurrentField = GetField("Item");
                    CurrentField.Value = (CurrentField.Text = "");
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                    // Non-short-circuit | on two comparisons: printing happens when the method is
                    // Auto or Prompt; this branch returns, so it prints here rather than at the
                    // end.
                    if ((DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Auto) | (DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Prompt))
                        await DoPrintAsync();
                    return;
                }

                // Without scan-each the entry field is hidden and the next step depends on which
                // code was in use, checked in order: lot, then serial, then bin.
                if (!ScanEach)
                {
                    CurrentField.Visible = false;
                    DesktopClient.activeTextBox.Text = "";
                    if (CurrentLotCode.Length > 0)
                    {
                        CurrentLotCode = "";
                        CurrentField = (GetField("Item"));
                    }
                    else if (CurrentSerial.Length > 0)
                    {
                        ++QtyScanned; // Update serial qty.
                        GetField("QtyScanned").Value = QtyScanned.ToString(DeviceSettings.DigitPattern);
                        CurrentField.Value = ""; // Clear old serial, ready for new.
                        DesktopClient.ActivateInputFor(CurrentField.Name, "");
                        if ((DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Auto) | (DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Prompt))
                            await DoPrintAsync();
                        return;
                    }
                    else if (CurrentBinCode.Length > 0)
                    {
                        CurrentBinCode = "";
                        CurrentField = (GetField("Item"));
                    }
                    else
                    {
                        CurrentField = GetField("Item");
                    }

                    // The lot, bin and fallback cases all end up here, with an empty Item field.
                    CurrentField.Value = "";
                    AdjustVisibleFields("Item");
                    DesktopClient.ActivateInputFor(CurrentField.Name, "");
                }
                else
                {
                    DesktopClient.CurrentApplication.CurrentField.Value = "";
                    // Scan-each-item, or a serialized item under scan-each, returns to Item with
                    // the count synced to the shipped quantity; any other item moves on to the
                    // Quantity prompt.
                    if (ScanEachItem || ((currentItem.Valuation.Contains("6")) && ScanEach))
                    {
                        GetField("QtyScanned").ValueAsInt = QtyScanned = (int)CurrentItem.QuantityShipped;
                        CurrentField = GetField("Item");
                        AdjustVisibleFields("Item");
                        CurrentField.Value = "";
                    }
                    else
                    {
                        DesktopClient.CurrentApplication.CurrentField = DesktopClient.CurrentApplication.GetField("Quantity");
                    }
                    DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField.Name, "");

                }
                // Printing runs on both the non-scan-each and scan-each paths; failures here are
                // only logged and shown to no one.
                if ((DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Auto) | (DeviceSettings.PrinterConfig.PrintMethod == PrintConfig.LabelPrintMethod.Prompt))
                    await DoPrintAsync();

            }
            catch (Exception e)
            {
                LogWriterClass.WriteErrorLog("QuantitySerialProceedAsync", e, "None");
            }
        }

        /// <summary>
        /// Builds the current unit of measure from the line's sales unit and, when an alias
        /// applies, swaps in the alias description and conversions; as a side effect CurrentField
        /// becomes the UOM field.
        /// </summary>
        void SetAliasUOM(SOItemLines item)
        {
            try
            {
                // Change UOM - get it from the current sales order item.
                Type t = item.GetType();

                CurrentField = GetField("UOM");
                // Defaults to the sales unit with display and populate conversions of 1; the
                // conversion factor set here is replaced below on either branch.
                _CurrentUOM = new UnitOfMeasure
                {
                    UOM = item.SalesUnitOfMeasure,
                    UOMType = UnitOfMeasure.Type.Sales,
                    ConversionFactor = item.SalesUMConvFctr,
                    DisplayConversion = 1,
                    PopulateConversion = 1
                };
                CurrentField.Value = CurrentUOM = item.SalesUnitOfMeasure;

                // NOTE:: This code is specific to one customer.
                if ((t.GetProperty("AliasDescription") != null) && (t.GetProperty("AliasQty") != null) && (item.AliasQty != 1))
                {
                    // Non-short-circuit &: an alias applies only with a non-empty alias code, a
                    // non-serialized item (no "6" in its valuation) and a non-empty alias
                    // description.
                    UseAliasConversionQty = !CurrentAliasCode.Equals(string.Empty) & !CurrentItem.Valuation.Contains("6") & !item.AliasDescription.Equals(string.Empty);
                }
                else
                {
                    UseAliasConversionQty = false;
                }

                if (UseAliasConversionQty)
                {
                    CurrentField.Value = item.AliasDescription;
                    _CurrentUOM.ConversionFactor = item.AliasQty;
                    // The display conversion is the each-quantity divided by the alias quantity,
                    // and the populate conversion is the inverse ratio.
                    _CurrentUOM.DisplayConversion = item.UomEachQty / item.AliasQty;
                    _CurrentUOM.PopulateConversion = item.AliasQty / item.UomEachQty;
                }
                else
                {
                    // With no alias the factor becomes the each-quantity per unit, overriding the
                    // sales conversion factor set above.
                    _CurrentUOM.ConversionFactor = item.UomEachQty;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, so a failure part-way can leave the UOM field and
                // _CurrentUOM partly updated.
                LogWriterClass.WriteErrorLog("QuickPicking.SetAliasUOM", ex, "None");
            }
        }

        /// <summary>
        /// Waits in 500 ms steps while another validation holds bIsValidating, then takes the flag;
        /// each exit path below (invalid bin, success, exception) clears it again.
        /// </summary>
        public override async Task StagBinProceedAsync()
        {
            while (bIsValidating)
                await Task.Delay(500);
            bIsValidating = true;
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();
                // An exact, case-sensitive match against the cached bin codes; a null list makes
                // Where throw, which ends in the error box below.
                if (_StagingBinRepository.Where(bin => bin == strInputValue).FirstOrDefault() == null)
                {
                    CurrentField.Value = (CurrentStageLocation = string.Empty);
                    await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid Bin.", false, false, false);

                    // The field is made editable and focusable again so the user can retype the
                    // bin.
                    CurrentField.ReadOnly = false;
                    CurrentField.Focusable = true;
                    bIsValidating = false;
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.StagBinProceedAsync", "Invalid Bin " + NullToEmptyString(strInputValue));
                    return;
                }

                // The sales order lookup loads before the bin is committed; if it throws,
                // CurrentStageLocation stays unset and the catch clears the validation flag.
                await GetSalesOrderLookupAsync();

                bIsValidating = false;
                CurrentField.Value = (CurrentStageLocation = strInputValue);
                DesktopClient.PlaySuccess();

                CurrentField = GetField("SONumber");
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.StagBinProceed", ex, "None");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
            {
                await DesktopClient.ShowMessageBoxAsync($"{((Page)this).Title} Error", strMsg, false, false, false);
                bIsValidating = false;
            }
        }

        /// <summary>
        /// Offers the cached staging bins filtered by the typed text and sends a chosen bin through
        /// StagBinProceedAsync, exactly as if it had been typed.
        /// </summary>
        public override async Task StagBinLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                string strFilter = DesktopClient.activeTextBox.FilterText.Trim();

                Lookup<StagLocationLookup> result = new Lookup<StagLocationLookup> { RecordList = new List<StagLocationLookup>() };

                // The bins are reloaded only when the cache is missing or empty.
                if (_StagingBinRepository == null || _StagingBinRepository.Count == 0)
                {
                    result = await GetBinLookupAsync();
                    if (result == null)
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.StagBinLookup", "Internal error has occured while loading Bin locations.");
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading Bin locations.", false, false, false);
                        return;
                    }
                    else
                    {
                        // The null check is already covered by IsNullOrEmpty; any non-empty error
                        // description stops the lookup.
                        if (result.ErrorDescription != null && !string.IsNullOrEmpty(result.ErrorDescription))
                        {
                            SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.StagBinLookup", result.ErrorDescription);
                            await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                            return;
                        }
                    }
                }

                // fancy footnote to describe LookupHasStagingBins, if you don't see the bin you expect to see.
                string strFootnote = _LookupHasStagingBins ? "The bins shown are your Staging bins. If you don't see the required bin, you'll need to set it's <location type> to <Staging> inside of Sage." : string.Empty;

                // The list shown comes from _StagingBinRepository, not from result, so it holds
                // whatever that list contains after the reload.
                var filteredBinRepository = _StagingBinRepository.Select(s => new { Bin = s.ToString() }).Where(i => i.Bin.ContainsOrStartsWith(strFilter));
                var lookupResult = await DesktopClient.ShowLookupAsync("Staging Bin Lookup", strFootnote, filteredBinRepository.ToSortedBindingList());

                // A null result means the user closed the lookup without choosing, so nothing
                // changes.
                if (lookupResult != null)
                {
                    DesktopClient.SetInputText(lookupResult.Bin);
                    await StagBinProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking - StagBinLookup", ex, "None");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync($"{((Page)this).Title} Error", strMsg, false, false, false);
        }

        /// <summary>
        /// Same validation as StagBinProceedAsync but against staging locations, and without the
        /// bIsValidating guard.
        /// </summary>
        public override async Task StagLocationProceedAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                string strInputValue = DesktopClient.activeTextBox.Text.Trim();

                // Exact, case-sensitive match; on failure the stage location is cleared and the
                // field unlocked before the error box appears.
                if (_StagingLocationRepository.Where(loc => loc == strInputValue).FirstOrDefault() == null)
                {
                    CurrentField.Value = (CurrentStageLocation = string.Empty);
                    CurrentField.ReadOnly = false;
                    CurrentField.Focusable = true;
                    await DesktopClient.ShowMessageBoxAsync("Error", "Please select or type valid Staging location.", false, false, false);
                    return;
                }

                // As with bins, the order lookup loads first, so a failure there leaves the stage
                // location unset.
                await GetSalesOrderLookupAsync();

                CurrentField.Value = (CurrentStageLocation = strInputValue);
                DesktopClient.PlaySuccess();

                CurrentField = GetField("SONumber");
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.StagLocationProceed", ex, "None");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(((Page)this).Title, strMsg, false, false, false);
        }

        /// <summary>
        /// Mirrors StagBinLookupAsync for staging locations, with no footnote.
        /// </summary>
        public override async Task StagLocationLookupAsync()
        {
            bool bPopMsg = false;
            string strMsg = string.Empty;
            try
            {
                string strFilter = DesktopClient.activeTextBox.FilterText.Trim();
                Lookup<StagLocationLookup> result = new Lookup<StagLocationLookup> { RecordList = new List<StagLocationLookup>() };

                if (_StagingLocationRepository == null || _StagingLocationRepository.Count == 0)
                {
                    // An empty location cache is reloaded by calling GetBinLookupAsync, the same
                    // loader the bin lookup uses.
                    result = await GetBinLookupAsync();
                    if (result == null)
                    {
                        SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.StagLocationProceedAsync", "Internal error has occured while loading Staging locations.");
                        await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while loading Staging locations.", false, false, false);
                        return;
                    }
                    else
                    {
                        if (result.ErrorDescription != null && !string.IsNullOrEmpty(result.ErrorDescription))
                        {
                            SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.StagLocationProceedAsync", result.ErrorDescription);
                            await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                            return;
                        }
                    }
                }

                // The list shown comes from _StagingLocationRepository after any reload, filtered
                // by the typed text.
                var filteredLocRepository = _StagingLocationRepository.Select(s => new { StagLocation = s.ToString() }).Where(i => i.StagLocation.ContainsOrStartsWith(strFilter));
                var lookupResult = await DesktopClient.ShowLookupAsync("Staging Location Lookup", null, filteredLocRepository.ToSortedBindingList());

                if (lookupResult != null)
                {
                    DesktopClient.SetInputText(lookupResult.StagLocation);
                    await StagLocationProceedAsync();
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.StagLocationLookup", ex, "None");
                bPopMsg = true;
                strMsg = ex.Message;
            }

            if (bPopMsg)
                await DesktopClient.ShowMessageBoxAsync(((Page)this).Title, strMsg, false, false, false);
        }

        /// <summary>
        /// Validates the scanned sales order number, rejects orders in use elsewhere, not allowed
        /// for the profile's warehouse, or on credit hold, optionally locks the order header, and
        /// then opens either the pallet or the item prompt.
        /// </summary>
        public override async Task SOProceedAsync()
        {
            // If already validating, don't do anything new.
            while (bIsValidating)
                await Task.Delay(500); // Wait until it finishes current processing.

            // Lock the validation so it doesn't occur again while it is processing
            bIsValidating = true;
            // The scanned text becomes both the field value and SONumber before validation, so the
            // log calls below record what was typed.
            CurrentField.Value = DesktopClient.GetInputText();
            SONumber = CurrentField.Value;
            DesktopClient.LockScreen("Please wait. Validating Sales Order...", true);
            SendSOLogToServer("QuickPicking.SOProceedAsync", SONumber, "Validating sales order"); SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.SOProceedAsync", "Validating sales order");


            Lookup<SOInfoSet> result;
            try
            {
                // Validated with the Picking transaction code rather than QuickPicking.
                result = await _service.ValidateSalesOrder(SONumber, (int)TransactionCode.Picking, false);
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("QuickPicking.SOProceedAsync", ex, "None");
                bIsValidating = false;
                await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to validate this sales order number.", false, false, false);
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor("SONumber", "");
                return;
            }

            // An empty or missing record list counts as a failure; the server's description is
            // shown when present, otherwise a generic message.
            if (result.RecordList == null || result.RecordList.Count == 0)
            {
                if (!string.IsNullOrEmpty(result.ErrorDescription))
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.SOProceedAsync", result.ErrorDescription);
                    await DesktopClient.ShowMessageBoxAsync("Error", result.ErrorDescription, false, false, false);
                }
                else
                {
                    SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.SOProceedAsync", "The server was not able to validate this sales order number.");
                    await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to validate this sales order number.", false, false, false);
                }
                CurrentField.Value = string.Empty;
                bIsValidating = false;
                DesktopClient.ActivateInputFor("SONumber", "");
                return;
            }

            // Only the first record returned is used.
            var soDetail = result.RecordList[0];
            // Another user's hold blocks the order unless the profile allows several users to pick
            // the same order.
            if (soDetail.UsedByDiffUser && !DeviceSettings.CurrentProfile.AllowSalesOrderPickingMultiUseOrder)
            {
                string strConfirmMsg = $"This Sales Order is in use by {soDetail.InUseUser.NullToEmptyString()}.  You will not be able to work on it until the other user gets out.";
                SendSOLogToServer("QuickPicking.SOProceedAsync", SONumber, strConfirmMsg); SendDeviceLogToServer(DesktopClient.LogLevel.Verbose, "QuickPicking.SOProceedAsync", strConfirmMsg);
                await DesktopClient.ShowMessageBoxAsync("Order In Use", $"This Sales Order is in use by {soDetail.InUseUser.NullToEmptyString()}.  You will not be able to work on it until the other user gets out.", false, false, false);
                CurrentField.Value = string.Empty;
                bIsValidating = false;
                DesktopClient.ActivateInputFor("SONumber", "");
                return;
            }

            // The screen unlocks only once the order has passed validation and the in-use check.
            DesktopClient.UnlockScreen();

            CurrentSalesOrder = soDetail.SalesOrder;
            // The flag is cleared here, so the later warehouse, credit and lock steps run without
            // it and a new scan can start meanwhile.
            bIsValidating = false;

            // The warehouse check passes TransactionCode.Invoicing; when it fails the field is
            // cleared and the user stays on SONumber.
            if (!await IsWarehouseAllowedForProfileAsync(NullToEmptyString(CurrentSalesOrder.WareHouseCode), TransactionCode.Invoicing, true))
            {
                SendSOLogToServer("QuickPicking.SOProceedAsync", SONumber, "Warehouse is not in the user's profile");
                CurrentField.Value = string.Empty;
                DesktopClient.ActivateInputFor("SONumber", "");
                return;
            }

            // A credit hold (value "Y") stops the order unless the profile has the
            // PIK_IGNORE_CREDITHOLD option key; the field is cleared but focus is not moved.
            if (!DeviceSettings.CurrentProfile.HasOptionKey("PIK_IGNORE_CREDITHOLD") && soDetail.CustomerCreditHold.Equals("Y"))
            {
                SendDeviceLogToServer(DesktopClient.LogLevel.Minimum, "QuickPicking.SOProceedAsync", $"This customer {CurrentSalesOrder.CustomerNo} is on a credit hold.");
                await DesktopClient.ShowMessageBoxAsync("Error", $"This customer {CurrentSalesOrder.CustomerNo} is on a credit hold.", false, false, false);
                CurrentField.Value = string.Empty;
                return;
            }

            // Profile Options
            if (!DeviceSettings.CurrentProfile.AllowSalesOrderPickingMultiUseOrder)
            {
                await LockHeaderRecord(this.CurrentSalesOrder.SalesOrderNo, TransactionCode.QuickPicking);
            }

            DesktopClient.PlaySuccess();

            try
            {
                // All three must hold: pallets on for the company, quick-pick pallets available,
                // and a multi-bin type other than NotDefined.
                if (DeviceSettings.CurrentCompany.PalletSetup.PalletOn && DeviceSettings.HasQuickPickPallets && DeviceSettings.CurrentCompany.MultiBinType != "NotDefined")
                {
                    // With prompt setting 1 pallet mode stays off, TogglePalletItemAsync gets
                    // false, and the method returns without moving focus to the Item field.
                    if (DeviceSettings.CurrentProfile.DefaultSalesOrderQuickPickingItemPalletPrompt == 1) // Prompt As
                    {
                        UsePallet = false;
                        await TogglePalletItemAsync(false);
                        return;
                    }
                }
                // Every other case calls TogglePalletItemAsync with true and sends focus to the
                // Item field.
                await TogglePalletItemAsync(true);
                CurrentField = GetField("Item");
                DesktopClient.ActivateInputFor("Item", "");
            }
            catch (Exception ex)
            {
                // Errors while switching prompts are logged only; no message is shown to the user.
                LogWriterClass.WriteErrorLog("QuickPicking.SOProceedAsync", ex, "None");
            }
        }
    }
}
