/*
 * Runs the packing screen of a scanning client. Init builds the input fields, sets the URL that
 * transactions are posted to, and clears any leftover orders. After each quantity, lot, serial or
 * bin entry, QuantitySerialProceedAsync refreshes the shipped/ordered display and picks which
 * prompt takes input next. CheckNextBox asks the server for the next box number and saves the old
 * one in _PrevPackageNo, and NextBoxAsync reads that value when it attaches a tracking number to
 * the box just closed. SetAliasUOM builds _CurrentUOM, and QuantitySerialProceedAsync uses its
 * DisplayConversion to scale quantities for display.
 */
using System;
using Plugin.TextToSpeech;
using Newtonsoft.Json;
using RestSharp.Portable;
using RestSharp.Portable.HttpClient;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Extensions;
using Evtetro.WMS.Desktop.Services;
using System.Collections.Generic;
using System.Linq;
using Plugin.Vibrate;
using XLabs.Forms.Controls;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;
using static Evtetro.WMS.Desktop.DataAccess.UnitOfMeasure;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Implements Shipping Application's UI
    /// </summary>
    public partial class ShippingApplication : EvtetroApplication
    {
        protected SortableBindingList<SalesOrderLookup> _orders = new SortableBindingList<SalesOrderLookup>();
        protected SalesOrderService _service;
        public SOItemLines CurrentItem;
        protected string _BillComplete = string.Empty;
        protected List<SOItemLines> _soItems = new List<SOItemLines>();
        protected bool PalletRequired;
        protected int AlwaysPrintLabels;
        protected bool PrintLabels;
        protected Field _ItemField;
        protected bool IsSwitchingLabel;
        protected bool IsFromPalletMode;
        protected bool _yestoall;
        protected Field _palletItemField;
        protected bool _AllowUpdateTrackNo;
        protected bool _DoPostAfterUpdateTrackNo;
        /// <summary>
        /// True only when no pallet is in use or selected, flag zone and job ops are both off, the
        /// profile allows bin-first packing and the warehouse is multi-bin. When it is true,
        /// QuantitySerialProceedAsync keeps CurrentBinCode so the next item uses the same bin.
        /// </summary>
        protected virtual bool AllowSalesOrderPackingBinFirst => !this.UsePallet && this.CurrentPallet == null && !DeviceSettings.HasFlagZone && !DeviceSettings.HasJobOps && DeviceSettings.CurrentProfile.AllowSalesOrderPackingBinFirst && DeviceSettings.CurrentWarehouse.IsMultiBin;

        /// <summary>
        /// Uses "Shipping" as both title and key, in one-by-one mode. Both constructors create the
        /// order service and an empty action list.
        /// </summary>
        public ShippingApplication()
          : base("Shipping", "Shipping", ApplicationMode.OneByOne)
        {
            this._service = new SalesOrderService();
            this.Actions = new List<FieldAction>();
        }

        public ShippingApplication(string title, string key, ApplicationMode mode)
          : base(title, key, mode)
        {
            this._service = new SalesOrderService();
            this.Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);
            this.ShowsScanEach = DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingScanningInEaches;
            this.ShowsScanEachOption = DeviceSettings.CurrentProfile.AllowSalesOrderPackingScanEachOptions;
            this.IsSerialRangeMode = false;
            this.TranCode = ExtensionMethod.TransactionCode.Shipping;
            this.GS1QtyPrompt = (EvtetroApplication.GS1QtyPromptType)DeviceSettings.CurrentProfile.AllowShippingQuantityFromGS1Scan;
            // The fields are created before CurrentField is activated at the end of Init.
            this.CreateInputFields();
            this.PrintLabelMethod = EvtetroApplication.PrintLabelType.Item;
            this.UsePallet = false;
            // User and company ERP codes are URL-escaped, and a null company code is sent as an
            // empty string.
            this.PostUrl = string.Format("Shipping/ProceedShippingTran?userID={0}&companyCode={1}", (object)ExtensionMethod.ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode), (object)ExtensionMethod.ToUrlFriendly(ExtensionMethod.NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode)));
            // With send-to-invoice enabled the post URL is left empty.
            if (DeviceSettings.HasSendToInvoice)
                this.PostUrl = string.Empty;
            this.Shippers.Clear();
            this._orders.Clear();
            await Task.Delay(100);
            DesktopClient.ActivateInputFor(this.CurrentField);

        }

        public override async Task NextBoxAsync()
        {
            // Passing false makes CheckNextBox always accept the server's box number and move the
            // old number into _PrevPackageNo.
            await CheckNextBox(false);
            string str;
            // Clears both the on-screen text box and the field value so the new box starts with
            // empty input.
            DesktopClient.activeTextBox.Text = str = string.Empty;
            CurrentField.Value = str;
            if (DeviceSettings.HasModKey("WH_TrackingByBox"))
            {
                // With per-box tracking on, the tracking number is applied to _PrevPackageNo, the
                // box that was just closed, and only when one was entered.
                str = await GetTrackingNoAsync();
                TrackingNo = str;
                Console.WriteLine(TrackingNo);
                if (!ExtensionMethod.IsNullOrEmpty(this.TrackingNo))
                    await this.SetTrackingNumberForBoxAsync(this._PrevPackageNo);
            }
            DesktopClient.ActivateInputFor(this.CurrentField);
        }
        protected string _PrevPackageNo = string.Empty;

        /// <summary>
        /// Fetches the next box number from the server. On a server error it shows a message and
        /// returns false, and it returns true when the server sends no number. With initialCheck,
        /// the server value n is accepted only if PackageNo equals n-1, n-1 is at most 1, or
        /// PackageNo is below 1. It then shows n-1 as the current box. For example, PackageNo
        /// "0003" and server "0004" leave "0003" on screen, while server "0007" with PackageNo
        /// "0003" changes nothing.
        /// </summary>
        public override async Task<bool> CheckNextBox(bool initialCheck = true)
        {
            bool newBox = true;
            ResponseSet result = await DesktopClient.GetJsonAsync<ResponseSet>(string.Format("Shipping/GetNextBox?masUserID={0}&salesOrderNo={1}&companyCode={2}", (object)ExtensionMethod.ToUrlFriendly(DeviceSettings.CurrentUser.ERPCode), (object)ExtensionMethod.ToUrlFriendly(this.SONumber), (object)ExtensionMethod.ToUrlFriendly(ExtensionMethod.NullToEmptyString(DeviceSettings.CurrentCompany.ERPCode))), "", false, 60, CompressionRequestMode.Gzip);
            if (!string.IsNullOrEmpty(result.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Server Error", "The server was not able to check for the next box number.", false, false, false);
                return false;
            }
            if (!ExtensionMethod.IsNullOrEmpty(result.StringValue))
            {
                if (!initialCheck || ExtensionMethod.ToInt32(this.PackageNo) == ExtensionMethod.ToInt32(result.StringValue) - 1 || ExtensionMethod.ToInt32(result.StringValue) - 1 <= 1 || ExtensionMethod.ToInt32(this.PackageNo) < 1)
                {
                    this._PrevPackageNo = this.PackageNo;
                    this.PackageNo = result.StringValue;
                    // Steps back one box so the screen shows the box still being packed, formatted
                    // to four digits, e.g. 5 becomes "0005".
                    if (initialCheck && Convert.ToInt32(this.PackageNo) > 1)
                        this.PackageNo = (Convert.ToInt32(this.PackageNo) - 1).ToString("0000");
                }
                this.GetField("SONumber").Text = this.SONumber;
                this.GetField("Box").Value = GetField("Box").Text = this.PackageNo;
                DesktopClient.SpeakText(string.Format("The box has been set to {0}", (object)Extension.FormatForChars(PackageNo)));
                // Disabled when the server says "0001", or when PackageNo is non-empty and equals
                // the server value. After NextBoxAsync (initialCheck false) PackageNo equals the
                // server value, so the button turns off until another box is needed.
                NextBoxEnabled = !(result.StringValue == "0001") && (!(PackageNo != "") || !(PackageNo == result.StringValue));
                newBox = NextBoxEnabled;
            }
            return newBox;
        }

        /// <summary>
        /// Pallet lines still open; these decide whether a finished line sends the user back to the
        /// pallet prompt.
        /// </summary>
        protected List<UnresolvedLine> _unresolvedPalletItems = new List<UnresolvedLine>();

        /// <summary>
        /// Prints and updates the counts for the line just scanned, then moves focus to the next
        /// prompt. Most paths end with CheckNextBox, but the early returns in the serial branch
        /// skip it.
        /// </summary>
        public override async Task QuantitySerialProceedAsync(CurrentItemModel currentItem)
        {
            string serialLot = string.Empty;
            // Valuation containing "5" takes the lot code and "6" takes the serial; if both are
            // present the serial wins because it is assigned last.
            if (this.CurrentItem.Valuation.Contains("5"))
                serialLot = this.CurrentLotCode;
            if (this.CurrentItem.Valuation.Contains("6"))
                serialLot = this.CurrentSerial;
            // Print data is cached only outside serial range mode. Printing itself runs for the
            // Auto and Prompt methods.
            if (!this.IsSerialRangeMode)
                this.AddPrintDataToCache(serialLot, 0);
            if (DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Auto || DeviceSettings.PrinterConfig.PrintMethod == LabelPrintMethod.Prompt)
                await this.DoPrintAsync();
            if (DeviceSettings.HasJobOps)
                await this.UpdateBillComplete();
            decimal num1 = this.CurrentItem.QuantityShipped;
            // Open quantity is ordered minus back-ordered. An allocation, when present, replaces
            // both values with its scanned and allocated quantities.
            decimal num2 = this.CurrentItem.QuantityOrdered - this.CurrentItem.QuantityBackOrdered;
            if ((DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot) && this.CurrentShippedAllocation != null)
            {
                num1 = this.CurrentShippedAllocation.QtyScanned;
                num2 = this.CurrentShippedAllocation.QtyAllocated;
            }
            // Shows shipped/open in display units, e.g. shipped 5, ordered 10, back-ordered 2
            // gives "5/8", or "2.5/4" with a DisplayConversion of 0.5.
            this.GetField("QtyOrdShp").Value = string.Format("{0}/{1}", (object)(num1 * this._CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern), (object)(num2 * this._CurrentUOM.DisplayConversion).ToString(DeviceSettings.DigitPattern));
            if (this.CurrentItem.IsCatchWeight)
            {
                this.GetField("WeightScanned").Visible = true;
                this.GetField("WeightScanned").Value = this.WeightScanned.ToString(DeviceSettings.DigitPattern);
                this.GetField("QtyScanned").Visible = true;
                this.GetField("QtyScanned").Value = this.CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
            }
            // Without scan-each, the next prompt depends on what was just entered: a lot, a
            // serial, or a bin.
            if (!this.ScanEach)
            {
                this.CurrentField.Visible = false;
                DesktopClient.activeTextBox.Text = string.Empty;
                // After a lot, the lot code is cleared and input returns to the item or pallet
                // item prompt. With the finish-item button, input stays on Lot for another lot
                // instead.
                if (this.CurrentLotCode.Length > 0)
                {
                    this.CurrentLotCode = string.Empty;
                    this.CurrentField = this.GetField("Item");
                    if (this.IsFromPalletMode)
                        this.CurrentField = this.GetField("PalletItem");
                    if (DeviceSettings.HasFinishItemButton)
                    {
                        this.CurrentField = this.GetField("Lot");
                        this.CurrentField.Value = string.Empty;
                        DesktopClient.ActivateInputFor(this.CurrentField.Name);
                        await this.CheckNextBox();
                        return;
                    }
                }
                else if (this.CurrentSerial.Length > 0)
                {
                    // The line is fully shipped, and either over-shipment is not allowed or the
                    // item came from a pallet.
                    if (this.CurrentItem.QuantityShipped == this.CurrentItem.QuantityOrdered - this.CurrentItem.QuantityBackOrdered && (!DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments || this.IsFromPalletMode))
                    {
                        if (this.IsFromPalletMode && this.CurrentPallet != null && this.CurrentPallet.PalletItems != null)
                        {
                            // Goes back to the pallet prompt when no open unresolved line matches
                            // an item on the pallet, or when the pallet has no item with stock on
                            // hand. Otherwise it falls through to the item prompt.
                            if (!this._unresolvedPalletItems.Any<UnresolvedLine>(l =>
                                    this.CurrentPallet.PalletItems.Any<PalletItemLookup>(r => r.ItemCode == l.ItemCode) && l.QtyOrdered - l.QtyShipped > 0M)
                                || !this.CurrentPallet.PalletItems.Any<PalletItemLookup>(p => p.QuantityOnHand > 0M))
                            {
                                this.CurrentField = this.GetField("Pallet");
                                this.CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                                this.AdjustVisibleFields(this.CurrentField);
                                DesktopClient.ActivateInputFor(this.CurrentField);
                                return;
                            }
                        }
                        this.ReturnToItemPrompt(this.IsFromPalletMode ? "PalletItem" : "Item");
                        return;
                    }
                    // The allocation is fully scanned, so the user moves on to the next item.
                    if ((DeviceSettings.HasShipAllocated || DeviceSettings.HasShippingSkipLot) && this.CurrentShippedAllocation != null && num1 >= num2)
                    {
                        this.ReturnToItemPrompt(this.IsFromPalletMode ? "PalletItem" : "Item");
                        return;
                    }
                    // In serial range mode the Serial field is cleared for the next serial.
                    if (this.IsSerialRangeMode)
                    {
                        this.CurrentField = this.GetField("Serial");
                        this.AdjustVisibleFields("Serial");
                        this.CurrentField.Value = "";
                        DesktopClient.ActivateInputFor(this.CurrentField.Name);
                        return;
                    }
                    // Otherwise one more serial is counted and input stays on the current field
                    // for the next one.
                    this.QtyScanned++;
                    this.GetField("QtyScanned").Value = this.QtyScanned.ToString(DeviceSettings.DigitPattern);
                    if (this.CurrentItem.IsCatchWeight)
                    {
                        this.GetField("WeightScanned").Visible = true;
                        this.GetField("WeightScanned").Value = this.WeightScanned.ToString(DeviceSettings.DigitPattern);
                    }
                    this.CurrentField.Value = string.Empty;
                    // When lots are scanned at the item prompt and this line has a scanned lot or
                    // serial, the next scan goes to the item field instead.
                    if (DeviceSettings.HasScanLotAtItemPrompt && !ExtensionMethod.IsNullOrEmpty(this.CurrentItem.ScannedLotSerialNo))
                    {
                        this.CurrentField = this.GetField("Item");
                        this.CurrentField.Value = DesktopClient.activeTextBox.Text = string.Empty;
                        this.AdjustVisibleFields(this.CurrentField);
                    }
                    DesktopClient.ActivateInputFor(this.CurrentField.Name);
                    await this.CheckNextBox();
                    return;
                }
                else if (this.CurrentBinCode.Length > 0)
                {
                    // The bin is cleared unless bin-first packing applies. On this path
                    // CheckNextBox runs here and again at the end of the method.
                    if (!this.AllowSalesOrderPackingBinFirst)
                        this.CurrentBinCode = string.Empty;
                    await this.CheckNextBox();
                }
                this.ReturnToItemPrompt(this.IsFromPalletMode ? "PalletItem" : "Item");
            }
            else
            {
                // In scan-each mode every scan adds one each. The displayed count comes from
                // CurrentItem.QtyScanned.
                this.QtyScannedEach++;
                this.GetField("QtyScanned").Value = this.CurrentItem.QtyScanned.ToString(DeviceSettings.DigitPattern);
                this.GetField("QtyScanned").Visible = true;
                if (this.CurrentItem.IsCatchWeight)
                {
                    this.GetField("WeightScanned").Visible = true;
                    this.GetField("WeightScanned").Value = this.WeightScanned.ToString(DeviceSettings.DigitPattern);
                }
                // A fully shipped line without over-shipment returns to the item prompt.
                if (this.CurrentItem.QuantityShipped == this.CurrentItem.QuantityOrdered - this.CurrentItem.QuantityBackOrdered && !DeviceSettings.CurrentUser.WMSProfile.AllowSalesOrderPackingOverShipments)
                {
                    this.ReturnToItemPrompt(this.IsFromPalletMode ? "PalletItem" : "Item");
                    await this.CheckNextBox();
                    return;
                }
                else
                {
                    // Scan-each-item mode, or a "6" valuation, returns to the item prompt;
                    // otherwise input stays on the current field for the next each.
                    if (this.ScanEachItem || this.CurrentItem.Valuation.Contains("6") && this.ScanEach)
                        this.ReturnToItemPrompt(this.IsFromPalletMode ? "PalletItem" : "Item");
                    this.CurrentField.Value = string.Empty;
                    DesktopClient.ActivateInputFor(this.CurrentField.Name);
                }
            }
            await this.CheckNextBox();
        }

        protected decimal UomConversionFactor = decimal.One;

        /// <summary>
        /// Sets _CurrentUOM and the UOM field from the line's sales unit. By default one unit
        /// converts to UomEachQty eaches with no display or populate scaling. Any exception is
        /// swallowed, so whatever was set before the failure stays in place.
        /// </summary>
        public virtual void SetAliasUOM(SOItemLines item)
        {
            try
            {
                System.Type itemType = item.GetType();
                CurrentField = GetField("UOM");
                this._CurrentUOM = new UnitOfMeasure()
                {
                    UOM = item.SalesUnitOfMeasure,
                    UOMType = UnitOfMeasure.Type.Sales,
                    ConversionFactor = item.UomEachQty,
                    DisplayConversion = decimal.One,
                    PopulateConversion = decimal.One,
                    UseDisplayQtyUOM = false
                };
                this.CurrentField.Value = (this.CurrentUOM = item.SalesUnitOfMeasure);
                // Alias conversion requires both alias properties on the item's runtime type, a
                // positive AliasQty other than the default (0 or 1, depending on the setting), a
                // scanned alias code, a valuation without "6", and a non-empty alias description.
                // The non-short-circuit & evaluates all three of the last checks.
                this.UseAliasConversionQty = itemType.GetProperty("AliasDescription") != null && itemType.GetProperty("AliasQty") != null && item.AliasQty > decimal.Zero && item.AliasQty != (DeviceSettings.HasDefaultAliasQtyZero ? decimal.Zero : decimal.One) && (!this.CurrentAliasCode.Equals(string.Empty) & !this.CurrentItem.Valuation.Contains("6") & !item.AliasDescription.Equals(string.Empty));
                if (this.UseAliasConversionQty)
                {
                    this._CurrentUOM.UseDisplayQtyUOM = true;
                    this.CurrentField.Value = item.AliasDescription;
                    this._CurrentUOM.ConversionFactor = item.AliasQty;
                    // For example, UomEachQty 12 and AliasQty 4 give a DisplayConversion of 3 and
                    // a PopulateConversion of 1/3, so display quantities are tripled.
                    this._CurrentUOM.DisplayConversion = item.UomEachQty / this._CurrentUOM.ConversionFactor;
                    this._CurrentUOM.PopulateConversion = this._CurrentUOM.ConversionFactor / item.UomEachQty;
                }
                this.AdjustVisibleFields(this.CurrentField.Name);
            }
            catch (Exception)
            {
            }
        }

    }
}
