/*
 * Resolves scanned item aliases to item codes, builds combined delete prompts, and fills label
 * print data, along with small toggles used by the scanning pages. Alias lookup checks the cached
 * item list first and falls back to a server request, then shows a selection dialog when the match
 * is ambiguous. The chosen code is written into CurrentField. Print data objects are shared state:
 * AddPrintPODataToCache creates POPrintData and PltPrintData, so it must run before
 * AddGS1DataForPrint adds GS1 values to the PO or pallet objects.
 */
using System;
using AndroidDataManSDK.V2;
using Android.App;
using Android.OS;
using Java.Util.Concurrent;
using Android.Views;
using Android.Content;
using Android.Graphics;
using System.Collections.Generic;
using com.google.zxing.qrcode.decoder;
using Android.Graphics.Drawables;
using com.google.zxing.common;
using Android.Media;
using static Evtetro.WMS.Desktop.PrintFactory;
using static Android.Views.ViewTreeObserver;
using Android.Graphics.Drawables.Shapes;
using Android.Util;
using System.Linq;
using Xamarin.Forms.Platform.Android;
using Plugin.CurrentActivity;
using System.Threading.Tasks;
using com.google.zxing;
using Android.Hardware.Biometrics;
using Android.Hardware.Fingerprints;
using Java.Lang;
using Android.Hardware.Camera2;
using Android.Hardware;
using Android.Hardware.Camera2.Params;
using Microsoft.AppCenter.Analytics;
using Android.Transitions;
using System.Runtime.CompilerServices;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.DataAccess;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using Evtetro.Common;
using static Evtetro.Common.GlobalProgramSettings;
using Microsoft.AppCenter.Crashes;
using Android.Provider;
using FilenamesDataAccess;
using Plugin.Vibrate;
using DecoderResult = com.google.zxing.common.DecoderResult;
using Object = Java.Lang.Object;
using WebRequest = System.Net.WebRequest;
using Xamarin.Forms;
using XLabs;
using Evtetro.WMS.Desktop.Repositories;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        /// <summary>
        /// Returns the resolved item code, an empty string when nothing matched, or null after an
        /// error or a cancelled choice. When the value is not null, CurrentField also receives it.
        /// </summary>
        public virtual async Task<string> GetAvailItems4Alias(string aliasCode, string salesOrderNo, TransactionCode tranCode)
        {
            string strItemCode = string.Empty;
            // Matches on either the alias number or the real item code in the current company, so
            // a scanned item code also resolves through this path.
            var aliasesList = ItemsAndAliasesRepository.Instance.Items
                              .Where(i => i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, StringComparison.InvariantCultureIgnoreCase) &&
                              (i.AliasItemNo == aliasCode || i.ItemCode == aliasCode))
                              .ToList();
            // A single cached match wins without a server call. Both branches yield that record's
            // ItemCode, because the first branch runs only when it equals aliasCode.
            if (aliasesList.Count == 1)
            { 
                if (aliasesList[0].ItemCode == aliasCode)
                {
                    if (CurrentField != null)
                        CurrentField.Value = aliasCode;
                    return aliasCode;
                }
                else
                {
                    if (CurrentField != null)
                        CurrentField.Value = aliasesList[0].ItemCode;
                    return aliasesList[0].ItemCode;
                }
            }

            var lookup = new Lookup<ItemLookup>();
            // Several cached matches with no sales order are offered straight from the cache. No
            // cached match, or any sales order number, goes to the server instead.
            if (aliasesList.Any() && salesOrderNo.IsNullOrEmpty())
            {
                foreach (var i in aliasesList)
                    lookup.RecordList.Add(new ItemLookup
                    {
                        ItemCode = i.ItemCode,
                        ItemDescription = i.ItemCodeDesc,
                        AliasItemNo = i.AliasItemNo,
                        AliasItemDesc = i.AliasItemDesc,
                        Quantity = i.UDF_Alias_Qty
                    });
            }
            else
            {
                // The field holds the raw scan while the request runs, so it still shows that
                // value if the method returns null below.
                if (CurrentField != null)
                    CurrentField.Value = aliasCode;

                string uri = string.Empty;
                var connItVersion = DesktopClient.GetStringSetting("ConnectIt");
                // The sales order and transaction code are sent only when a sales order is given
                // and the ConnectIt version setting is at or above this threshold. Otherwise only
                // the alias and company are sent.
                if (!salesOrderNo.IsNullOrEmpty() && connItVersion.VersionToDouble() >= 1.160304)
                    uri = $"IMTrx/GetItems4Alias?itemAlias={aliasCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}&salesOrderNo={salesOrderNo.ToUrlFriendly()}&tranCode={(int)tranCode}";
                else
                    uri = $"IMTrx/GetItems4Alias?itemAlias={aliasCode.ToUrlFriendly()}&companyCode={DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString()}";

                lookup = await DesktopClient.GetJsonAsync<Lookup<ItemLookup>>(uri, "Please wait. Check item aliases...");
                // A null response and a filled ErrorDescription both end with a message box and a
                // null result, so callers can tell failure apart from "no match".
                if (lookup == null)
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", "Internal error has occured while getting available Items for alias.");
                    return null;
                }

                if (!string.IsNullOrEmpty(lookup.ErrorDescription))
                {
                    await DesktopClient.ShowMessageBoxAsync("Error", lookup.ErrorDescription);
                    return null;
                }
            }

            // One record, from the cache or the server, is taken without asking the user.
            if (lookup.RecordList.Count == 1)
            {
                if (CurrentField != null)
                    CurrentField.Value = lookup.RecordList[0].ItemCode;
                return lookup.RecordList[0].ItemCode;
            }
            if (lookup.RecordList.Count > 0)
            {
                // Each row pairs the item code with a multi-line detail text for the dialog.
                // Cancelling the dialog returns null and leaves CurrentField as it was.
                var list = lookup.RecordList.Select(s => new { ItemCode = s.ItemCode, Details = AliasItemDetailBuilder(s) });
                var result = await DesktopClient.ShowLookupAsync("Item Alias Lookup", "Choose the correct Item number below and press OK.", list.ToSortedBindingList());

                if (result != null)
                    strItemCode = result.ItemCode;
                else
                    return null;
            }

            // Reached with an empty strItemCode when the server list was empty, which clears the
            // field.
            if (CurrentField != null)
                CurrentField.Value = strItemCode;

            return strItemCode;
        }

        /// <summary>
        /// Builds the lookup detail text. For example, description "Widget", alias "W1", no alias
        /// description and quantity 12 give "Widget\nAlias No: W1\nAlias Qty: 12", with 12
        /// formatted by DeviceSettings.DigitPattern.
        /// </summary>
        string AliasItemDetailBuilder(ItemLookup s)
        {
            string result = $"{s.ItemDescription}";
            if (!s.AliasItemNo.IsNullOrEmpty())
            {
                result += $"\nAlias No: {s.AliasItemNo}";
                if (!s.AliasItemDesc.IsNullOrEmpty())
                    result += $"\nAlias Desc: {s.AliasItemDesc}";
                // A quantity of 0 or 1 is left out. Alias lines appear only when an alias number
                // exists.
                if (s.Quantity != decimal.Zero && s.Quantity != decimal.One)
                    result += $"\nAlias Qty: {s.Quantity.ToString(DeviceSettings.DigitPattern)}";
            }
            return result;
        }

        /// <summary>
        /// Flips the exceed-quantity-on-hand flag, updates its icon, then returns input focus to
        /// the Quantity field.
        /// </summary>
        public virtual void ToggleAllowExceedQOHQty()
        {
            ExceedQOH = !ExceedQOH;
            DesktopClient.SetExceedQOHIcon(ExceedQOH);
            DesktopClient.ActivateInputFor("Quantity", "");
        }

        public virtual bool IsPOPrintAllowed()
        {
            // PO label printing needs all three profile values set: print director, printer name
            // and label file. Any null or empty one disables it.
            return (!string.IsNullOrEmpty(DeviceSettings.CurrentUser.WMSProfile.POPrintDirectorID) &&
                !string.IsNullOrEmpty(DeviceSettings.CurrentUser.WMSProfile.POPrinterName) &&
                !string.IsNullOrEmpty(DeviceSettings.CurrentUser.WMSProfile.POLabelFileName));
        }

        public virtual void ShowImage(object sender, EventArgs args)
        {
        }

        public virtual void ToggleUOMDisplay()
        {
            // The UOM display choice is saved before the quantities are redrawn, so it persists
            // across sessions.
            Evtetro.Common.GlobalProgramSettings.Settings.Default.ShowTrueUOM = !Evtetro.Common.GlobalProgramSettings.Settings.Default.ShowTrueUOM;
            Evtetro.Common.GlobalProgramSettings.Settings.Save();
            DisplayQuantities();
        }

        /// <summary>
        /// CallerMemberName fills callingName with the calling method's name. When called from
        /// ToggleUOMDisplay it is "ToggleUOMDisplay".
        /// </summary>
        public virtual void DisplayQuantities([CallerMemberName] string callingName = "")
        {
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true tells Xamarin.Forms the back press was handled, so default page
            // navigation does not run. The current application is closed instead.
            var result = true;
            DesktopClient.CloseCurrentApplication();
            return result;
        }

        /// <summary>
        /// Changes the list passed in and returns that same list. Zero or one action is returned
        /// unchanged. Two to four actions are folded into a single "Delete" entry that opens an
        /// options dialog.
        /// </summary>
        public List<FieldAction> CreateDeleteContextAction(List<FieldAction> actions)
        {
            if (actions.Count <= 1)
                return actions;
            DoAction action = null;
            switch (actions.Count)
            {
                case 2:
                    action = CreateDeleteAction("Delete Options", actions[0].ButtonText, actions[0].doAction, actions[1].ButtonText, actions[1].doAction);
                    break;
                case 3:
                    action = CreateDeleteAction("Delete Options", actions[0].ButtonText, actions[0].doAction, actions[1].ButtonText, 
                        actions[1].doAction, actions[2].ButtonText, actions[2].doAction);
                    break;
                case 4:
                    action = CreateDeleteAction("Delete Options", actions[0].ButtonText, actions[0].doAction, actions[1].ButtonText, 
                        actions[1].doAction, actions[2].ButtonText, actions[2].doAction, actions[3].ButtonText, actions[3].doAction);
                    break;
            }
            // The original entries are removed, so only the combined Delete action stays in the
            // list.
            actions.Clear();
            actions.Add(new FieldAction("Delete", action, "Delete..."));
            return actions;
        }

        /// <summary>
        /// With no second action there is nothing to choose, so action1 is returned as is and no
        /// dialog is shown.
        /// </summary>
        public DoAction CreateDeleteAction(string caption, string button1, DoAction action1, string button2, DoAction action2,
            string button3 = null, DoAction action3 = null, string button4 = null, DoAction action4 = null)
        {
            if (action2 == null)
                return action1;

            return new DoAction(async () =>
            {
                // Unused button slots default to labels. With two buttons the labels are (b1, b2,
                // "Cancel", ""). With three they are (b1, b2, b3, "Cancel").
                var clicked = await DesktopClient.ShowMessageBoxOptionsAsync(caption, button1, button2, 
                    button3 ?? "Cancel", button4 ?? (button3 != null ? "Cancel" : ""));
                // Yes runs action1, OK runs action2, No runs action3 and Retry runs action4. Any
                // other result, or No or Retry without an action, does nothing.
                switch (clicked)
                {
                    case DialogResult.Yes:
                        action1();
                        break;
                    case DialogResult.OK:
                        action2();
                        break;
                    case DialogResult.No:
                        if (action3 != null)
                            action3();
                        break;
                    case DialogResult.Retry:
                        if (action4 != null)
                            action4();
                        break;
                }
            });
        }

        /// <summary>
        /// Rebuilds the cached print data on each call, so values from an earlier line are
        /// replaced. currentItem is dynamic, so its members are bound at runtime, and a missing
        /// member throws RuntimeBinderException.
        /// </summary>
        protected virtual void AddPrintPODataToCache(dynamic currentItem, string poNumber, string vendorLot, string expirationDate, string palletId, string lotSerialNo, int rangeQty = 0)
        {
            if (PrintLabelMethod == PrintLabelType.Item || PrintLabelMethod == PrintLabelType.Both)
            {
                POPrintData = new POPrintData();
                // The label quantity stays 1 when Valuation contains "6". Otherwise it is the
                // received quantity, so a received quantity of 5 gives 5.
                decimal TransQty = 1;
                POPrintData.PrintDirector = DeviceSettings.CurrentProfile.POPrintDirectorID.NullToEmptyString().Trim();
                POPrintData.PrinterName = DeviceSettings.CurrentProfile.POPrinterName.NullToEmptyString().Trim();
                POPrintData.LabelFileName = DeviceSettings.CurrentProfile.POLabelFileName.NullToEmptyString().Trim();
                // LabelsQty starts at 0 here and is not set anywhere in this method.
                POPrintData.LabelsQty = 0;
                POPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                POPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                // The item's own warehouse is used when it has one. Otherwise the device's current
                // warehouse is used.
                POPrintData.WarehouseCode = currentItem.WarehouseCode ?? DeviceSettings.CurrentWarehouseCode;
                POPrintData.ItemCode = currentItem.ItemCode;
                POPrintData.ItemDescription = currentItem.ItemCodeDesc;
                POPrintData.UOM = CurrentUOM;
                POPrintData.BinLocation = CurrentBinCode;
                POPrintData.LotSerial = lotSerialNo;
                POPrintData.RangeQty = rangeQty;
                if (!currentItem.Valuation.Contains("6"))
                    TransQty = (currentItem.QuantityReceived);
                POPrintData.Quantity = TransQty;
                POPrintData.PurchaseOrder = poNumber;
                POPrintData.BatchNo = BatchNo;
                POPrintData.LineKey = LineKey;
                POPrintData.VendorLotSn = vendorLot;
                POPrintData.Expiration = expirationDate;
            }

            // Both print data objects are built when PrintLabelMethod is Both.
            if (PrintLabelMethod == PrintLabelType.Pallet || PrintLabelMethod == PrintLabelType.Both)
            {
                PltPrintData = new PalletPrintData();
                PltPrintData.PrintDirector = DeviceSettings.CurrentProfile.PltPrintDirectorID.NullToEmptyString().Trim();
                PltPrintData.PrinterName = DeviceSettings.CurrentProfile.PltPrinterName.NullToEmptyString().Trim();
                PltPrintData.LabelFileName = DeviceSettings.CurrentProfile.PltLabelFileName.NullToEmptyString().Trim();
                PltPrintData.LabelsQty = 0;
                PltPrintData.UserID = DeviceSettings.CurrentUser.ERPCode.Trim();
                PltPrintData.CompanyCode = DeviceSettings.CurrentCompany.ERPCode.NullToEmptyString();
                PltPrintData.WarehouseCode = DeviceSettings.CurrentWarehouseCode.NullToEmptyString();
                PltPrintData.PalletNo = palletId;
                PltPrintData.PalletItem = currentItem.ItemCode;
                PltPrintData.BinLocation = CurrentBinCode.NullToEmptyString();
                PltPrintData.ItemDescription = currentItem.ItemCodeDesc;
            }
        }

        public virtual void AutoFillLot()
        {
            // Makes Lot the current field and activates its input before setting the text, so the
            // parsed GS1 lot code is placed in that input.
            CurrentField = GetField("Lot");
            DesktopClient.ActivateInputFor(CurrentField.Name);
            DesktopClient.SetInputText(GS1Barcode.LotCode);
        }

        public virtual void AutoFillSerial()
        {
            // Same as AutoFillLot, but fills the Serial field with the GS1 serial number.
            CurrentField = GetField("Serial");
            DesktopClient.ActivateInputFor(CurrentField.Name);
            DesktopClient.SetInputText(GS1Barcode.SerialNo);
        }

        /// <summary>
        /// Copies the GS1 expiry date, production date and GTIN into the print data for the given
        /// transaction type. SO changes nothing, and nothing happens when no GS1 barcode is set.
        /// </summary>
        public void AddGS1DataForPrint(PrintFactory.PrintTransType printTran)
        {
            if (GS1Barcode != null)
            {
                switch (printTran)
                {
                    case PrintFactory.PrintTransType.SO:
                        break;
                    case PrintFactory.PrintTransType.PO:
                        // POPrintData and PltPrintData must already exist, normally from
                        // AddPrintPODataToCache.
                        POPrintData.Expiration = GS1Barcode.ExpDate;
                        POPrintData.ManufactureDate = GS1Barcode.ProdDate;
                        POPrintData.DeviceID = GS1Barcode.GTIN;
                        break;
                    case PrintFactory.PrintTransType.INV:
                        ITPrintData.Expiration = GS1Barcode.ExpDate;
                        ITPrintData.ManufactureDate = GS1Barcode.ProdDate;
                        ITPrintData.DeviceID = GS1Barcode.GTIN;
                        break;
                    case PrintFactory.PrintTransType.PLT:
                        PltPrintData.Expiration = GS1Barcode.ExpDate;
                        PltPrintData.ManufactureDate = GS1Barcode.ProdDate;
                        PltPrintData.DeviceID = GS1Barcode.GTIN;
                        break;
                }
            }
        }

        /// <summary>
        /// Re-adds the Enter button for a field. When the field is not the one named in _fieldName,
        /// its Enter action is looked up and held in _holdEnterAction. Null and empty names compare
        /// as equal.
        /// </summary>
        public void RestoreEnterKey(string field)
        {
            if (_fieldName.NullToEmptyString() != field.NullToEmptyString())
            {
                var objectField = Fields.FirstOrDefault(f => f.Name == field);
                if (objectField != null)
                {
                    _holdEnterAction = objectField.Actions.FirstOrDefault(a => a.Name == "Enter");
                    // The field exists but has no Enter action, so no button is added.
                    if (_holdEnterAction == null)
                        return;
                }
            }
            
            // For the same field, or a field name not in Fields, the previously held action is
            // reused.
            AddEnterButton(_holdEnterAction, field);
        }
    }
}
