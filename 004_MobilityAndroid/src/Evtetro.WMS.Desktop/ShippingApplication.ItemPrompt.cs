/*
 * Switches the shared item input between lot and item prompts in response to events, using
 * IsSwitchingLabel so that handlers raised during a switch return early. Switching to lot also
 * clears the current lot code, and clears the bin code unless the profile allows bin-first
 * transfers.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.DataContract;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Views;
using Xamarin.Forms;
using Exception = System.Exception;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        #region Methods

        public virtual void SetItemPromptForLot(object sender, EventArgs e)
        {
            // Skips all work while another switch is in progress, so nested events do not clear
            // the codes a second time.
            if (IsSwitchingLabel)
                return;

            if (GetField("Item").Label != "Lot")
            {
                if (!DeviceSettings.CurrentProfile.AllowInventoryTransfersBinFirst)
                {
                    CurrentBinCode = string.Empty;
                }

                CurrentLotCode = string.Empty;

                // The flag is set before the label calls and cleared after them, so both calls run
                // with these handlers blocked.
                IsSwitchingLabel = true;
                _ItemField.Label = "Lot";
                DesktopClient.SetLabelText("Lot", _ItemField);
                // Only the switch to lot activates input on the field.
                DesktopClient.ActivateInputFor(_ItemField);
                IsSwitchingLabel = false;
            }
        }

        public virtual void SetItemPromptForItem(object sender, EventArgs e)
        {
            if (IsSwitchingLabel)
                return;

            if (_ItemField.Label != "Item")
            {
                IsSwitchingLabel = true;
                _ItemField.Label = "Item";
                DesktopClient.SetLabelText("Item", _ItemField);
                IsSwitchingLabel = false;
            }
        }

        private bool IsPartial7To9(UnresolvedLine l)
        {
            // True when any item on the current pallet has the line's item code and a Valuation
            // greater than 4. An empty pallet gives false.
            return CurrentPallet.PalletItems.Any(r => r.ItemCode == l.ItemCode 
                                                      && r.Valuation.NullToZeroInt() > 4);
        }

        #endregion Methods
    }
}
