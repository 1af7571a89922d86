/*
 * Switches the quick-picking screen between pallet prompting and item prompting. It swaps entries
 * of the shared Fields list with stored field instances, rebuilds context actions, moves
 * CurrentField and sets PrintLabelMethod, then saves the print method.
 * ResetToItemAndShowKeyboardAsync detaches the review-closing handler and returns input to an
 * empty Item prompt. Both methods change UsePallet, CurrentField and Fields, which the rest of
 * this partial class also uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
// VSTHRD110: Observe result of async calls
#pragma warning disable VSTHRD110 // Observe result of async calls
namespace Evtetro.WMS.Desktop.Activities
{
    /// <summary>
    /// Quick picking application.
    /// </summary>
    public partial class QuickPickingApplication : EvtetroApplication
    {
        #region Public Methods

        /// <summary>
        /// Toggles the item pallet async.
        /// </summary>
        /// <returns>The item pallet async.</returns>
        public async Task TogglePalletItemAsync(bool resetToItem = false)
        {
            try
            {
                // When resetToItem is true, item mode is forced whatever the current mode is;
                // otherwise the mode flips, so UsePallet true becomes false.
                UsePallet = resetToItem ? false : !UsePallet;

                if (UsePallet)
                {
                    SendSOLogToServer("QuickPicking.TogglePalletItemAsync", this.SONumber, "Setting to use PALLET prompt");

                    // Set the fields to the different order.
                    Fields[Fields.IndexOf(GetField("Item"))] = _PalletItemField;

                    // GetField is called again after the swap, so these changes apply to the field
                    // object now in that slot, not the one that was replaced.
                    GetField("Item").Visible = false;

                    // The old list is emptied before the new one replaces it, so any other holder
                    // of that list reference also sees it empty.
                    GetField("Item").ContextActions.Clear();

                    GetField("Item").ContextActions = new List<FieldAction>()
                    {
                        DesktopClient.CreateNextPalletContextAction(true, new DoAction(NextPallet)),
                        new FieldAction("Review", Evtetro.WMS.Desktop.Properties.Resources.Review_btn, new DoAction(OpenReview), "")
                    };

                    CurrentField = GetField("PalletType");

                    PrintLabelMethod = PrintLabelType.Pallet;
                    // Any action whose name contains "print" in any letter case is removed from
                    // these three fields; item mode undoes this by swapping the saved Bin, Lot and
                    // Serial objects back in.
                    GetField("Bin").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));
                    GetField("Lot").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));
                    GetField("Serial").Actions.RemoveAll(a => a.Name.ToLower().Contains("print"));

                    // The lookup must finish before RecordList is read below.
                    await GetPalletTypeLookupAsync();

                    // With exactly one pallet type it is filled in and the prompt proceeds at
                    // once. With two or more, the company default pallet type is used if it is
                    // set; otherwise the value is left empty.
                    if (_PalletTypeRepository.RecordList.Count == 1)
                    {
                        CurrentField.Value = _PalletTypeRepository.RecordList[0].PalletType;
                        DesktopClient.SetInputText(CurrentField.Value);
                        this.PalletTypeProceed();
                    }
                    else if (DeviceSettings.CurrentCompany.PalletSetup != null && !DeviceSettings.CurrentCompany.PalletSetup.PalletType.IsNullOrEmpty())
                    {
                        CurrentField.Value = DeviceSettings.CurrentCompany.PalletSetup.PalletType;
                    }
                    else
                    {
                        CurrentField.Value = string.Empty;
                    }
                }
                else
                {
                    SendSOLogToServer("QuickPicking.TogglePalletItemAsync", this.SONumber, "Setting to use ITEM prompt");
                    // Set the fields to the different order.
                    Fields[Fields.IndexOf(GetField("Item"))] = _ItemField;
                    GetField("PalletType").Visible = false;
                    GetField("PalletNo").Visible = false;
                    // These saved field objects still hold their own action lists, which brings
                    // back the print actions removed in pallet mode.
                    Fields[Fields.IndexOf(GetField("Bin"))] = _BinField;

                    Fields[Fields.IndexOf(GetField("Lot"))] = _LotField;

                    Fields[Fields.IndexOf(GetField("Serial"))] = _SerialField;

                    // Pallet state is cleared so no earlier pallet carries over into item picking.
                    this.CurrentPallet = null;
                    this.PltPrintData = null;
                    _PrevPalletID = string.Empty;

                    CurrentField = GetField("Item");
                    CurrentField.ContextActions.Clear();   // to prevent when user clicks same prompt too many times
                    
                    CurrentField.ContextActions = new List<FieldAction>()
                    {
                        new FieldAction("Review", Evtetro.WMS.Desktop.Properties.Resources.Review_btn, new DoAction(OpenReview), "")
                    };

                    // The print icon is shown only when the print method is Auto or Prompt.
                    DesktopClient.SetPrintIcon(
                        (DeviceSettings.PrinterConfig.PrintMethod == Evtetro.WMS.Desktop.DataAccess.PrintConfig.LabelPrintMethod.Auto ||
                        DeviceSettings.PrinterConfig.PrintMethod == Evtetro.WMS.Desktop.DataAccess.PrintConfig.LabelPrintMethod.Prompt)
                        );
                    
                    PrintLabelMethod = PrintLabelType.Item;
                    
                    CurrentField.Value = string.Empty;
                }

                await Task.Delay(300);
                // When resetToItem is true the field is not shown or focused here; only the print
                // method is saved.
                if (!resetToItem)
                {
                    CurrentField.Visible = true;
                    DesktopClient.ActivateInputFor(CurrentField);
                }

                SendSOLogToServer("QuickPicking.TogglePalletItemAsync", this.SONumber, "Saving print method");
                // This runs after PrintLabelMethod has been set in either branch.
                await SavePrintMethodAsync(true);
                SendSOLogToServer("QuickPicking.TogglePalletItemAsync", this.SONumber, "Saved print method");
            }
            catch (Exception e)
            {
                // Every exception, including one from the lookup or the save, is logged and shown
                // as a message, and is not rethrown.
                LogWriterClass.WriteErrorLog("QuickPicking.TogglePalletItemAsync", e, "None");
                await DesktopClient.ShowMessageBoxAsync($"{Title} Error", e.Message);
            }
        }

        /// <summary>
        /// Resets to item asynchronous.
        /// </summary>
        /// <returns>The to item asynchronous.</returns>
        public async void ResetToItemAndShowKeyboardAsync()
        {
            // Removing a handler that is not attached does nothing, so repeated calls are
            // harmless.
            DesktopClient.OnReviewApplicationClosing -= DesktopClient_OnReviewApplicationClosing;

            // Only when this mod key is set are the last-serials field hidden and its list reset.
            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
            {
                GetField("LastSerials").Visible = false;
                ResetLastSerials();
            }
            await Task.Delay(800);

            CurrentField = GetField("Item");
            CurrentField.Value = string.Empty;
            AdjustVisibleFields("Item");
            DesktopClient.ActivateInputFor(CurrentField);
        }
        #endregion
    }
}
#pragma warning restore VSTHRD110 // Observe result of async calls
