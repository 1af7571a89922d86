/*
 * Static front for the main form's dialogs, lookups, screen lock, keyboard, vibration and speech.
 * Every message box overload ends in Showing, which holds IsShowingMessageBox true for as long as
 * the awaited dialog is open; before that, the overloads map their older flag names onto the
 * form's parameters. Lookups and screen calls go straight to Form. Speech is gated by boolean
 * application properties read through AppProperty, so a switch that was never saved counts as off.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Native;
using Plugin.TextToSpeech;
using Plugin.Vibrate;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public partial class DesktopClient
    {
        #region Message boxes
        // yesno/refocus/cancel as MainForm.ShowMessageBoxAsync; ignoreClick and q are older names for yesno and cancel,
        // autoClose, useOKButton and overwritePreviousPopup older flags that callers only pass as false.
        public static Task<DialogResult> ShowMessageBoxAsync(string caption, string msg, bool yesno = false, bool refocus = true, bool cancel = false,
            bool q = false, bool ignoreClick = false, bool autoClose = false, bool useOKButton = false, bool overwritePreviousPopup = false)
        {
            // Each pair of old and new flags is ORed, so either name turns the option on: yesno
            // false with ignoreClick true still gives a yes/no box.
            return Showing(() => Form.ShowMessageBoxAsync(caption, msg, yesno || ignoreClick, refocus, cancel || q));
        }

        public static Task<DialogResult> ShowMessageBox(string caption, string msg, bool yesno = false, bool refocus = true, bool cancel = false)
        {
            // Same dialog without the older flags; await the task to read the answer.
            return ShowMessageBoxAsync(caption, msg, yesno, refocus, cancel);
        }

        // A message with named answers: button1 gives Yes, button2 No; with a third one the answers come as a sheet (MainForm.ShowMessageBoxOption).
        public static Task<DialogResult> ShowMessageBoxAsync(string caption, string msg, string button1, string button2, string button3 = null)
        {
            // A null or an empty third label both keep the two-button box, so passing "" is the
            // same as leaving it out.
            if (string.IsNullOrEmpty(button3))
            {
                return Showing(() => Form.ShowMessageBoxAsync(caption, msg, true, true, false, button1, button2));
            }
            // The caption and the message are joined with a newline into the one text the option
            // sheet takes.
            return Showing(() => Form.ShowMessageBoxOption($"{caption}\n{msg}", button1, button2, button3));
        }

        public static Task<DialogResult> ShowMessageBoxOptionsAsync(string message, string button1, string button2, string button3 = null, string button4 = null)
        {
            // A null fourth label reaches the form as an empty string, while a null third label is
            // passed on unchanged.
            return Showing(() => Form.ShowMessageBoxOption(message, button1, button2, button3, button4 ?? string.Empty));
        }

        /// <summary>
        /// The finally clears the flag even when the dialog throws. The flag is a single bool, so
        /// overlapping dialogs share it and whichever finishes first sets it false.
        /// </summary>
        private static async Task<DialogResult> Showing(Func<Task<DialogResult>> messageBox)
        {
            IsShowingMessageBox = true;
            try
            {
                return await messageBox();
            }
            finally
            {
                IsShowingMessageBox = false;
            }
        }

        // The user confirms the fixed asset number the server found for the entry.
        public static async Task<bool> ConfirmAssetNumber(string assetNo)
        {
            // Only an explicit Yes confirms; No or any other result gives false.
            return await ShowMessageBoxAsync("Fixed Asset", $"Asset number: {assetNo}\nIs this the correct asset?", true) == DialogResult.Yes;
        }
        #endregion

        #region Lookups
        // recordList is the list shown (itemList, displayList, bindingList and itemsToSearch are its older names);
        // primaryList/secondaryList are the review lines behind the rows.
        public static Task<T> ShowLookupAsync<T>(string title, string message = null, IEnumerable<T> recordList = null,
            SortableBindingList<DelItemLookupFull> primaryList = null, SortableBindingList<DelItemLookupFull> secondaryList = null, LookupButtons buttons = null,
            IEnumerable<T> itemList = null, IEnumerable<T> displayList = null, IEnumerable<T> bindingList = null, IEnumerable<T> itemsToSearch = null)
        {
            // The first non-null of recordList and its four older names is used, in the order
            // listed; if all are null the form gets null.
            return Form.ShowLookupIntAsync(title, message, recordList ?? itemList ?? displayList ?? bindingList ?? itemsToSearch, buttons, primaryList, secondaryList);
        }

        public static Task<PalletLookupFormMicro> ShowPalletLookupAsync(string title, string message, IEnumerable<PalletLookupFormMicro> recordList, SortableBindingList<PalletLookup> primaryList = null)
        {
            return Form.ShowPalletLookupAsync(title, recordList, primaryList);
        }

        /// <summary>
        /// The bound lookups below give the form a binding service instead of a list and return the
        /// form's task unchanged.
        /// </summary>
        public static Task<ItemLookupMicro> ShowBoundItemLookupAsync(string title, ItemBindingService service)
        {
            return Form.ShowBoundItemLookup(title, service);
        }

        public static Task<BinLookupMicro> ShowBoundBinLookupAsync(string title, string message, BinBindingService service)
        {
            return Form.ShowBoundBinLookup(title, message, service);
        }

        public static Task<PalletLookupMicro> ShowBoundPalletLookupAsync(string title, PalletBindingService service, string message = "")
        {
            return Form.ShowBoundPalletLookup(title, service, message);
        }

        public static Task<SalesOrderLookup> ShowBoundSOLookupAsync(string title, SalesOrderBindingService service)
        {
            return Form.ShowBoundSOLookup(title, service);
        }

        public static Task<PurchaseOrderLookup> ShowBoundPOLookupAsync(string title, PurchaseOrderBindingService service)
        {
            return Form.ShowBoundPOLookup(title, service);
        }

        public static Task ShowScannedImage(Image image)
        {
            // A null image throws before any page is pushed; only its Source is passed to the view
            // model, together with the form's Navigation.
            return Form.Navigation.PushAsync(new FullScreenImagePage
            {
                BindingContext = new TransformImageViewModel { ImageSource = image.Source, Navigation = Form.Navigation }
            });
        }
        #endregion

        #region Screen lock and keyboard
        /// <summary>
        /// CallAsync locks with showProgressBar set to true, so its status message shows a progress
        /// bar.
        /// </summary>
        public static void LockScreen(string message = "Please wait...", bool showProgressBar = false)
        {
            Form.LockScreen(message, showProgressBar);
        }

        public static void UnlockScreen()
        {
            Form.UnlockScreen();
        }

        public static void LockLauncherScreen(string message)
        {
            Form.LockLauncherScreen(message);
        }

        public static void UnlockLauncherScreen()
        {
            Form.UnLockLauncherScreen();
        }

        public static void ShowKeyboard()
        {
            // The VirtKeyboard's Visible flag is kept in step with the form's keyboard.
            Keyboard.Visible = true;
            Form.ShowKeyboard();
        }

        public static void HideKeyboard()
        {
            // Visible is cleared even when no text box is active; nothing else is hidden then.
            Keyboard.Visible = false;
            activeTextBox?.HideKeyboard();
        }
        #endregion

        #region Sound and speech
        public static void PlaySuccess()
        {
            // Success and error differ only in vibration length, 100 ms here and 600 ms in
            // PlayError; no sound is played.
            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(100));
        }

        public static void PlayError()
        {
            CrossVibrate.Current.Vibration(TimeSpan.FromMilliseconds(600));
        }

        // Speech follows the audio switches in Settings: cues (titles, labels, popups) need "AudioCues", anything else "AudioValues".
        public static Task SpeakTextAsync(string text, bool isCue = false, bool asChars = false)
        {
            // Blank text, or a switch that is missing, not a bool or off, gives an already
            // completed task, so callers can always await.
            if (string.IsNullOrWhiteSpace(text) || !AppProperty(isCue ? "AudioCues" : "AudioValues"))
            {
                return Task.CompletedTask;
            }
            // asChars spells the text out with one space between characters: "AB1" is spoken as "A
            // B 1".
            return CrossTextToSpeech.Current.Speak(asChars ? string.Join(" ", text.ToCharArray()) : text);
        }

        public static void SpeakText(string text)
        {
            // Spoken as a cue, so it needs AudioCues; the task is discarded, so speech errors are
            // not observed.
            _ = SpeakTextAsync(text, true);
        }

        public static Task SpeakTextAsCharsAsync(string text)
        {
            // Spoken as a value, so it follows AudioValues, not AudioCues.
            return SpeakTextAsync(text, false, true);
        }

        // Reads the entry back to the user.
        public static void Announce(bool asChars = false)
        {
            if (activeTextBox != null)
            {
                // Spoken as a value under AudioValues; without an active text box nothing is said.
                _ = SpeakTextAsync(activeTextBox.Text, false, asChars);
            }
        }
        #endregion
    }
}
