using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class ShippingApplication : EvtetroApplication
    {
        /// <summary>
        /// Runs once a review closes. It detaches the review-closing handler first and then puts
        /// the shipping screen back into its input state.
        /// </summary>
        public override async void ReviewApplicationClosing(object sender, EventArgs e)
        {
            DesktopClient.OnReviewApplicationClosing -= DesktopClient_OnReviewApplicationClosing;

            _soItems.Clear();

            if (DeviceSettings.HasModKey("WH_SHOW_SERIALS"))
            {
                GetField("LastSerials").Visible = false;
                ResetLastSerials();
            }

            // Puts back the print method kept in holdPrintMethod.
            DeviceSettings.PrinterConfig.PrintMethod = holdPrintMethod;

            if (IsFromPalletMode && CurrentPallet != null)
            {
                CurrentField = GetField("Pallet");
                CurrentField.Value = string.Empty;
                AdjustVisibleFields(CurrentField);
            }

            // This block runs after the pallet block. When both apply, focus ends on SONumber, not
            // Pallet.
            if (DeviceSettings.HasShipVia)
            {
                CurrentField = GetField("SONumber");
                CurrentField.Value = string.Empty;
                AdjustVisibleFields(CurrentField);
            }

            // Delay for 800 milliseconds before setting focus in to the active 
            // input field. This is required to assure that the focus is switched
            // away from the last field (confirm input or qty pass fail), before 
            // attempting to switch focus back into the primary input field. 

            if (CurrentField != null)
            {
                await System.Threading.Tasks.Task.Delay(800);
                DesktopClient.ActivateInputFor(CurrentField);
            }
        }
    }
}
