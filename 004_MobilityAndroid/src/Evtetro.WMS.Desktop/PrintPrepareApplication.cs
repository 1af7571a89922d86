using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    // The label printing screen of DesktopClient.ShowPrintPrepare: asks how many labels, then prints the print data of the application that opened it.
    // Closing it (done or Back) goes through MainForm.CloseApplication, which tells the opener with DesktopClient.ClosePrintApplication.
    public class PrintPrepareApplication : EvtetroApplication
    {
        protected EvtetroApplication _printingApp;

        public PrintPrepareApplication() : base("Print Labels", "PrintPrepare", ApplicationMode.OneByOne)
        {
            ShowsScanEach = false;
            //This should override the Actions property for base class.  If not a NullReferenceException will occur.
            Actions = new List<FieldAction>();
        }

        public override async Task Init(string firstField = null, string firstFieldValue = null)
        {
            await base.Init(firstField, firstFieldValue);

            // RunApplication has put the application that asked for printing on the deck.
            _printingApp = DesktopClient.AppDeck.Count > 0 ? DesktopClient.AppDeck.Peek() : null;
            // Takes the first print data the opener has, in the order IT, PO, SO, pallet. It only
            // seeds the default quantity; printing sends all of them.
            LabelPrintData data = (LabelPrintData)_printingApp?.ITPrintData ?? (LabelPrintData)_printingApp?.POPrintData ?? (LabelPrintData)_printingApp?.SOPrintData ?? _printingApp?.PltPrintData;
            Fields = new List<Field>()
            {
                new Field
                {
                    Name = "LabelQty", Visible = true, ReadOnly = false, Label = "Label Qty", MaxLength = 4, NumericOnly = true,
                    Value = Math.Max(data?.LabelsQty ?? 0, 1).ToString(),
                    Actions = new List<FieldAction>()
                    {
                        new FieldAction("Enter", Properties.Resources.Tool_Enter, LabelQtyProceed),
                        DesktopClient.CreatePrintAction(true, LabelQtyProceed),
                        new FieldAction("Keys", Properties.Resources.Tool_Keyboard, Show_Keyboard)
                    }
                }
            };
            CurrentField = Fields[0];

            // Not awaited, so Init returns without waiting for the delay.
            await Task.Run(async () =>
            {
                // The opener may still focus a field of its own (after saving its print method) while this screen opens.
                await Task.Delay(500);
                DesktopClient.ActivateInputFor("LabelQty");
            });
        }

        public virtual void LabelQtyProceed()
        {
            LabelQtyProceedAsync();
        }

        public virtual async Task LabelQtyProceedAsync()
        {
            CurrentField = GetField("LabelQty");
            // Reads the text box because the field value is set only after this check. Empty,
            // non-numeric, zero and negative input are rejected.
            if (!int.TryParse(DesktopClient.activeTextBox.Text.Trim(), out var labelsQty) || labelsQty <= 0)
            {
                await DesktopClient.ShowMessageBoxAsync("Error", "Not a valid label quantity.");
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            CurrentField.Value = labelsQty.ToString();

            // Passes all four print data kinds of the opener; SetPrintData skips the null ones.
            if (!await PrintFactory.SetPrintData(labelsQty, _printingApp?.ITPrintData, _printingApp?.POPrintData, _printingApp?.SOPrintData, _printingApp?.PltPrintData))
            {
                await DesktopClient.ShowMessageBoxAsync("Print", "There is no data to print.");
            }
            // The quantity entered here is the user's go-ahead; a failed print may be tried again.
            else if (!await PrintFactory.PrintExecute(true))
            {
                DesktopClient.ActivateInputFor(CurrentField);
                return;
            }
            // Reached after a successful print or when there was nothing to print. A failed print
            // keeps this screen open.
            await DesktopClient.CloseCurrentApplicationAsync();
        }
    }
}
