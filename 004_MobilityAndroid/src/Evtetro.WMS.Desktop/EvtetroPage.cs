/*
 * Base page for the warehouse scan screens: it holds the per-screen state (current item, order,
 * pallet, field, unit of measure and print data) and supplies default handlers for each prompt.
 * Prompts usually come in pairs. A *Lookup handler runs a QueryProc query on a worker thread with
 * the current field's value and closes the page when a non-null result comes back. A *Proceed
 * handler typically shows the field, records its previous value, validates, upper-cases, stores
 * the value with KeyValue.UpsertLast and trims it. The async handlers are virtual so each screen
 * can override them, and PostAsync sends the transaction to the Mediator and clears the stored
 * values for the mode.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Reflection;
using System.Xml.Serialization;

using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.DataAccess.UDC;
using Evtetro.WMS.Desktop.DataAccess.Settings;

using Xamarin.Forms;
using XLabs;
using XLabs.Forms.Controls;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using Acr.UserDialogs;
using Honeywell.AIDC.CrossPlatform;

using Color = Xamarin.Forms.Color;
using StackLayout = Xamarin.Forms.StackLayout;
using ImageButton = XLabs.Forms.Controls.ImageButton;
using Plugin.CurrentActivity;
using Android.Webkit;
using Android.Content;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        protected DataAccess.PrintConfig.LabelPrintMethod holdPrintMethod;
        /// <summary>
        /// Matches six groups of two hex digits, each of the first five optionally followed by ':'
        /// or '-'; for example "00:1A:2B:3C:4D:5E", "00-1A-2B-3C-4D-5E" and "001A2B3C4D5E" all
        /// match.
        /// </summary>
        public const string ValidatorInvalidMacAddress = @"^([0-9A-Fa-f]{2}[:-]?){5}([0-9A-Fa-f]{2})$";

        protected string CurrentBatchComment { get; set; }

        public string CurrentStageLocation = string.Empty;

        public DateTime? _ExpirationDate = null;
        /// <summary>
        /// Lets a caller await an expiration date that another piece of code supplies later by
        /// completing this source.
        /// </summary>
        public TaskCompletionSource<DateTime?> tcsExpDate;

        public string _VendorLot = null;

        public decimal WeightScanned = 0;
        /// <summary>
        /// Starts as DoNotPromptForQty until a screen changes it.
        /// </summary>
        protected GS1QtyPromptType GS1QtyPrompt = GS1QtyPromptType.DoNotPromptForQty;

        private bool isDisplayingError = false;

        public string TrackingNo { get; set; }

        /// <summary>
        /// Lets a caller await a tracking number that is supplied later by completing this source.
        /// </summary>
        public TaskCompletionSource<String> tcsTrackingNo;
        /// <summary>
        /// True when Key, upper-cased, contains "REVIEW", so "Review" and "review" both match; Key
        /// must be set before this is read.
        /// </summary>
        public bool IsReviewApp
        {
            get
            {
                return Key.ToUpper().Contains("REVIEW");
            }
        }
        public CurrentItemModel CurrentItem = null;
        protected int QtyScanned = 0;
        protected int QtyScannedEach = 0;
        protected bool SkipClosingPrompt = false;
        protected ShippedAllocation CurrentShippedAllocation = null;

        public bool bIsValidating = false;

        //-- the current count of all generic list of objects
        public int ListCount = 0;

        public POPrintData POPrintData;
        public SOPrintData SOPrintData;
        public ITPrintData ITPrintData;
        public PalletPrintData PltPrintData;

        public PrintLabelType PrintLabelMethod = PrintLabelType.PRINTER_BUTTON_MENU;
        public bool PreviousBoxEnabled { get; set; }

        public POInfoSet CurrentPurchaseOrder = null;
        public SalesOrder CurrentSalesOrder = null;
        public SalesOrder CurrentInvoice = null;
        public RMA CurrentRMA = null;
        public SOInfoSet CurrentTrxOrder = null;
        public PalletInfoSet CurrentPallet = null;
        public Bill CurrentBill = null;
        public TransactionCode TranCode = TransactionCode.NONE;
        public WavePickLine _CurrentPickLine = null;
        public POContainer CurrentContainer = null;

        /// <summary>
        /// These three properties cast the current profile's stored integer to the enum on every
        /// read, so a profile change takes effect the next time the property is read.
        /// </summary>
        public KitProcessMethod ShipSalesKit => (KitProcessMethod)DeviceSettings.CurrentProfile.AllowSalesOrderShippingSalesKitOptions;
        public PalletPickingOptions PalletPickingMode => (PalletPickingOptions)DeviceSettings.CurrentProfile.AllowSalesOrderPalletPickingOptions;
        public KitProcessMethod InvoiceSalesKit => (KitProcessMethod)DeviceSettings.CurrentProfile.AllowSalesOrderInvoicingSalesKitOptions;
        /// <summary>
        /// Maps the user's WMS profile setting to an option: 1 is BillOnly, 2 is ComponentsOnly, 3
        /// is Both, and any other value, including 0, gives None. This reads
        /// CurrentUser.WMSProfile, not DeviceSettings.CurrentProfile as the properties above do.
        /// </summary>
        public BOMScanEachOptions BOMScanEach
        {
            get
            {
                BOMScanEachOptions value = BOMScanEachOptions.None;
                switch (DeviceSettings.CurrentUser.WMSProfile.AllowBillOfMaterialsScanEachOptions)
                {
                    case 1: value = BOMScanEachOptions.BillOnly; break;
                    case 2: value = BOMScanEachOptions.ComponentsOnly; break;
                    case 3: value = BOMScanEachOptions.Both; break;
                    default: break;
                }
                return value;
            }
        }

        public string Key;
        public ApplicationMode Mode;
        public string CurrentContainerID { get; set; }
        private PrintFactory _printFactory;

        public bool IsSerialRangeMode = false;
        public FieldAction FieldActionSerialRange;

        #region Init
        #region Declarations
        private ScrollView _scrollview;

        /// <summary>
        /// Fixed row positions, 0 to 4, of the page's grid.
        /// </summary>
        public const int RowIndexHeader = 0;
        public const int RowIndexIndicator = 1;
        public const int RowIndexBody = 2;
        public const int RowIndexInfoBar = 3;
        public const int RowIndexToolbar = 4;

        private Field _CurrentField = null;

        private Grid _mainGrid;
        private StackLayout _toolBar;
        private Grid _headerGrid;
        private ImageButton _Enterbutton, _HideButton, _ShowButton, _abc;
        private StackLayout _overflowMenu;
        private Frame _shadow;
        private StackLayout _menuStack;

        private string _fieldName;
        #endregion
        #endregion

        #region Events
        private Boolean _mousedown;
        private DateTime _mouseTime;

        private FieldAction _holdEnterAction;
        #endregion
        /// <summary>
        /// Each overload reaches SetAliasUOMInt; the dynamic overload binds the argument at run
        /// time, so it fails unless the value can convert to CurrentItemModel.
        /// </summary>
        public virtual void SetAliasUOM(dynamic item)
        {
            SetAliasUOMInt(item);
        }
        public virtual void SetAliasUOM(POItemLines item)
        {
            // Assigning to a CurrentItemModel local converts the line before it is passed on.
            CurrentItemModel dItem = item;
            SetAliasUOMInt(dItem);
        }
        public virtual void SetAliasUOM(ItemInfoSet item)
        {
            CurrentItemModel dItem = item;
            SetAliasUOMInt(dItem);
        }
        public virtual void SetAliasUOM(CurrentItemModel item)
        {
            SetAliasUOMInt(item);
        }
        public virtual void SetAliasUOM(CurrentItemModel item, bool defaultQtyZero)
        {
            SetAliasUOMInt(item, defaultQtyZero);
        }
        /// <summary>
        /// Sets the UOM field to the item's standard unit first, then replaces it with the alias
        /// description when alias conversion applies. The call order matters: _CurrentUOM starts
        /// with a ConversionFactor of UomEachQty and both conversions set to 1, and the alias
        /// branch overwrites them.
        /// </summary>
        private void SetAliasUOMInt(CurrentItemModel item, bool defaultQtyZero = false)
        {
            try
            {
                // The runtime type is used to check by reflection whether the item has
                // AliasDescription and AliasQty properties.
                var k = item.GetType();

                CurrentField = GetField("UOM");

                _CurrentUOM = new UnitOfMeasure()
                {
                    UOM = item.StandardUnitOfMeasure,
                    UOMType = UnitOfMeasure.Type.Standard,
                    ConversionFactor = item.UomEachQty,
                    PopulateConversion = 1,
                    DisplayConversion = 1
                };
                CurrentField.Value = CurrentUOM = _CurrentUOM.UOM;
                //
                if (k.GetProperty("AliasDescription") != null && k.GetProperty("AliasQty") != null && item.AliasQty > 0 && (item.AliasQty != (defaultQtyZero ? 0 : 1) || (!ExtensionMethod.IsNullOrEmpty(CurrentAliasCode) && CurrentAliasCode != item.ItemCode)))
                {
                    // The non-short-circuit & evaluates all three conditions: a non-empty alias
                    // code, CurrentItem.Valuation not containing "6", and a non-empty alias
                    // description.
                    UseAliasConversionQty = !CurrentAliasCode.Equals(string.Empty) & !CurrentItem.Valuation.Contains("6") &
                                            !ExtensionMethod.NullToEmptyString(item.AliasDescription).Equals(string.Empty);
                }
                else
                    UseAliasConversionQty = false;
                //
                if (UseAliasConversionQty)
                {

                    CurrentField.Value = item.AliasDescription;
                    _CurrentUOM.ConversionFactor = item.AliasQty;
                    // The conversions use CurrentItem.UomEachQty, not the passed item. With
                    // UomEachQty 12 and AliasQty 6, DisplayConversion is 12 / 6 = 2 and
                    // PopulateConversion is 6 / 12, the inverse.
                    _CurrentUOM.DisplayConversion = CurrentItem.UomEachQty / _CurrentUOM.ConversionFactor;
                    _CurrentUOM.PopulateConversion = _CurrentUOM.ConversionFactor / CurrentItem.UomEachQty;
                }
            }
            catch (Exception ex)
            {
            }
        }
        #region Methods

        #region Batch
        /*
         * Batch Lookup and Proceed
         */
        public async void BoxProceed() => await BoxProceedAsync();
        public virtual async Task BoxProceedAsync()
        {
            CurrentField = GetField("Box");
            // The query runs on a worker thread via Task.Run so the UI thread stays responsive
            // while it waits.
            QueryResult result = await Task.Run(() => QueryProc.BoxLookup(CurrentField.Value));
            if (result == null)
            {
                // On a null result the previous value is set to the current scan, and the alert
                // gets a null message because result is null here.
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("ItemLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        /// <summary>
        /// Starts BatchLookupAsync without awaiting it, so the caller continues at once.
        /// </summary>
        public void BatchLookup() => BatchLookupAsync();
        public virtual async Task BatchLookupAsync()
        {
            // Runs two queries on the same scanned value: a batch lookup that decides success, and
            // an item lookup that refreshes CurrentItem and the batch comment.
            CurrentField = GetField("Batch");
            QueryResult result = await Task.Run(() => QueryProc.BatchLookup(CurrentField.Value));
            //--requery
            CurrentItem = await Task.Run(() => QueryProc.ItemLookup(CurrentField.Value));
            //-- make sure we can name it currentbatch but we get the batchcomment from item
            CurrentBatchComment = CurrentItem?.BatchComment;
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BatchLookup Failed", result?.Message);
            }
            else
            {
                // Even on a found batch the page stays open unless both batch-comment checks pass.
                if (!CheckBatchrequireComments() || !CheckForValidBatchComment())
                    return;

                ((ContentPage)this).Close();
            }
        }
        /// <summary>
        /// The empty-prompt check must pass before the async handler starts; the returned Task is
        /// not awaited.
        /// </summary>
        public void BatchProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                BatchProceedAsync();
        }
        /// <summary>
        /// Accepts a batch scan. Without a batch comment it checks the manufacture date and
        /// available quantity and then continues. With a comment it first shows the comment and
        /// continues only after the user confirms.
        /// </summary>
        public virtual async Task BatchProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (!await Validation((object)CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            CurrentField.Value = Localization.Trim(CurrentField.Value);

            // Nullable: when CurrentItem is null this is null. Then "== 0" is false, so the
            // no-comment path goes straight to BatchCommentProceedAsync, while "> 0" is also
            // false, so the comment path reports "No Available Qty".
            var existingQty = CurrentItem?.Qty;
            if (string.IsNullOrEmpty(CurrentBatchComment)) //-- When there is no batch comment, proceed.
            {
                if (!CheckForValidMfgDate())
                    return;

                // A quantity of exactly 0 sets the error code and alerts; any other quantity,
                // including null, continues.
                if (existingQty == 0)
                {
                    LibSecurity.ErrorCode = SecurityCodes.ErrorCodeType.INVALID_SERIAL;
                    await SendAlert("LOT-SERIAL ISSUE", "No Available Qty");
                }
                else
                {
                    await BatchCommentProceedAsync();
                }
            }
            else
            {
                if (existingQty > 0)
                {
                    // Confirm is not awaited, so this method returns before the user answers; the
                    // continuation runs in the callbacks.
                    DialogService.Instance().Confirm(

                    messageTitle: "Information",
                    message: CurrentBatchComment,
                    confirmText: "OK",
                    onSuccess: delegate ()
                    {
                        this.Notifier(DialogService.Instance().ReturnResult());

                        // The continuation is posted to the main thread because it touches page
                        // fields and UI from the dialog callback.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            BatchCommentProceedAsync();
                        });
                    },
                    onFailure: delegate ()
                    {
                        // Cancelling only reports the dialog result; the batch is not processed
                        // further.
                        Notifier(DialogService.Instance().ReturnResult());
                    });
                }
                else
                {
                    LibSecurity.ErrorCode = SecurityCodes.ErrorCodeType.INVALID_SERIAL;
                    await SendAlert("LOT-SERIAL ISSUE", "No Available Qty");
                }
            }
        }
        public void BatchNext()
        {
            // The screen is locked before BatchNextAsync starts; the base BatchNextAsync body is
            // empty, so the work and the release of the lock are left to the override.
            DesktopClient.LockScreen("Loading... Please wait", true);
            BatchNextAsync();
        }
        /// <summary>
        /// Empty hook that BatchProceedAsync calls once a batch is accepted; screens override it.
        /// </summary>
        public virtual async Task BatchCommentProceedAsync()
        {
        }
        public void BatchCommentProceed()
        {
            BatchCommentProceedAsync();
        }
        public virtual async Task BatchNextAsync()
        {
        }
        /*
         * Bin Lookup & Proceed
         */
        public void BinLookup() => BinLookupAsync();
        public virtual async Task BinLookupAsync()
        {
            // Unlike BoxProceedAsync and BatchLookupAsync, this uses whichever field is current
            // instead of selecting one by name.
            CurrentField.PreviousValue = CurrentField.Value;
            QueryResult result = await Task.Run(() => QueryProc.BinLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BinLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void BinProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                BinProceedAsync();
        }
        /// <summary>
        /// Validation receives the value as scanned, not upper-cased, unlike the bin-to and
        /// bin-from handlers, which validate the upper-cased text.
        /// </summary>
        public virtual async Task BinProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            CurrentField.Value = CurrentField.Value.ToUpper();
            // The value is stored upper-cased but before trimming, so the stored copy can keep
            // surrounding characters that the trim below removes from the field.
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            CurrentField.Value = Localization.Trim(CurrentField.Value);
            // The field is trimmed again only when CheckForEmptyPrompt accepts the trimmed text.
            if (CheckForEmptyPrompt(CurrentField.Value.Trim()))
                CurrentField.Value = CurrentField.Value.Trim();
        }

        /*
         * Bin To Lookup & Proceed
         */
        public void BinToLookup() => BinToLookupAsync();
        /// <summary>
        /// Same bin query as BinLookupAsync, applied to the destination-bin field.
        /// </summary>
        public virtual async Task BinToLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;
            QueryResult result = await Task.Run(() => QueryProc.BinLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BinLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void BinToProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                BinToProceedAsync();
        }
        /// <summary>
        /// Validates the upper-cased value; on failure nothing is stored and the field keeps the
        /// text as typed.
        /// </summary>
        public virtual async Task BinToProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (!await Validation((object)CurrentField.Value.ToUpper(), CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            CurrentField.Value = Localization.Trim(CurrentField.Value);

            if (CheckForEmptyPrompt(CurrentField.Value.Trim()))
                CurrentField.Value = CurrentField.Value.Trim();
        }

        /*
         * Bin From Lookup & Proceed
         */
        public void BinFromLookup() => BinFromLookupAsync();
        /// <summary>
        /// Same bin query as BinLookupAsync, applied to the source-bin field.
        /// </summary>
        public virtual async Task BinFromLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;
            QueryResult result = await Task.Run(() => QueryProc.BinLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BinLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void BinFromProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                BinFromProceedAsync();
        }
        /// <summary>
        /// Follows the same steps as BinToProceedAsync: validate the upper-cased text, then store
        /// and trim.
        /// </summary>
        public virtual async Task BinFromProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (!await Validation((object)CurrentField.Value.ToUpper(), CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            CurrentField.Value = Localization.Trim(CurrentField.Value);

            if (CheckForEmptyPrompt(CurrentField.Value.Trim()))
                CurrentField.Value = CurrentField.Value.Trim();
        }
        #endregion
        #region IR
        public void ItemLookup() => ItemLookupAsync();
        public virtual async Task ItemLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;
            QueryResult result = await Task.Run(() => QueryProc.ItemLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("LOOKUP Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void ItemProceed()
        {
            // Passes the prompt name "Item" to the empty check, where most handlers here pass an
            // empty string.
            if (CheckForEmptyPrompt("Item"))
                ItemProceedAsync();
        }
        /// <summary>
        /// Starts ShipViaLookupAsync without awaiting it.
        /// </summary>
        public void ShipViaLookup() => ShipViaLookupAsync();
        public virtual async Task ShipViaLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;

            //--requery
            QueryResult result = await Task.Run(() => QueryProc.ShipViaLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("LOOKUP Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void ShipViaProceed() => ShipViaProceedAsync();
        /// <summary>
        /// When the Ship Via field is null, its previous value is restored before validation, so an
        /// empty rescan re-submits the last accepted value.
        /// </summary>
        public virtual async Task ShipViaProceedAsync()
        {
            CurrentField = GetField("Ship Via");

            if (GetField("Ship Via").Value == null)
                GetField("Ship Via").Value = GetField("Ship Via").PreviousValue;

            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            //Make the value available globally
            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
        }
        public void TrackingProceed() => TrackingProceedAsync();
        /// <summary>
        /// Validates the Tracking field, then upper-cases it and stores it; there is no trim or
        /// empty-prompt step.
        /// </summary>
        public virtual async Task TrackingProceedAsync()
        {
            CurrentField = GetField("Tracking");

            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            //Make the value available globally
            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
        }
        /// <summary>
        /// The base version always throws, so any screen that wires ItemProceed must override this.
        /// </summary>
        public virtual Task ItemProceedAsync()
        {
            throw new Exception("Override not implemented");
        }
        /// <summary>
        /// The base version always throws; only screens that pass a line key override it.
        /// </summary>
        public virtual Task ItemProceedAsync(string linekey)
        {
            //--this should only be overrided in the void sales order so it can identify line to be voided sku#
            throw new Exception("Override not implemented");
        }

        public void LotLookup() => LotLookupAsync();
        public virtual async Task LotLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;
            //--requery
            QueryResult result = await Task.Run(() => QueryProc.LotLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("LotLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }

        public void LotProceed()
        {
            if (CheckForEmptyPrompt("Lot"))
                LotProceedAsync();
        }
        /// <summary>
        /// After validation, when CheckMfrDate returns SHOW the user is asked for a date, and the
        /// answer is stored as CurrentItem.LastExpirationDate before the lot is stored.
        /// </summary>
        public virtual async Task LotProceedAsync()
        {
            this.ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            //See if the item is a manufactured lottable or item and if we want mfg date
            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            //See if we need a date
            if (CheckMfrDate() == FieldAction.SHOW)
            {
                // The date dialog is started on a worker thread and awaited, so the stored value
                // is whatever the dialog returns, including null.
                var date = Task.Run(() => DialogService.Instance().ExpirationDateEntryAsync());
                CurrentItem.LastExpirationDate = await date;
            }

            //Make the value available globally
            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
        }

        public void SerialLookup() => SerialLookupAsync();
        public virtual async Task SerialLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;
            //--requery
            QueryResult result = await Task.Run(() => QueryProc.SerialLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("SerialLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }

        public void SerialProceed()
        {
            if (CheckForEmptyPrompt("Serial"))
                SerialProceedAsync();
        }
        /// <summary>
        /// Selects the Serial field by name and skips ShowField and the previous-value step that
        /// the lot handler performs.
        /// </summary>
        public virtual async Task SerialProceedAsync()
        {
            CurrentField = GetField("Serial"); ;

            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            //Make the value available globally
            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
        }

        public void LotSerialLookup() => LotSerialLookupAsync();
        public virtual async Task LotSerialLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;

            //--requery
            QueryResult result = await Task.Run(() => QueryProc.LotSerialLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("Lot Serial Lookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }

        public void LotSerialProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                LotSerialProceedAsync();
        }
        /// <summary>
        /// Same steps as LotProceedAsync, then it posts right away with no further prompt.
        /// </summary>
        public virtual async Task LotSerialProceedAsync()
        {
            //Logic for Lot Serial Scan Page
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            //See if the item is a manufactured lottable or item and if we want mfg date
            if (!await Validation(CurrentField.Value, CurrentField.ID, CurrentField.GetType().ToString()))
                return;

            //See if we need a date
            if (CheckMfrDate() == FieldAction.SHOW)
            {
                var date = Task.Run(() => DialogService.Instance().ExpirationDateEntryAsync());
                CurrentItem.LastExpirationDate = await date;
            }

            //Make the value available globally
            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            //Proceed to post
            PostAsync();
        }
        #endregion
        #region OP
        public void SOLookup() => SOLookupAsync();
        /// <summary>
        /// Uses the transfer-order query for the order field and, unlike the other lookups, does
        /// not record the previous value before querying.
        /// </summary>
        public virtual async Task SOLookupAsync()
        {
            //Populate all the TranInfo environment variables
            QueryResult result = await Task.Run(() => QueryProc.TransferOrderLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("SOLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void SOProceed() { if (CheckForEmptyPrompt(string.Empty)) SOProceedAsync(); }
        public virtual async Task SOProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            // validate
            if (!await Validation((object)this.CurrentField.Value, this.CurrentField.ID))
            {
                return;
            }

            CurrentField.Value = CurrentField.Value.ToUpper();
            KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

            this.CurrentField.Value = Localization.Trim(this.CurrentField.Value);
            if (CheckForEmptyPrompt(this.CurrentField.Value.Trim()))
                this.CurrentField.Value = this.CurrentField.Value.Trim();
        }

        public void POLookup() => POLookupAsync();
        public virtual async Task POLookupAsync()
        {
            QueryResult result = await Task.Run(() => QueryProc.PurchaseOrderLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("PO Lookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void POProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                POProceedAsync();
        }
        /// <summary>
        /// A failed validation does not stop this handler: only storing and trimming are skipped,
        /// and CheckInputsAsync runs either way.
        /// </summary>
        public virtual async Task POProceedAsync()
        {
            this.ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (await Validation(CurrentField.Value, CurrentField.ID))
            {
                KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
                CurrentField.Value = Localization.Trim(CurrentField.Value);
            }

            await CheckInputsAsync();
        }

        public void PalletLookup() => PalletLookupAsync();
        /// <summary>
        /// Selects the Pallet ID field by name before recording the previous value and querying, so
        /// it works whatever field was current.
        /// </summary>
        public virtual async Task PalletLookupAsync()
        {
            CurrentField = GetField("Pallet ID");
            CurrentField.PreviousValue = CurrentField.Value;

            //If we get nothing back, leave the fields as they are and respond with invalid
            QueryResult result = await Task.Run(() => QueryProc.PalletLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("PalletSourceLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void PalletProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                PalletProceedAsync();
        }
        /// <summary>
        /// As in POProceedAsync, CheckInputsAsync runs whether or not validation passed.
        /// </summary>
        public virtual async Task PalletProceedAsync()
        {
            this.ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (await Validation(CurrentField.Value, CurrentField.ID))
            {
                KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
                CurrentField.Value = Localization.Trim(CurrentField.Value);
            }

            await CheckInputsAsync();
        }
        /// <summary>
        /// PalletNextAsync and NextPalletAsync are empty hooks that screens override.
        /// </summary>
        public void PalletNext() => PalletNextAsync();
        public virtual async Task PalletNextAsync()
        {
        }

        public void NextPallet() => NextPalletAsync();
        public virtual async Task NextPalletAsync()
        {
        }

        public void PalletLookupPaged() => PalletLookupPagedAsync();
        /// <summary>
        /// Same as PalletLookupAsync but uses the paged pallet query.
        /// </summary>
        public virtual async Task PalletLookupPagedAsync()
        {
            CurrentField = GetField("Pallet ID");
            CurrentField.PreviousValue = CurrentField.Value;

            //If we get nothing back, leave the fields as they are and respond with invalid
            QueryResult result = await Task.Run(() => QueryProc.PalletLookupPaged(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("PalletSourceLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void PalletTypeLookup() => PalletTypeLookupAsync();
        /// <summary>
        /// Selects the Pallet Type field by name and runs the pallet-type query.
        /// </summary>
        public virtual async Task PalletTypeLookupAsync()
        {
            CurrentField = GetField("Pallet Type");
            CurrentField.PreviousValue = CurrentField.Value;

            //If we get nothing back, leave the fields as they are and respond with invalid
            QueryResult result = await Task.Run(() => QueryProc.PalletTypeLookup(CurrentField.Value));

            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("PalletTypeLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }

        public void PalletTypeProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                PalletTypeProceedAsync();
        }
        /// <summary>
        /// The upper-cased value is validated, but the original case is stored, and trimming and
        /// CheckInputsAsync run even when validation fails.
        /// </summary>
        public virtual async Task PalletTypeProceedAsync()
        {
            ShowField(this.CurrentField);
            CurrentField.PreviousValue = CurrentField.Value;

            if (await Validation(CurrentField.Value.ToUpper(), CurrentField.ID))
                KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);
            CurrentField.Value = Localization.Trim(CurrentField.Value);

            await CheckInputsAsync();
        }


        public void PalletDescProceed() => PalletDescProceedAsync();
        /// <summary>
        /// Empty hook for the pallet description prompt.
        /// </summary>
        public virtual async Task PalletDescProceedAsync()
        {
        }

        /// <summary>
        /// Calls the parameterless PostAsync overload.
        /// </summary>
        public void Post() => PostAsync();
        /// <summary>
        /// Reads the transaction code saved under this page's Key, with NONE as the fallback, and
        /// sends it to the Mediator as POSTTRN and then MENUPOST. The POSTTRN response is not
        /// inspected; only the MENUPOST response decides success.
        /// </summary>
        public virtual async Task PostAsync()
        {
            TranCode = (TransactionCode)this.GetPreference(Key, "trncode", (int)TransactionCode.NONE);
            string Trn = TranCode.Encode();
            await Task.Run(() => Mediator.SendCommand(ClientFunction.POSTTRN, Trn));
            // .Result blocks the calling thread until the MENUPOST command finishes.
            CommandResponse response = Task.Run(() => Mediator.SendCommand(ClientFunction.MENUPOST, Trn)).Result;

            // On failure the stored field values are kept, so the user can retry without
            // rescanning.
            if (!response.OK)
            {
                await SendAlert("LocTran Post Failed", response.ResponseValue);
                return;
            }

            await SendAlert("Post Successful", response.ResponseValue, warn: false);
            // Clears the field values and last-used values for the current mode, then resets the
            // current user's last "Item ID" to empty before the mode's storage action runs.
            KeyValue.DeleteFieldValues(Mode);
            KeyValue.DeleteLast(Mode);

            KeyValue.UpsertLast("Item ID", "", DeviceSettings.CurrentUser.ID);
            postStorageAction(Mode);
        }
        /// <summary>
        /// Empty overload with a warn flag; the parameterless overload is the one Post and
        /// LotSerialProceedAsync reach.
        /// </summary>
        public virtual async Task PostAsync(bool warn = true)
        {
        }
        /*
         *  Warehouse From/To Methods
         */
        public void WarehouseFromLookup() => WarehouseFromLookupAsync();
        /// <summary>
        /// Looks up the source warehouse with the bin query.
        /// </summary>
        public virtual async Task WarehouseFromLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;

            //--requery
            QueryResult result = await Task.Run(() => QueryProc.BinLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BinLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void WarehouseFromProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                WarehouseFromProceedAsync();
        }
        /// <summary>
        /// Any exception is caught and discarded, so a failure here leaves the field as it was at
        /// that point without alerting.
        /// </summary>
        public virtual async Task WarehouseFromProceedAsync()
        {
            try
            {
                this.ShowField(this.CurrentField);
                CurrentField.PreviousValue = CurrentField.Value;
                if (!await Validation((object)this.CurrentField.Value.ToUpper(), this.CurrentField.ID, this.CurrentField.GetType().ToString()))
                    return;

                CurrentField.Value = CurrentField.Value.ToUpper();
                KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

                this.CurrentField.Value = Localization.Trim(CurrentField.Value);
                // see if either is blank, if its not close and proceed
                if (CheckForEmptyPrompt(this.CurrentField.Value.Trim()))
                    this.CurrentField.Value = this.CurrentField.Value.Trim();
            }
            catch (Exception)
            {
                ;
            }
        }
        public void WarehouseToLookup() => WarehouseToLookupAsync();
        /// <summary>
        /// Looks up the destination warehouse with the transfer-order query, and on a null result
        /// alerts under the "BinLookup Failed" title.
        /// </summary>
        public virtual async Task WarehouseToLookupAsync()
        {
            CurrentField.PreviousValue = CurrentField.Value;

            //--requery
            QueryResult result = await Task.Run(() => QueryProc.TransferOrderLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value;
                await SendAlert("BinLookup Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }
        public void WarehouseToProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                WarehouseToProceedAsync();
        }
        /// <summary>
        /// Same steps as WarehouseFromProceedAsync, with exceptions likewise caught and discarded.
        /// </summary>
        public virtual async Task WarehouseToProceedAsync()
        {
            try
            {

                this.ShowField(this.CurrentField);
                CurrentField.PreviousValue = CurrentField.Value;

                if (!await Validation((object)this.CurrentField.Value.ToUpper(), this.CurrentField.ID, this.CurrentField.GetType().ToString()))
                    return;

                CurrentField.Value = CurrentField.Value.ToUpper();
                KeyValue.UpsertLast(CurrentField.ID, CurrentField.Value);

                this.CurrentField.Value = Localization.Trim(CurrentField.Value);

                // see if either is blank, if its not close and proceed
                if (CheckForEmptyPrompt(this.CurrentField.Value.Trim()))
                    this.CurrentField.Value = this.CurrentField.Value.Trim();
            }
            catch (Exception ex)
            {
                ;
            }
        }
        public void WarehousePreconditionValidator() => WarehousePreconditionValidatorAsync();
        /// <summary>
        /// Empty hook for warehouse precondition checks.
        /// </summary>
        public virtual async Task WarehousePreconditionValidatorAsync()
        {
        }

        public void UOMLookup() => UOMLookupAsync();
        /// <summary>
        /// Selects the UOM field by name, then runs the unit-of-measure query on its value.
        /// </summary>
        public virtual async Task UOMLookupAsync()
        {
            CurrentField = GetField("UOM");
            CurrentField.PreviousValue = CurrentField.Value;

            //--requery
            QueryResult result = await Task.Run(() => QueryProc.UOMLookup(CurrentField.Value));
            if (result == null)
            {
                CurrentField.PreviousValue = CurrentField.Value; 
                await SendAlert("LOOKUP Failed", result?.Message);
            }
            else
            {
                ((ContentPage)this).Close();
            }
        }

        /// <summary>
        /// Runs UOMProceedAsync only when the empty-prompt check passes; the Task is not awaited.
        /// </summary>
        public void UOMProceed()
        {
            if (CheckForEmptyPrompt(string.Empty))
                UOMProceedAsync();
        }
        #endregion
        #endregion
    }
}
