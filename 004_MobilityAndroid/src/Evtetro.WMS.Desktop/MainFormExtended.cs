/*
 * Supplies the main form's dialog, lookup and navigation helpers. It shows a purchase-order lookup
 * page and waits for the user's pick, and it offers OK, yes/no, yes/no/cancel and multi-option
 * prompts through platform-specific dialog calls. It also reads typed input, swaps print icons,
 * and runs the back/close flow for the current application. The dialog methods set
 * isMessageShowing to true before a dialog is shown and back to false afterwards. The lookup path
 * gives the pushed page a TaskCompletionSource and waits on it. CloseApplication either pops a
 * plain page, or, for an application page, closes it in steps and then rebuilds the home screen or
 * reruns the current application.
 */
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using Evtetro.Common;
//using Evtetro.WMS.Desktop.Android; -- no such namespace here (would hide Android.*)
using Evtetro.WMS.Desktop.Controls;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Managers;
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Desktop.Views.Detail;
using EvtetroAndroid.BarcodeAPI_V1_1_3;
using EvtetroAndroid.DataManSDK;
using EvtetroAndroid.ScannerHardware;
using EvtetroAndroid.ZXing.Mobile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using XLabs.Ioc;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Android.Content;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ISynchronizeInvoke
    {
        #region Misc Functions
        /// <summary>
        /// Builds a LookupItemForm bound to dataSource.Items and routes its search text, segment
        /// choice and row-appearing events into the binding service. It then leaves showing and
        /// waiting to ShowDynamicLookupAsync. The result is the chosen PurchaseOrderLookup, or null
        /// when the page completes without a result.
        /// </summary>
        public async Task<PurchaseOrderLookup> ShowBoundPOLookup(string caption, PurchaseOrderBindingService dataSource)
        {
            #region Lookup Configuratoin

            // Both lists stay null and are only passed through to ShowDynamicLookupAsync.
            SortableBindingList<DelItemLookupFull> dataSourcePrimary = null;
            SortableBindingList<DelItemLookupFull> dataSourceSecondary = null;

            var mb = new LookupItemForm(Navigation);

            var _header = mb.DataLayout;
            // Uneven rows let each LookupCell take the height its header, detail and two optional
            // lines need.
            _header.HasUnevenRows = true;
            var cellTemplate = new DataTemplate(typeof(LookupCell));
            // Binding paths are property names on the items in dataSource.Items. Date uses the
            // "{0:d}" short-date format, and IsAssignedToUser is turned into a header text colour
            // by the converter.
            cellTemplate.SetBinding(LookupCell.HeaderProperty, "Order");
            cellTemplate.SetBinding(LookupCell.DetailProperty, "Details");
            cellTemplate.SetBinding(LookupCell.Opt1Property, new Binding("Date", stringFormat: "{0:d}"));
            cellTemplate.SetBinding(LookupCell.HeaderTextColorProperty, new Binding("IsAssignedToUser", converter: new BooleanToColorNameGreenBlackConverter()));
            cellTemplate.SetBinding(LookupCell.Opt2Property, "Warehouse");
            mb.SearchBarMain = "Order";
            mb.SearchBarDetails = "Details";
            mb.SearchBarOpt2 = "Date";
            mb.SearchBarOpt3 = "Warehouse";

            _header.ItemTemplate = cellTemplate;
            // The list reads dataSource.Items, while the handlers below change the service's
            // FilterText and FilterEnum rather than the list itself.
            _header.ItemsSource = dataSource.Items;

            // The null check allows a form without a search bar. Both handlers push the whole
            // current text, so pressing search after typing sets the same value again.
            if (mb.SearchBar != null)
            {
                mb.SearchBar.SearchButtonPressed += (sender, e) => {
                    dataSource.FilterText = mb.SearchBar.Text;
                };

                mb.SearchBar.TextChanged += (sender, e) => {
                    dataSource.FilterText = mb.SearchBar.Text;
                };
            }

            if (mb.SegmentedControl != null)
            {
                // The event value is converted to BindingServiceScopeEnum by its number through
                // Enum.ToObject, so segment 1 becomes the member whose value is 1. A number with
                // no defined member still converts, to an undefined enum value.
                mb.SegmentedControl.SelectedSegmentChanged += (sender, e) => {
                    dataSource.FilterEnum = (BindingServiceScopeEnum)Enum.ToObject(typeof(BindingServiceScopeEnum), e);
                };
            }

            // Each row coming into view is handed to ShouldLoadMore. Rows that are not
            // PurchaseOrderLookup fail the as-cast and are ignored.
            _header.ItemAppearing += (sender, e) =>
            {
                var itemTapped = (e.Item as PurchaseOrderLookup);
                if (itemTapped != null)
                {
                    dataSource.ShouldLoadMore(itemTapped);
                }
            };

            #endregion

            // The generic arguments fix the result type to PurchaseOrderLookup, and the outer cast
            // turns the returned object back into it.
            return (PurchaseOrderLookup)(await this.ShowDynamicLookupAsync<PurchaseOrderLookup, DelItemLookupFull>(mb, caption, string.Empty, dataSource.Items, dataSourcePrimary, dataSourceSecondary));
        }

        /// <summary>
        /// Has an empty body, so calling it shows nothing.
        /// </summary>
        public void ShowLookupImage(string caption, Image image)
        {
        }

        /// <summary>
        /// Pushes the lookup page, waits until its completion source is completed, and casts the
        /// selected item to T. Focus goes back to the current field on cancel and on a null result.
        /// </summary>
        private async Task<object> ShowDynamicLookupAsync<T, K>(LookupForm mb, string caption, string msg, IEnumerable<T> dataSource,
            IEnumerable<K> dataSourcePrimary, IEnumerable<K> dataSourceSecondary, object optionalParam1 = null, object optionalParam2 = null, object optionalParam3 = null)
        {
            #region Show ShowLookupAsync
            // The completion source is stored on the page before it is pushed. The await on
            // tsc.Task below resumes only once something completes this source.
            var tsc = new TaskCompletionSource<LookupForm.LookupResult>(TaskCreationOptions.AttachedToParent);
            mb.tsc = tsc;
            await Navigation.PushAsync(mb);
            // Only a toolbar item whose Text is exactly "Send" gets a handler. When there is none,
            // nothing is wired.
            ToolbarItem printJob = mb.ToolbarItems.Any() ? mb.ToolbarItems.FirstOrDefault(tb => tb.Text == "Send") : null;
            if (printJob != null)
            {
                printJob.Clicked += (sender, e) => {
                    // A Send press reaches the page only when the data source has at least one
                    // item. With an empty source the press does nothing.
                    var item = dataSource.FirstOrDefault();
                    if (item != null)
                    {
                        mb.SendButtonPressed();
                    }
                };
            }
            var result = await tsc.Task;
            if (result != null)
            {
                // Only a PressedButton of exactly "cancel", in lower case, refocuses the current
                // field here. SelectedItem is still cast and returned afterwards.
                if (result.PressedButton == "cancel" && DesktopClient.CurrentApplication.CurrentField != null)
                {
                    DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
                }
                // The cast throws InvalidCastException when SelectedItem is a non-null object of
                // another type. For a reference type T, a null SelectedItem passes through as
                // null.
                return (T)result.SelectedItem;
            }
            // A null result means no selection, so input focus goes back to the current field
            // before null is returned.
            if (DesktopClient.CurrentApplication.CurrentField != null)
            {
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
            }
            return null;
            #endregion
        }

        public async Task<DialogResult> ShowMessageBoxAsync(string caption, string msg, bool yesno = false, bool refocus = true, bool cancel = false, string text1 = "", string text2 = "")
        {
            // Awaits ShowMessageBox with the same arguments.
            return await ShowMessageBox(caption, msg, yesno, refocus, cancel, text1, text2);
        }

        #region ShowMessageBox
        /// <summary>
        /// Picks one of three modes. When yesno is false and text1 is empty, only an OK button is
        /// shown. Otherwise, when cancel is true, a Cancel/Yes/No sheet is shown, and in every
        /// other case a two-button alert. For example, (yesno:true, cancel:true) shows the sheet,
        /// and (yesno:false, text1:"Retry") shows a Retry/No alert.
        /// </summary>
        public async Task<DialogResult> ShowMessageBox(string caption, string msg, bool yesno = false, bool refocus = true, bool cancel = false, string text1 = "", string text2 = "")
        {
            // Hide Loading
            try
            {
                // Hiding the loading indicator is wrapped so that a failure is only logged and the
                // dialog is still shown.
                DesktopClient.Form.SafeInvokeV((f) => { XLabs.Ioc.Resolver.Resolve<IUserDialogs>().HideLoading(); });
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "HideLoading failed!");
            }
            DesktopClient.HideKeyboard();

            // Handle Appeared and Disappeared events...
            isMessageShowing = true;

            // msgText is used only for speech. With caption "Error" and msg "Bin not found", the
            // OK mode speaks "Error Bin not found, press O K to continue".
            string msgText = string.Format("{0} {1}", caption, msg);
            // Cancel is only the starting value; every branch below sets res.
            DialogResult res = DialogResult.Cancel;
            // Only OK button
            if (!yesno && text1.IsNullOrEmpty())
            {
                DesktopClient.SpeakText(msgText + ", press O K to continue");
                try
                {
                    // Errors inside the alert callback and from the invoke call are both logged.
                    // Either way res becomes OK, so the caller gets OK whether the alert was
                    // dismissed or failed.
                    await this.SafeInvoke(async (d) =>
                    {
                        try
                        {
                            await d.DisplayAlert(caption, msg, "OK");
                        }
                        catch (Exception ex)
                        {
                            LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "DisplayAlert1  failed!");
                        }
                    });
                }
                catch (Exception ex)
                {
                    LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "DisplayAlert1  failed!");
                }
                res = DialogResult.OK;
            }
            // Yes No Cancel
            else if (cancel)
            {
                DesktopClient.SpeakText(msgText + " Cancel, Yes, or No");
                string answer = string.Empty;

                // Android uses the XLabs action sheet and iOS uses DisplayActionSheet. On any
                // other platform no sheet is shown and answer stays empty, which maps to No below.
                if (Device.RuntimePlatform == Device.Android)
                {
                    try
                    {
                        answer = await this.SafeInvoke((d) => XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(d, msg, null, "Cancel", "Yes", "No"));
                    }
                    catch (Exception ex)
                    {
                        LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "UseActionSheet failed!");
                    }
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    try
                    {
                        answer = await DisplayActionSheet(msg, null, "Cancel", new string[] { "Yes", "No" });
                    }
                    catch (Exception ex)
                    {
                        LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "DisplayActionSheet failed!");
                    }
                }

                // "Yes" gives Yes and "Cancel" gives Cancel. Any other answer, including the empty
                // string left after a logged exception, gives No.
                if (answer == "Yes") res = DialogResult.Yes;
                else if (answer == "Cancel") res = DialogResult.Cancel;
                else res = DialogResult.No;
            }
            // Yes No
            else
            {
                // Empty labels fall back to "Yes" and "No". For example, text1 "Print" with text2
                // "" shows Print and No, and speaks "caption msg Print or No".
                var yes = text1;
                var no = text2;

                if (text1.IsNullOrEmpty()) yes = "Yes";
                if (text2.IsNullOrEmpty()) no = "No";

                DesktopClient.SpeakText(string.Format("{0} {1} or {2}", msgText, yes, no));
                // res1 stays false after an exception or on a platform that is neither Android nor
                // iOS, so the result is then No.
                var res1 = false;

                try
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        res1 = await this.SafeInvoke((d) => d.DisplayAlert(caption, msg, yes, no));
                    }
                    else if (Device.RuntimePlatform == Device.iOS)
                    {
                        // On iOS the confirm comes from Acr UserDialogs instead of DisplayAlert.
                        // In both calls the first (yes) button gives true.
                        res1 = await UserDialogs.Instance.ConfirmAsync(msg, caption, okText: yes, cancelText: no);
                    }
                }
                catch (Exception ex)
                {
                    LogWriterClass.WriteErrorLog("MainFormExtended.ShowMessageBox", ex, "DisplayAlert2 failed!");
                }

                if (res1) res = DialogResult.Yes;
                else res = DialogResult.No;
            }

            // The flag reset and UnlockScreen run after whichever branch ran, because each branch
            // catches its own dialog exceptions.
            isMessageShowing = false;
            UnlockScreen();
            return res;
        }
        #endregion

        #region ShowMessageBoxOption
        /// <summary>
        /// Shows a message box and returns the option chosen by the user. The maximum number
        /// of options is 4.
        /// </summary>
        /// <param name="caption">The window title</param>
        /// <param name="opt1Text">The text for option 1.</param>
        /// <param name="opt2T">The text for option 2. </param>
        /// <param name="opt3T">Optional. The text for option 3.</param>
        /// <param name="opt4Text">Optional. The text for option 4.</param>
        /// <returns>A DialogResult corresponding to the option chosen. Cancel represents the "Cancel" action.</returns>
        #region ShowMessageBoxOption
        public async Task<DialogResult> ShowMessageBoxOption(string caption, string opt1Text, string opt2T, string opt3T, string opt4Text = "")
        {
            // answer starts empty, so in the Android chain the last else-if, which tests for an
            // empty answer, always holds and acts as a plain else.
            string answer = string.Empty;
            var opt2Text = opt2T;
            var opt3Text = opt3T;
            // cancel is the label given to the sheet as its cancel entry. It stays null unless
            // option 2 contains "cancel", or on an iOS tablet, where it becomes "Cancel".
            string cancel = null;
            // Hide Loading
            try
            {
                XLabs.Ioc.Resolver.Resolve<IUserDialogs>().HideLoading();
            }
            catch { }
            // Handle Appeared and Disappeared events...
            isMessageShowing = true;

            if (!string.IsNullOrEmpty(opt3Text))
            {
                // When option 2 contains "cancel" in any case, it becomes the cancel entry and
                // option 3 moves up into option 2. For example, ("Save?", "Save", "Cancel",
                // "Discard") gives cancel "Cancel", opt2 "Discard" and opt3 null.
                if (opt2Text.NullToEmptyString().ToLower().Contains("cancel"))
                {
                    cancel = opt2Text;
                    opt2Text = opt3Text;
                    opt3Text = null;
                }
                // This applies when opt2 is empty and opt3 contains "cancel". That text then moves
                // into opt2 as an ordinary option with no cancel entry. Exactly "Cancel" still
                // maps to DialogResult.Cancel below, while other spellings map to No.
                if (string.IsNullOrEmpty(opt2Text) && opt3Text.NullToEmptyString().ToLower().Contains("cancel"))
                {
                    cancel = null;
                    opt2Text = opt3Text;
                    opt3Text = null;
                }

                // The number of options shown depends on which texts remain: four when opt4 is
                // set, three when opt3 is set, otherwise two. After either swap opt3 is null, so
                // the two-option call is used.
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (!string.IsNullOrEmpty(opt4Text))
                    {
                        answer = await this.SafeInvoke((d) => XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(d, caption, null, cancel, opt1Text, opt2Text, opt3Text, opt4Text));
                    }
                    else if (!string.IsNullOrEmpty(opt3Text))
                    {
                        answer = await this.SafeInvoke((d) => XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(d, caption, null, cancel, opt1Text, opt2Text, opt3Text));
                    }
                    else if (string.IsNullOrEmpty(answer))
                    {
                        answer = await this.SafeInvoke((d) => XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(d, caption, null, cancel, opt1Text, opt2Text));
                    }
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS, when opt3, or failing that opt4, is exactly "Cancel", the literal
                    // "Cancel" is passed as a label and that option is left out of the list.
                    if (opt3Text == "Cancel")
                    {
                        answer = await XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(this, caption, "Cancel", null, opt1Text, opt2Text);
                    }
                    else if (opt4Text == "Cancel")
                    {
                        answer = await XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(this, caption, "Cancel", null, opt1Text, opt2Text, opt3Text);
                    }
                    else if (string.IsNullOrEmpty(answer))
                    {
                        try
                        {
                            // On iOS tablets a "Cancel" label is supplied whenever none was set.
                            if (cancel == null && Device.Idiom == TargetIdiom.Tablet) cancel = "Cancel";
                            if (opt3Text.IsNullOrEmpty())
                            {
                                answer = await XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(this, caption, cancel, null, opt1Text, opt2Text);
                            }
                            else if (opt4Text.IsNullOrEmpty())
                            {
                                answer = await XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(this, caption, cancel, null, opt1Text, opt2Text, opt3Text);
                            }
                            else
                                answer = await XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(this, caption, cancel, null, opt1Text, opt2Text, opt3Text, opt4Text);
                        }
                        catch (Exception)
                        {
                            // Any exception while the sheet is shown becomes the answer "Cancel",
                            // which maps to DialogResult.Cancel.
                            answer = "Cancel";
                        }
                    }
                }

                isMessageShowing = false;

                // The answer text maps in this order: null or "Cancel" gives Cancel, opt1 gives
                // Yes, and opt2 gives OK while opt3 is set or No when it is empty. opt3 gives
                // Retry when opt4 is set, and anything else gives Cancel. For example, ("Move",
                // "A", "B", "C", "D") maps A to Yes, B to OK, C to Retry and D to Cancel.
                if (answer == null || answer == "Cancel")
                {
                    return DialogResult.Cancel;
                }
                else if (answer == opt1Text)
                {
                    return DialogResult.Yes;
                }
                else if (!string.IsNullOrEmpty(opt3Text) && answer == opt2Text)
                {
                    return DialogResult.OK;
                }
                else if (string.IsNullOrEmpty(opt3Text) && answer == opt2Text)
                {
                    return DialogResult.No;
                }
                else if (answer == "No" && answer == opt3Text) //No Case
                {
                    return DialogResult.No;
                }
                else if (!string.IsNullOrEmpty(opt4Text) && answer == opt3Text)
                {
                    return DialogResult.Retry;
                }
                else return DialogResult.Cancel;
            }
            else if (!string.IsNullOrEmpty(opt2Text))
            {
                // Two-option branch: cancel is still null here, so no cancel entry is shown. opt1
                // maps to Yes and any other answer maps to No.
                if (Device.RuntimePlatform == Device.Android)
                {
                    answer = await this.SafeInvoke((d) => XLabs.Ioc.Resolver.Resolve<IActionSheet>().UseActionSheet(d, caption, null, cancel, opt1Text, opt2Text));
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    answer = await DisplayActionSheet(caption, null, null, opt1Text, opt2Text);
                }

                isMessageShowing = false;

                if (answer == opt1Text)
                    return DialogResult.Yes;
                else
                    return DialogResult.No;
            }
            else
            {
                // Single-option branch: the alert has opt1 as one button and a blank " " as the
                // other. The result is Yes whichever button is pressed.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await this.SafeInvoke((d) => d.DisplayAlert(caption, " ", opt1Text, " "));
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    await DisplayAlert(caption, " ", opt1Text, " ");
                }

                isMessageShowing = false;
                return DialogResult.Yes;
            }
        }
        #endregion

        #endregion
        #region Print Icon
        /// <summary>
        /// Handles print icon at top of screen based upon the presence of the Print action
        /// in the current field
        /// </summary>
        /// <param name="active"></param>
        /// <returns></returns>
        public bool SwitchPrintIcon(bool active)
        {
            // Only a current field with an action named exactly "Print" is touched. The active
            // flag chooses between the active and normal print images in Resources. The method
            // returns true in every case.
            if (DesktopClient.CurrentApplication != null && DesktopClient.CurrentApplication.CurrentField != null)
            {
                if (DesktopClient.CurrentApplication.CurrentField.Actions.Any(a => a.Name.Equals("Print")))
                {
                    var printAction = DesktopClient.CurrentApplication.CurrentField.Actions.First(a => a.Name.Contains("Print"));
                    if (printAction != null)
                        printAction.Background = active ? Resources.Tool_Print_active : Resources.Tool_Print;
                }
            }
            return true;
        }
        /// <summary>
        /// Handles print icon at top of screen based upon the presence of the Print button
        /// if there is an action defined in any of the provided fields it will change the icon colour
        /// </summary>
        /// <param name="active"></param>
        /// <returns></returns>
        public bool SwitchPrintIcon(bool active, List<Field> fields)
        {
            // Applies the same image swap to each given field that has an action named "Print". A
            // null or empty list changes nothing, and the method still returns true.
            if (fields != null && fields.Any())
            {
                fields.ForEach(field =>
                {
                    if (field.Actions.Any(a => a.Name.Equals("Print")))
                    {
                        var printAction = field.Actions.First(a => a.Name.Contains("Print"));
                        if (printAction != null)
                            printAction.Background = active ? Resources.Tool_Print_active : Resources.Tool_Print;
                    }
                });
            }
            return true;
        }
        public bool AssignAcceptButton(string button)
        {
            // Returns false without reading button.
            return false;
        }
        #endregion
        #region ShowInputBox
        /// <summary>
        /// In password mode the prompt masks input and shows the placeholder "password required".
        /// Otherwise it uses a decimal-number keyboard with referenceInput as the placeholder. The
        /// entered text is returned only when the prompt ends with Ok; cancelling yields an empty
        /// string, the same as empty input.
        /// </summary>
        public async Task<string> ShowInputBoxAsync(string caption, string message, string referenceInput, bool isPassword)
        {
            #region isPassword
            // Hide Loading
            try
            {
                XLabs.Ioc.Resolver.Resolve<IUserDialogs>().HideLoading();
            }
            catch { }
            // Handle Appeared and Disappeared events...
            isMessageShowing = true;
            string response = string.Empty;
            if (isPassword)
            {
                PromptResult passResult22 = null;
                passResult22 = await XLabs.Ioc.Resolver.Resolve<IUserDialogs>().PromptAsync(new PromptConfig()
                    .SetTitle(caption)
                    .SetPlaceholder("password required")
                    .SetInputMode(InputType.Password));
                if (passResult22.Ok)
                {
                    response = passResult22.Text;
                }
            }
            else
            {
                PromptResult result = null;
                result = await XLabs.Ioc.Resolver.Resolve<IUserDialogs>().PromptAsync(new PromptConfig()
                    .SetTitle(caption)
                    .SetPlaceholder(referenceInput)
                    .SetInputMode(InputType.DecimalNumber));

                if (result.Ok)
                {
                    response = result.Text;
                }

            }
            isMessageShowing = false;
            return response;
            #endregion
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns the top page of the form's navigation stack, or null without a form. Last()
        /// throws on an empty stack, so callers rely on at least one page being pushed.
        /// </summary>
        Page CurrentPage
        {
            get
            {
                if (DesktopClient.Form != null)
                {
                    return DesktopClient.Form.Navigation.NavigationStack.Last();
                }
                return null;
            }
        }

        #region CloseApplication
        public async Task CloseApplication()
        {
            var activePage = CurrentPage;
            Page currentAppPage = new Page();
            // Any page on top that is neither an EvtetroApplication nor the MainForm is simply
            // popped. A failure is tracked with that page's title.
            if (activePage != null && !(activePage is EvtetroApplication) && !(activePage is MainForm))
            {
                try
                {
                    await DesktopClient.Form.Navigation.PopAsync();
                }
                catch (Exception ex)
                {
                    Dictionary<string, string> prop = new Dictionary<string, string>();
                    prop.Add("Page", activePage.Title);
                    DesktopClient.TrackError(ex, prop);
                }
            }
            else
            {
                // Nothing happens when AppDeck is empty.
                if (DesktopClient.AppDeck.Count > 0)
                {
                    // When EvtetroApplicationClosing returns true, the application stays open and
                    // input goes back to its current field.
                    if (await DesktopClient.CurrentApplication.EvtetroApplicationClosing())
                    {
                        if (DesktopClient.CurrentApplication.CurrentField != null)
                        {
                            DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
                        }
                    }
                    else
                    {
                        // A call made while CloseAppConfirmed is clear only sets the flag.
                        // Teardown runs on a later call once the flag is set, and nothing in this
                        // method clears it again.
                        if (!DesktopClient.CloseAppConfirmed)
                        {
                            DesktopClient.CloseAppConfirmed = true;
                        }
                        else
                        {
                            // Keys are matched by substring, so each key containing "Review",
                            // "PrintPrepare" or, with HasRenteRa, "ItemAlias" gets its close call.
                            // More than one of these can apply.
                            if (DesktopClient.CurrentApplication.Key.Contains("Review"))
                            {
                                DesktopClient.CloseReviewApplication();
                                if (DeviceSettings.HasModKey("WH_Infinite"))
                                {
                                    // A background task polls every 200 ms until the scanner
                                    // reports connected, waits 200 ms more, then calls
                                    // SetScanMode(1). It is not awaited, so CloseApplication
                                    // carries on at once.
                                    Task.Run(async () =>
                                    {
                                        await Task.Delay(200);
                                        while (ScannerHardware.ScannerHardware.IsConnected == false)
                                        {
                                            await Task.Delay(200);
                                        }

                                        await Task.Delay(200);
                                        ScannerHardware.ScannerHardware.SetScanMode(1);
                                    });
                                }
                            }
                            if (DesktopClient.CurrentApplication.Key.Contains("PrintPrepare"))
                            {
                                DesktopClient.ClosePrintApplication();
                            }
                            if (DeviceSettings.HasRenteRa && DesktopClient.CurrentApplication.Key.Contains("ItemAlias"))
                            {
                                DesktopClient.CloseItemAliasApplication();
                            }
                            try
                            {
                                // The pop runs after the close calls above. An error is tracked
                                // with the page title, or "Unknown" when there is none.
                                await DesktopClient.Form.Navigation.PopAsync();
                            }
                            catch (Exception ex)
                            {
                                DesktopClient.TrackError(ex, "Page", activePage?.Title ?? "Unknown");
                            }
                            // CurrentApplication is read again here, after the close calls and the
                            // pop above.
                            if (DesktopClient.CurrentApplication.Key == "Launcher")
                            {
                                // On "WH_INFINITE" devices manual scanning is stopped before the
                                // toolbar is refreshed.
                                if (DeviceSettings.HasModKey("WH_INFINITE"))
                                {
                                    ScannerHardware.ScannerHardware.StopManualScan();
                                }
                                UpdateToolbar();
                                // With a logged-in user who has an ERP code, the home app screen
                                // is shown. Otherwise the header's user and company are cleared
                                // and the home grid is reset.
                                if (DeviceSettings.CurrentUser != null && !string.IsNullOrEmpty(DeviceSettings.CurrentUser.ERPCode) && DesktopClient.LoginPerformed)
                                {
                                    UpdateToolbar();
                                    ShowHomeAppScreen();
                                }
                                else
                                {
                                    DesktopClient.AppHeaderModel.UserId = string.Empty;
                                    DesktopClient.AppHeaderModel.CompanyCode = string.Empty;

                                    try
                                    {
                                        // The app-button grid is removed and cleared and
                                        // _lastButton returns to 0. The background image and
                                        // toolbar are then added in column 0, at rows 2 and 4 of
                                        // _homeGrid.
                                        if (_grid != null)
                                        {
                                            _homeGrid.Children.Remove(_grid);
                                            _grid.Children.Clear();
                                            _lastButton = 0;
                                        }
                                        _homeGrid.Children.Add(_backgroundImage, 0, 2);
                                        _grid = null;
                                        _homeGrid.Children.Add(_toolbar, 0, 4);
                                    }
                                    catch (Exception ex)
                                    {
                                        DesktopClient.TrackError(ex, "Page", activePage?.Title ?? "Unknown");
                                    }
                                }
                            }

                            else if (DesktopClient.AppDeck.Count > 1)
                            {
                                // With more than one application in the deck, the toolbar is
                                // refreshed and the current application is run again by its key.
                                // Errors are logged.
                                UpdateToolbar();
                                if (DesktopClient.CurrentApplication != null && !DesktopClient.CurrentApplication.Key.IsNullOrEmpty())
                                {
                                    try
                                    {
                                        RunApplication(DesktopClient.CurrentApplication?.Key, "", "", true, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogWriterClass.WriteErrorLog("MainFormExtended.CloseApplication", ex, "None");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        private void HideQtyScannedField()
        {
            // For any app which has the QtyScanned and Item field, show the QtyScanned & Controls only 
            // if the current field is before Item_Code, i.e. Hide this "QtyScanned" category field till user enters the scanned qty...
            try
            {
                // When the current field is not in Fields, IndexOf gives -1, which is lower than
                // any Item index, so QtyScanned is hidden.
                var idxCurrentField = DesktopClient.CurrentApplication.Fields.IndexOf(DesktopClient.CurrentApplication.CurrentField);
                var idxQtyField = 1;
                // QtyScanned is hidden only when both an "item" and a "qtyscanned" field exist and
                // the current field comes before Item. For example, with Fields [Order, Item,
                // QtyScanned] and Order current, 0 < 1 hides it. This method never sets Visible
                // back to true, and any exception is swallowed.
                if (DesktopClient.CurrentApplication.Fields.Any(f => f.Name.ToLower().Equals("item")) & DesktopClient.CurrentApplication.Fields.Any(f => f.Name.ToLower().Equals("qtyscanned")))
                {
                    idxQtyField = DesktopClient.CurrentApplication.Fields.IndexOf(DesktopClient.CurrentApplication.GetField("Item"));
                    if (idxCurrentField < idxQtyField)
                    {
                        DesktopClient.CurrentApplication.Fields.First(f => f.Name.ToLower().Equals("qtyscanned")).Visible = false;
                    }
                }

            }
            catch { }
        }

    }
}
