/*
 * Works in two steps on shared job state. SetPrintData queues one (route, data) job for each
 * non-null print data object and decides approval from the device print method. PrintExecute then
 * posts the queued jobs in order. The job list survives a failed PrintExecute, so the same jobs
 * can be posted again.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    // Sends the label print data of a transaction to the server's print controller, as the device's print method says.
    public class PrintFactory
    {
        public enum PrintTransType { SO, PLT, PO, INV }

        private readonly List<KeyValuePair<string, LabelPrintData>> _jobs = new List<KeyValuePair<string, LabelPrintData>>();

        // Set by SetPrintData: the labels may be printed without asking (Auto), or the user said yes (Prompt).
        public bool AutoApproved { get; set; }

        /// <summary>
        /// With Prompt the question is "Print 1 label?" or "Print 3 labels?"; any other method
        /// leaves AutoApproved false, so PrintExecute then needs approved set to true. Returns
        /// false only when all four data arguments are null.
        /// </summary>
        public async Task<bool> SetPrintData(int labelsQty, ITPrintData pData = null, POPrintData receiptPrint = null, SOPrintData salesOrderData = null, PalletPrintData pallet = null)
        {
            _jobs.Clear();
            AddJob("Print/PostPrintITLabelExt", pData, labelsQty);
            AddJob("Print/PostPrintPOLabelExt", receiptPrint, labelsQty);
            AddJob("Print/PostPrintSOLabelExt", salesOrderData, labelsQty);
            AddJob("Print/PostPrintPltLabelExt", pallet, labelsQty);
            if (_jobs.Count == 0)
                return false;

            switch (DeviceSettings.PrinterConfig.PrintMethod)
            {
                case PrintConfig.LabelPrintMethod.Auto:
                    AutoApproved = true;
                    break;
                case PrintConfig.LabelPrintMethod.Prompt:
                    AutoApproved = await DesktopClient.ShowMessageBoxAsync("Label Printing", $"Print {labelsQty} label{(labelsQty == 1 ? "" : "s")}?", true) == DialogResult.Yes;
                    break;
                default:
                    AutoApproved = false;
                    break;
            }
            return true;
        }

        public async Task<bool> PrintExecute(bool approved = false)
        {
            if (!AutoApproved && !approved)
                return false;

            foreach (var job in _jobs)
            {
                // Stops at the first missing or refused response and shows the server's
                // ErrorDescription, or a default text when that is empty; _jobs is cleared only
                // after every job succeeds.
                var response = await DesktopClient.PostJsonAsync<ResponseSet>(job.Key, job.Value);
                if (response == null || !response.BooleanValue)
                {
                    await DesktopClient.ShowMessageBoxAsync("Label Printing", response?.ErrorDescription.EmptyStringToNull() ?? "The labels could not be printed.");
                    return false;
                }
            }
            _jobs.Clear();
            return true;
        }

        private void AddJob(string url, LabelPrintData data, int labelsQty)
        {
            if (data == null)
                return;
            // Writes the count into the caller's own object.
            data.LabelsQty = labelsQty;
            _jobs.Add(new KeyValuePair<string, LabelPrintData>(url, data));
        }
    }
}
