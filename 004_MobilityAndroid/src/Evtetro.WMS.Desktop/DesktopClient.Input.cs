/*
 * Input side of the static client. It moves focus and text to the main form's input boxes, keeps
 * scans that arrive during validation in a queue for the next box, builds the toolbar FieldActions
 * a field offers, switches the form's icons, and stores camera photos on a field. The text methods
 * update both activeTextBox and the form. Most FieldAction factories return null when their
 * condition is false, so callers receive null rather than a disabled action.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.Properties;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Services.Media;

namespace Evtetro.WMS.Desktop
{
    public partial class DesktopClient
    {
        /// <summary>
        /// A concurrent queue needs no lock for enqueue and dequeue; scans come out in the order
        /// they arrived.
        /// </summary>
        private static readonly ConcurrentQueue<string> _nextScans = new ConcurrentQueue<string>();

        #region Input fields
        public static void ActivateInputFor()
        {
            // With no current application or no current field nothing is focused, because the
            // Field overload ignores null.
            ActivateInputFor(CurrentApplication?.CurrentField);
        }

        public static void ActivateInputFor(Field field)
        {
            if (field != null)
            {
                ActivateInputFor(field.Name);
            }
        }

        public static void ActivateInputFor(string fieldName, string labelValue = "")
        {
            // A null labelValue reaches the form as an empty string.
            Form.FocusOnTextBoxFor(fieldName, labelValue ?? string.Empty);
        }

        public static string GetInputText()
        {
            // Empty string, never null, when no box is active or its text is null.
            return activeTextBox?.Text ?? string.Empty;
        }

        public static void SetInputText(string text)
        {
            if (activeTextBox != null)
            {
                activeTextBox.Text = text;
            }
            // The form is updated even when there is no active box.
            Form.SetInputText(text);
        }

        public static Task SetInputTextAsync(string text)
        {
            // Runs SetInputText on the UI thread; the task completes once it has run there.
            return Device.InvokeOnMainThreadAsync(() => SetInputText(text));
        }

        public static void SetLabelText(string text, Field field)
        {
            Form.SetLabelText(text, field);
        }

        public static void SetTextBoxText(string text, Field field)
        {
            Form.SetTextBoxText(text, field);
        }

        // Refreshes the panel of a field of the current application after its ReadOnly/Focusable changed.
        public static void UpdateInputFieldPanelTextbox(string fieldName)
        {
            // Nothing is refreshed when there is no current application or it has no
            // TableListView.
            if (CurrentApplication?.TableListView != null)
            {
                Form.UpdatePanelTextBox(fieldName);
            }
        }

        public static void UpdateView(string fieldName = "", bool skipFocus = false)
        {
            // A null fieldName is sent as an empty string.
            Form.UpdateApplicationView(fieldName ?? string.Empty, skipFocus);
        }

        // Runs a field's Enter action unless the application is still busy with the previous entry.
        public static void ProceedInput(DoAction action, object sender = null)
        {
            // A null action or a busy application drops the input without notice; with no current
            // application the action runs.
            if (action != null && !(CurrentApplication?.IsBusy ?? false))
            {
                action();
            }
        }

        // A scan that arrives while the application validates waits here for the next input box (CheckQueue).
        public static void AddNextScan(string data)
        {
            _nextScans.Enqueue(data);
        }

        /// <summary>
        /// Puts the oldest waiting scan into the box and reports whether it did; a null box leaves
        /// the queue untouched, so the scan waits for a later call. The ref argument itself is
        /// never reassigned.
        /// </summary>
        public static bool CheckQueue(ref TextBoxExtended box)
        {
            if (box == null || !_nextScans.TryDequeue(out var data))
            {
                return false;
            }
            box.Text = data;
            return true;
        }
        #endregion

        #region Field actions
        public static FieldAction CreateLookupAction(bool src, DoAction action)
        {
            // Null when src is false; the factories below follow the same pattern with their own
            // condition.
            return src ? new FieldAction("Lookup", Resources.Tool_Lookup, action) : null;
        }

        public static FieldAction CreatePrintAction(bool enabled, DoAction action)
        {
            return enabled ? new FieldAction("Print", Resources.Tool_Print, action) : null;
        }

        public static FieldAction CreateCameraAction(bool enabled, DoAction action)
        {
            return enabled ? new FieldAction("Camera", Resources.Tool_Camera, action) : null;
        }

        public static FieldAction CreateNextLotAction(bool enabled, DoAction action)
        {
            return enabled ? new FieldAction("Next", Resources.Tool_Next, action) : null;
        }

        public static FieldAction CreateNextBatchAction(bool enabled, DoAction action)
        {
            // Shares the "Next" name and icon with the lot action and differs only by the "Next
            // Batch" caption.
            return enabled ? new FieldAction("Next", Resources.Tool_Next, action, "Next Batch") : null;
        }

        public static FieldAction CreateNextPalletContextAction(bool enabled, DoAction action)
        {
            return enabled ? new FieldAction("NextPallet", Resources.NextPallet, action, "Next Pallet") : null;
        }

        // The Scan Each switch, offered when the profile sets a Scan Each option for the transaction.
        public static FieldAction CreateScanEachAction(int scanEachOption, DoAction action)
        {
            // Any positive option turns it on; zero or a negative value gives null.
            return scanEachOption > 0 ? new FieldAction("Scan Each", Resources.Tool_ScanEach, action) : null;
        }

        public static FieldAction CreatePalletAction(DoAction action, bool selected = false, string text = "")
        {
            // Always created; selected only swaps in the enabled icon.
            return new FieldAction("Pallet", selected ? Resources.Tool_Pallet_enabled : Resources.Tool_Pallet, action, text);
        }

        public static FieldAction CreateSubmitAction(DoAction action, string text)
        {
            return new FieldAction("Submit", Resources.Tool_Submit, action, text);
        }

        public static FieldAction CreateReviewAction(DoAction action)
        {
            return new FieldAction("Review", Resources.Review_btn, action);
        }

        public static FieldAction CreateKeys(DoAction action)
        {
            return new FieldAction("Keys", Resources.Tool_Keyboard, action);
        }

        public static FieldAction CreateKeyboardAction()
        {
            // CurrentApplication is looked up when the button is pressed, not when it is created;
            // if there is none at that moment, nothing happens.
            return CreateKeys(() => CurrentApplication?.Show_Keyboard());
        }

        public static void SetPrintIcon(bool active, List<Field> fields = null)
        {
            // With a field list the form's two-argument overload is used; without one, the
            // one-argument overload.
            if (fields == null)
            {
                Form.SwitchPrintIcon(active);
            }
            else
            {
                Form.SwitchPrintIcon(active, fields);
            }
        }

        public static void SetScanEachIcon(bool on)
        {
            Form.SetForScanEach(on);
        }

        public static void HideScanEachIndicator()
        {
            Form.HideScanEachIndicator();
        }

        public static void SetExceedQOHIcon(bool on)
        {
            Form.SetForExceedQOH(on);
        }

        public static void SetPalletItemIcon(bool usePallet)
        {
            Form.SwitchItemPalletIcon(usePallet);
        }

        public static void AssignAcceptButton(string caption)
        {
            Form.AssignAcceptButton(caption);
        }
        #endregion

        #region Pictures
        // Takes a photo of what was entered in the field (the profile's "item photo" options).
        public static void SendPicture(Field field)
        {
            // The name is key, field name and a yyyyMMddhhmmss stamp joined by underscores, plus
            // .jpg; with no current application the key part is empty. A null field throws here
            // before the camera opens.
            _ = TakePictureForAsync(field, $"{CurrentApplication?.Key}_{field.Name}_{DateTime.Now:yyyyMMddhhmmss}.jpg");
        }

        public static Task TakeAPictureAsync(string name)
        {
            // With no current field the photo is still taken but nothing is stored.
            return TakePictureForAsync(CurrentApplication?.CurrentField, name);
        }

        // The device camera's photo is kept with the field (ScanImage, ScanImageBytes, ScanImageFilename).
        private static async Task TakePictureForAsync(Field field, string name)
        {
            try
            {
                var photo = await Resolver.Resolve<IMediaPicker>().TakePhotoAsync(new CameraMediaStorageOptions { Name = name });
                // A null photo also stores nothing.
                if (photo == null || field == null)
                {
                    return;
                }
                using (var stream = new MemoryStream())
                {
                    // The photo is copied once into a byte array, and the Image's stream factory
                    // opens a new MemoryStream over those bytes on every call, so each load reads
                    // from position zero.
                    await photo.Source.CopyToAsync(stream);
                    var bytes = stream.ToArray();
                    field.ScanImageBytes = bytes;
                    field.ScanImageFilename = name;
                    field.ScanImage = new Image { Source = ImageSource.FromStream(() => new MemoryStream(bytes)) };
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the file name and not rethrown, so fire-and-forget
                // callers never see them.
                TrackError(ex, "TakeAPicture", name);
            }
        }
        #endregion
    }
}
