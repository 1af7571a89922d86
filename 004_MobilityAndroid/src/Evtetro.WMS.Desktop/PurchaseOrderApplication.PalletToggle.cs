/*
 * Switches a purchase-order receiving screen between pallet mode and item mode by flipping
 * UsePallet and swapping field definitions in place within Fields. Pallet mode installs the pallet
 * item field, strips print actions from Bin, rebuilds Lot and Serial without printing, and picks
 * or prefills a pallet type. Item mode restores the item field, the Bin actions and print-enabled
 * Lot and Serial fields, and clears pallet state. Both paths rearrange the fields and activate the
 * chosen current field; any exception is reported in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
//using Evtetro.WMS.Desktop.Resources; -- no such namespace here (would hide Properties.Resources)
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Properties;
using static DWDataCapture.Barcode;
using Evtetro.WMS.Desktop.Helper;
using Xamarin.Essentials;
using Evtetro.WMS.Desktop.Scan;
using static Evtetro.WMS.Desktop.DataAccess.PrintConfig;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    public partial class PurchaseOrderApplication : EvtetroApplication
    {
        public async override Task Show_PalletType()
        {
            try
            {
                // Flipping first makes each call alternate modes, and the branches below test the
                // new value.
                UsePallet = !UsePallet;
                // Captured before either branch runs so the item branch can write the print method
                // back and set the print icon from it.
                LabelPrintMethod lpm = DeviceSettings.PrinterConfig.PrintMethod;
                if (UsePallet)
                {
                    // Replacing by index keeps the field in the same position within Fields.
                    Fields[Fields.IndexOf(GetField("Item"))] = _PalletItemField;
                    GetField("Item").Visible = false;
                    CurrentField = GetField("PalletType");
                    PrintLabelMethod = PrintLabelType.Pallet;
                    // Removes every Bin action whose name contains "print" in any letter case.
                    GetField("Bin").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));

                    // Lot and Serial are rebuilt with printing off; the item branch rebuilds them
                    // with the AllowPOPrint setting.
                    Fields[Fields.IndexOf(GetField("Lot"))] = CreateLotField(LotProceed, false, DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot);
                    Fields[Fields.IndexOf(GetField("Serial"))] = CreateSerialField(SerialProceed, FieldActionSerialRange, false, null, null, Post, DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot);
                    await GetPalletTypeLookupAsync();

                    // The lookup above must run first to fill RecordList. With exactly one pallet
                    // type it is entered and processed at once. Otherwise the company's default
                    // pallet type prefills the field, or the field is left empty.
                    if (_PalletTypeRepository.RecordList.Count == 1)
                    {
                        CurrentField.Value = _PalletTypeRepository.RecordList[0].PalletType;
                        DesktopClient.SetInputText(CurrentField.Value);
                        await PalletTypeProceedAsync();
                    }
                    else if (DeviceSettings.CurrentCompany.PalletSetup != null
                        && !DeviceSettings.CurrentCompany.PalletSetup.PalletType.IsNullOrEmpty())
                    {
                        CurrentField.Value = DeviceSettings.CurrentCompany.PalletSetup.PalletType;
                    }
                    else
                    {
                        CurrentField.Value = String.Empty;
                    }
                }
                else
                {
                    Fields[Fields.IndexOf(GetField("Item"))] = _ItemField;
                    GetField("PalletType").Visible = false;
                    GetField("PalletNo").Visible = false;
                    GetField("Bin").Actions.Clear();
                    // A new list goes to both Bin's Actions and the Actions property, restoring
                    // Enter, lookup, print and keyboard actions removed in pallet mode.
                    GetField("Bin").Actions = Actions = new List<FieldAction> { new FieldAction("Enter", Resources.Tool_Enter, BinProceed, ""), DesktopClient.CreateLookupAction(DeviceSettings.CurrentUser.WMSProfile.AllowLookupBinNumber, BinLookup), DesktopClient.CreatePrintAction(DeviceSettings.PrinterConfig.AllowPOPrint, PrintQuantity), new FieldAction("Keys", Resources.Tool_Keyboard, Show_Keyboard, "") };
                    Fields[Fields.IndexOf(GetField("Lot"))] = CreateLotField(LotProceed, DeviceSettings.PrinterConfig.AllowPOPrint, DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot);
                    Fields[Fields.IndexOf(GetField("Serial"))] = CreateSerialField(SerialProceed, FieldActionSerialRange, DeviceSettings.PrinterConfig.AllowPOPrint, null, null, Post, DeviceSettings.CurrentUser.WMSProfile.AllowPurchaseOrderNextLot);
                    // Clears the previous pallet and its print data so they do not carry into a
                    // later pallet session.
                    CurrentPallet = null;
                    PltPrintData = null;
                    // With bin-first enabled, Bin is made editable but Item still becomes the
                    // current field; otherwise Bin is hidden.
                    if (DeviceSettings.CurrentProfile.AllowPurchaseOrderBinFirst)
                    {
                        CurrentField = GetField("Bin");
                        CurrentField.ReadOnly = false;
                        CurrentField = GetField("Item");
                    }
                    else
                    {
                        CurrentField = GetField("Item");
                        GetField("Bin").Visible = false;
                    }

                    // Writes back the print method captured before the toggle.
                    DeviceSettings.PrinterConfig.PrintMethod = lpm;
                    DesktopClient.SetPrintIcon(lpm == LabelPrintMethod.Auto || lpm == LabelPrintMethod.Prompt);
                    PrintLabelMethod = PrintLabelType.Item;
                    CurrentField.Value = String.Empty;
                }
                // Runs in both modes; the current field is then shown and given input focus.
                RearrangeItemBinFields();
                CurrentField.Visible = true;
                DesktopClient.ActivateInputFor(CurrentField);
            }
            catch (Exception ex)
            {
                // The error box title is the screen title followed by "Error".
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", ex.Message);
            }
        }
    }
}
