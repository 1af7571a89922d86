/*
 * Keeps the on-screen input panels of the current application in step with its Field list.
 * UpdateApplicationView first patches one named field's panel in place, then always runs the full
 * refresh through UpdateApplicationViewAsync, which runs UpdateAppView on the main thread.
 * UpdateAppView walks Fields in order and creates, updates or removes InputPanel children of
 * TableListView, matched by StyleId "panel" plus the field name. It then rebuilds the toolbar from
 * the current field's actions or the application's actions, and focuses the current field's panel.
 * UpdateLabelText and UpdateInputText each set a single property on one matched panel, and all
 * methods read DesktopClient.CurrentApplication.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using System.Windows.Input;
using Evtetro.Common;
using Evtetro.WMS.Native;
using Evtetro.Wms.Mobility.Native.Droid;
using Xamarin.Essentials;
using Color = Xamarin.Forms.Color;
using Xamarin.Forms.PlatformConfiguration;

namespace Evtetro.WMS.Desktop
{
    public partial class MainForm : ContentPage, ISynchronizeInvoke
    {
        #region UpdateApplicationView

        /// <summary>
        /// With an empty or null fname the targeted patch is skipped and only the full refresh
        /// runs. The field is found by a case-insensitive name match, but the panel is found by
        /// comparing StyleId exactly with "panel" + fname. So fname "qty" finds field "Qty", yet
        /// "panelqty" does not equal "panelQty", and the cell patch is then skipped. Errors in the
        /// patch are logged and the full refresh at the end still runs.
        /// </summary>
        public async void UpdateApplicationView(string fname = "", bool skipFocus = false)
        {
            if (!fname.IsNullOrEmpty())
            {
                try
                {
                    // Takes the first field whose upper-cased Name equals upper-cased fname, so a
                    // duplicate name after the first is never patched here.
                    var field = DesktopClient.CurrentApplication.Fields.FirstOrDefault(flds => flds.Name.ToUpper() == fname.ToUpper());
                    if (field != null)
                    {
                        // Casts every child to InputPanel inside the predicate, so a child of
                        // another type throws and the catch below logs it.
                        var cell = ((Layout<View>)DesktopClient.CurrentApplication.TableListView).Children.FirstOrDefault(p => ((InputPanel)p).StyleId == "panel" + fname);

                        if (cell != null)
                        {
                            // Drops null actions and actions without a doAction delegate, so later
                            // lambdas can invoke doAction without a null check.
                            field.Actions.RemoveAll(a => a == null || a.doAction == null);

                            // Holds the doAction of the first action named exactly "Enter"
                            // (case-sensitive), or null when no such action exists.
                            var tbProceed = field.Actions.Where(a => a != null).FirstOrDefault(x => x.Name == "Enter") != null ? field.Actions.Where(a => a != null).First(x => x.Name == "Enter").doAction : null;

                            // Editable fields get the full set of input settings and commands.
                            // Read-only fields take the else branch, which strips the panel's
                            // commands.
                            if (!field.ReadOnly)
                            {
                                var cell2 = cell as InputPanel;
                                // This branch runs only when ReadOnly is false, so the panel is
                                // always enabled here.
                                cell2.IsEnabled = !field.ReadOnly;
                                cell2.IsWidePrompt = field.IsWidePrompt;
                                // Saves the TextField's Handled flag and forces it to true only
                                // while Text is assigned, then restores it. Code that checks
                                // Handled therefore sees this write as already handled.
                                var flag = cell2.TextField.Handled;
                                cell2.TextField.Handled = true;
                                // Date-selector panels keep their own value; only plain text
                                // panels take field.Text.
                                if (!field.IsDateSelector)
                                    cell2.Text = field.Text;
                                cell2.TextField.Handled = flag;
                                cell2.ReadAsChars = field.ReadAsChars;
                                cell2.ReadString = field.ReadString;
                                cell2.Label = field.LabelValue;
                                cell2.Name = field.Name;
                                // Removing before adding means repeated refreshes leave exactly
                                // one subscription of each handler. Removing a handler that was
                                // never added has no effect on a C# event.
                                cell2.GotFocus -= field.TextGotFocus;
                                cell2.LostFocus -= field.TextLostFocus;
                                cell2.GotFocus += field.TextGotFocus;
                                cell2.LostFocus += field.TextLostFocus;
                                cell2.TouchAction = field.TouchAction;
                                cell2.IsFullWidthTextbox = field.IsFullWidthTextbox;
                                cell2.IsDatePicker = field.IsDateSelector;
                                cell2.IsNullDateAllowed = field.IsNullDateAllowed;

                                // The Enter command is attached only when the panel has no
                                // DoAction yet, so an existing command survives refreshes.
                                if (tbProceed != null && cell2.DoAction == null)
                                    cell2.DoAction = new Command(() => { DesktopClient.ProceedInput(tbProceed); });

                                // A TouchAction always replaces DoAction, including the Enter
                                // command set just above.
                                if (field.TouchAction != null)
                                    cell2.DoAction = new Command(() => { field.TouchAction.Invoke(); });

                                cell2.NumericOnly = field.NumericOnly;
                                // Any field name containing "Quantity" (case-sensitive), for
                                // example "QuantityPicked", is forced to numeric input regardless
                                // of field.NumericOnly.
                                if (field.Name.Contains("Quantity"))
                                    cell2.NumericOnly = true;
                                // Picks the first action whose lower-cased name contains "lookup",
                                // for example "ItemLookup". It is attached only if the panel has
                                // no lookup command yet.
                                var lookup = field.Actions.FirstOrDefault(a => a.Name.ToLower().Contains("lookup"));
                                if (lookup != null && cell2.LookupAction == null) cell2.LookupAction = new Command(() => { lookup.doAction(); });

                                // Links the field back to its panel so later code working from the
                                // field reaches the same view.
                                field.InputPanelCell = cell2;
                            }
                            else
                            {
                                var cell3 = cell as InputPanel;
                                // Because this branch runs only for read-only fields, the
                                // expression is always false and the panel is disabled.
                                cell3.IsEnabled = !field.ReadOnly && field.Focusable;
                                cell3.IsWidePrompt = field.IsWidePrompt;
                                cell3.Text = field.Text;
                                if (field.HasSwitch)
                                    cell3.IsSwitched = field.ValueAsBoolean;
                                // Null and empty labels compare equal here, so the label is
                                // rewritten only when its text really differs.
                                if (cell3.Label.NullToEmptyString() != field.LabelValue.NullToEmptyString())
                                    cell3.Label = field.LabelValue;
                                // Clears the lookup and proceed commands so a panel that was
                                // editable before loses them once its field turns read-only.
                                cell3.LookupAction = null;
                                cell3.NumericOnly = field.NumericOnly;
                                cell3.DoAction = null;
                                cell3.ReadAsChars = field.ReadAsChars;
                                cell3.ReadString = field.ReadString;
                                cell3.TouchAction = field.TouchAction;
                                cell3.IsFullWidthTextbox = field.IsFullWidthTextbox;
                                field.InputPanelCell = cell3;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs under the given context name with fname as extra detail; execution then
                    // continues to the full refresh.
                    LogWriterClass.WriteErrorLog("MainFiormExtended-UpdateApplicationView", ex, fname.NullToEmptyString());
                }
            }

            await UpdateApplicationViewAsync(fname, skipFocus);
        }

        /// <summary>
        /// Sets only the label of the panel for fname. Nothing happens when no field or panel
        /// matches, and failures such as a non-InputPanel child are logged, not thrown.
        /// </summary>
        public void UpdateLabelText(string fname, string value)
        {
            try
            {
                var field = DesktopClient.CurrentApplication.Fields.FirstOrDefault(flds => flds.Name.ToUpper() == fname.ToUpper());
                if (field != null)
                {
                    // Same lookup as above: the field match ignores case, but the StyleId match
                    // needs fname in the field's exact casing.
                    var cell = ((Layout<View>)DesktopClient.CurrentApplication.TableListView).Children.FirstOrDefault(p => ((InputPanel)p).StyleId == "panel" + fname);
                    if (cell != null)
                        (cell as InputPanel).Label = value;
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("MainFormExtended-UpdateLabelText", ex, fname.NullToEmptyString());
            }
        }

        /// <summary>
        /// Sets only the displayed text of the matched panel. It does not touch field.Text, and
        /// unlike the other update paths it does not set TextField.Handled around the write.
        /// </summary>
        public void UpdateInputText(string fname, string value)
        {
            try
            {
                var field = DesktopClient.CurrentApplication.Fields.FirstOrDefault(flds => flds.Name.ToUpper() == fname.ToUpper());
                if (field != null)
                {
                    var cell = ((Layout<View>)DesktopClient.CurrentApplication.TableListView).Children.FirstOrDefault(p => ((InputPanel)p).StyleId == "panel" + fname);
                    if (cell != null)
                        (cell as InputPanel).Text = value;
                }
            }
            catch (Exception ex)
            {
                LogWriterClass.WriteErrorLog("MainFormExtended-UpdateInputText", ex, fname.NullToEmptyString());
            }
        }

        /// <summary>
        /// Off the main thread the refresh is posted with Device.BeginInvokeOnMainThread, and the
        /// caller awaits a TaskCompletionSource that completes once the posted work returns. On the
        /// main thread UpdateAppView runs directly and synchronously.
        /// </summary>
        public async Task<bool> UpdateApplicationViewAsync(string fname = "", bool skipFocus = false)
        {
            if (!MainThread.IsMainThread)
            {
                var tcs = new TaskCompletionSource<bool>();

                Device.BeginInvokeOnMainThread(() =>
                {
                    // UpdateAppView catches every exception and returns false, so SetResult is
                    // always reached and the awaiting caller does not hang.
                    tcs.SetResult(UpdateAppView(fname, skipFocus));
                });

                return await tcs.Task;
            }

            return UpdateAppView(fname, skipFocus);
        }

        /// <summary>
        /// Returns true when the whole pass completes, and false if anything throws; changes made
        /// before the failure stay on screen. skipFocus only suppresses the final focus step.
        /// </summary>
        private bool UpdateAppView(string fname, bool skipFocus)
        {
            try
            {
                if (DesktopClient.CurrentApplication != null)
                {
                    // Tints navigation with the current application's Key when the main activity
                    // exists.
                    if (MainActivity.MainApp != null)
                        MainActivity.MainApp.SetNavigationTint(DesktopClient.CurrentApplication.Key);
                }

                InputPanel focusCell = null;
                InputPanel parentViewToDrive = null;
                // views is the live Children collection, so every Insert and Remove below changes
                // the screen at once.
                var views = ((Layout<View>)DesktopClient.CurrentApplication.TableListView).Children;

                // viewCellIndex counts visible fields handled so far, and a new panel is inserted
                // at that index. For fields A (visible, panel exists), B (hidden), C (visible,
                // new), C goes in at index 1, right after A, so visible panels follow Field order.
                var viewCellIndex = 0;
                int j = 0;

                try
                {
                    // For the "PackingGrid" application the toolbar items are copied out, cleared
                    // and added back in the same order. Every other application starts with an
                    // empty toolbar item list.
                    if (DesktopClient.CurrentApplication.Key == "PackingGrid")
                    {
                        // The array copy is taken before Clear, because clearing the collection
                        // would otherwise leave nothing to add back.
                        var items = DesktopClient.CurrentApplication.ToolbarItems.ToArray(); //copy to array

                        DesktopClient.CurrentApplication.ToolbarItems.Clear(); //clear from parent

                        foreach (var toolbarItem in items)
                        {
                            DesktopClient.CurrentApplication.ToolbarItems.Add(toolbarItem); //copy back from local array to parent
                        }
                    }
                    else
                    {
                        DesktopClient.CurrentApplication.ToolbarItems.Clear();
                    }
                }
                catch (Exception e)
                {
                    // A toolbar failure is only written to the console, so the field pass below
                    // still runs.
                    Console.WriteLine(e.Message);
                }

                DesktopClient.CurrentApplication.OverflowIsVisible = false;

                // When fields exist but none is visible, the first is made visible so at least one
                // panel is shown. With an empty Fields list this is skipped.
                if (DesktopClient.CurrentApplication.Fields.Any() && !DesktopClient.CurrentApplication.Fields.Any(f => f.Visible))
                {
                    DesktopClient.CurrentApplication.Fields[0].Visible = true;
                }

                // Runs before the field loop, so any change it makes to Fields is picked up by
                // this pass.
                HideQtyScannedField();

                foreach (Field field in DesktopClient.CurrentApplication.Fields)
                {
                    field.Actions.RemoveAll(a => a == null || a.doAction == null);
                    // Same Enter lookup as in UpdateApplicationView: the first action named
                    // exactly "Enter", or null.
                    var tbProceed = field.Actions.Where(a => a != null).FirstOrDefault(x => x.Name == "Enter") != null ? field.Actions.Where(a => a != null).First(x => x.Name == "Enter").doAction : null;
                    // controls
                    var cell = views.FirstOrDefault(p => ((InputPanel)p).StyleId == "panel" + field.Name);

                    // Visible fields get a panel that is created or updated. Hidden fields have
                    // any existing panel removed.
                    if (field.Visible)
                    {
                        if (cell == null)
                        {
                            // New read-only panel: it shows text, label and switch state but is
                            // disabled and gets no commands.
                            if (field.ReadOnly)
                            {
                                // Switch, date-selector and null-date options go through the
                                // constructor, unlike the later settings.
                                var cell2 = new InputPanel(field.HasSwitch, field.IsDateSelector, field.IsNullDateAllowed)
                                {
                                    StyleId = "panel" + field.Name,
                                    Text = field.Text,
                                    Label = field.LabelValue,
                                    IsWidePrompt = field.IsWidePrompt,
                                    IsFullWidthTextbox = field.IsFullWidthTextbox,
                                };
                                cell2.IsEnabled = false;
                                cell2.HasSwitch = field.HasSwitch;
                                cell2.IsVisible = true;
                                cell2.ReadAsChars = field.ReadAsChars;
                                cell2.ReadString = field.ReadString;
                                cell2.TouchAction = field.TouchAction;
                                cell2.Name = field.Name;

                                views.Insert(viewCellIndex, cell2);

                                // Records a panel that reports focus; focusCell keeps the last
                                // such panel seen in this pass.
                                if (cell2.IsFocused)
                                    focusCell = cell2;

                                // When the current field is read-only, the last recorded focused
                                // panel loses focus, even if it belongs to an earlier field.
                                if (DesktopClient.CurrentApplication.CurrentField != null && field.Name == DesktopClient.CurrentApplication.CurrentField.Name)
                                {
                                    if (focusCell != null)
                                        focusCell.IsFocused = false;
                                }

                                // Tapping a panel image opens FullScreenImagePage with that image.
                                // The recognizer is added only when the image has none, so
                                // refreshes never stack duplicate tap handlers.
                                if (cell2.Image != null)
                                {
                                    if (!cell2.Image.GestureRecognizers.Any())
                                    {
                                        cell2.Image.GestureRecognizers.Add(new TapGestureRecognizer
                                        {
                                            NumberOfTapsRequired = 1,
                                            Command = new Command(async () =>
                                            {
                                                FullScreenImagePage srcImage = new FullScreenImagePage
                                                {
                                                    BindingContext = new TransformImageViewModel
                                                    {
                                                        ImageSource = cell2.Image.Source,
                                                        Navigation = this.Navigation
                                                    }
                                                };
                                                await Navigation.PushAsync(srcImage);
                                            })
                                        });
                                    }
                                }
                                field.InputPanelCell = cell2;
                            }
                            else
                            {
                                // New editable panel. IsLoading stays true while it is configured
                                // and is reset to false after it is inserted and linked.
                                var cell2 = new InputPanel(field.HasSwitch, field.IsDateSelector, field.IsNullDateAllowed)
                                {
                                    StyleId = "panel" + field.Name,
                                    Label = field.LabelValue,
                                    IsWidePrompt = field.IsWidePrompt,
                                    IsFullWidthTextbox = field.IsFullWidthTextbox
                                };
                                cell2.IsLoading = true;
                                cell2.Text = field.Text;
                                cell2.IsVisible = true;
                                cell2.IsEnabled = !field.ReadOnly;
                                // Masks input only for fields named exactly "Password" or
                                // "EditPassword".
                                cell2.IsPassword = field.Name == "Password" || field.Name == "EditPassword";
                                cell2.AllowsLowerCase = field.AllowsLowercase;
                                cell2.HasSwitch = field.HasSwitch;
                                cell2.ReadAsChars = field.ReadAsChars;
                                cell2.ReadString = field.ReadString;
                                cell2.Name = field.Name;
                                cell2.GotFocus -= field.TextGotFocus;
                                cell2.LostFocus -= field.TextLostFocus;
                                cell2.GotFocus += field.TextGotFocus;
                                cell2.LostFocus += field.TextLostFocus;
                                cell2.TouchAction = field.TouchAction;
                                cell2.MaxDecimals = field.MaxDecimals;
                                cell2.ScanImage = field.ScanImage;
                                // An Enter action gives the panel a proceed command that passes
                                // its delegate to DesktopClient.ProceedInput.
                                if (tbProceed != null)
                                    cell2.DoAction = new Command(() => { DesktopClient.ProceedInput(tbProceed); });
                                if (cell2.HasSwitch)
                                {
                                    // The "Demo" switch, matched ignoring case, mirrors
                                    // DesktopClient.AppHeaderModel.DemoMode. Other switches take
                                    // Convert.ToBoolean of the field's int value, so 0 gives off
                                    // and any other value, such as 2, gives on.
                                    if (String.Equals(field.Name, "Demo", StringComparison.InvariantCultureIgnoreCase))
                                        cell2.IsSwitched = DesktopClient.AppHeaderModel.DemoMode;
                                    else
                                        cell2.IsSwitched = Convert.ToBoolean(field.ValueAsInt);
                                    // For switch panels a TouchAction replaces the Enter command
                                    // set above. Non-switch new panels keep the Enter command.
                                    if (field.TouchAction != null)
                                        cell2.DoAction = new Command(() => { field.TouchAction.Invoke(); });
                                }
                                cell2.NumericOnly = field.NumericOnly;
                                // Quantity fields are numeric and take the company's quantity
                                // decimal places, overriding the MaxDecimals assigned from the
                                // field above.
                                if (field.Name.Contains("Quantity"))
                                {
                                    cell2.NumericOnly = true;
                                    cell2.MaxDecimals = Evtetro.WMS.Desktop.Services.DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty;
                                }
                                cell2.MaxLength = field.MaxLength;
                                // Attaches the first action whose lower-cased name contains
                                // "lookup", if there is one.
                                var lookup = field.Actions.FirstOrDefault(a => a.Name.ToLower().Contains("lookup"));
                                if (lookup != null)
                                    cell2.LookupAction = new Command(() => { lookup.doAction(); });

                                // Marks the current field's panel for focus at the end of the
                                // pass. If several fields share that name, the last one processed
                                // wins.
                                if (DesktopClient.CurrentApplication.CurrentField != null && field.Name == DesktopClient.CurrentApplication.CurrentField.Name)
                                    parentViewToDrive = cell2;

                                if (cell2.Image != null)
                                {
                                    if (!cell2.Image.GestureRecognizers.Any())
                                    {
                                        cell2.Image.GestureRecognizers.Add(new TapGestureRecognizer
                                        {
                                            NumberOfTapsRequired = 1,
                                            Command = new Command(async () =>
                                            {
                                                FullScreenImagePage srcImage = new FullScreenImagePage
                                                {
                                                    BindingContext = new TransformImageViewModel
                                                    {
                                                        ImageSource = cell2.Image.Source,
                                                        Navigation = this.Navigation
                                                    }
                                                };
                                                await Navigation.PushAsync(srcImage);
                                            })
                                        });
                                    }
                                }

                                // The panel is inserted only after it is fully configured, at the
                                // position that keeps Field order.
                                views.Insert(viewCellIndex, cell2);

                                if (cell2.IsFocused)
                                    focusCell = cell2;
                                
                                field.InputPanelCell = cell2;
                                cell2.IsLoading = false;
                            }
                        }
                        else
                        {
                            // Existing editable panel: its settings are refreshed, but commands it
                            // already has are kept where checked.
                            if (!field.ReadOnly)
                            {
                                var cell2 = cell as InputPanel;
                                cell2.IsLoading = true;
                                cell2.IsEnabled = !field.ReadOnly;
                                cell2.IsWidePrompt = field.IsWidePrompt;
                                var flag = cell2.TextField.Handled;
                                cell2.TextField.Handled = true;
                                // The text is assigned only when it really changes, with null
                                // equal to empty. Handled is forced to true around the write as in
                                // the targeted update.
                                if (cell2.Text.NullToEmptyString() != field.Text.NullToEmptyString())
                                    cell2.Text = field.Text;
                                cell2.TextField.Handled = flag;
                                cell2.ReadAsChars = field.ReadAsChars;
                                cell2.ReadString = field.ReadString;
                                if (cell2.Label.NullToEmptyString() != field.LabelValue.NullToEmptyString())
                                    cell2.Label = field.LabelValue;
                                cell2.Name = field.Name;
                                cell2.GotFocus -= field.TextGotFocus;
                                cell2.LostFocus -= field.TextLostFocus;
                                cell2.GotFocus += field.TextGotFocus;
                                cell2.LostFocus += field.TextLostFocus;
                                cell2.TouchAction = field.TouchAction;
                                cell2.IsDatePicker = field.IsDateSelector;
                                cell2.IsNullDateAllowed = field.IsNullDateAllowed;
                                cell2.IsFullWidthTextbox = field.IsFullWidthTextbox;
                                cell2.MaxDecimals = field.MaxDecimals;
                                cell2.ScanImage = field.ScanImage;
                                // The Enter command is attached only if DoAction is still empty,
                                // but a TouchAction below replaces it regardless.
                                if (tbProceed != null && cell2.DoAction == null)
                                    cell2.DoAction = new Command(() => { DesktopClient.ProceedInput(tbProceed); });

                                if (field.TouchAction != null)
                                    cell2.DoAction = new Command(() => { field.TouchAction.Invoke(); });

                                // Remembers this panel if it reports focus, for the read-only
                                // current-field case later in the pass.
                                if (cell2.IsFocused)
                                    focusCell = cell2;
                                cell2.NumericOnly = field.NumericOnly;
                                // Same Quantity rule as for new panels: numeric input with the
                                // company's quantity decimal places.
                                if (field.Name.Contains("Quantity"))
                                {
                                    cell2.NumericOnly = true;
                                    cell2.MaxDecimals = Evtetro.WMS.Desktop.Services.DeviceSettings.CurrentCompany.NumberOfDecimalPlacesInQty;
                                }

                                var lookup = field.Actions.FirstOrDefault(a => a.Name.ToLower().Contains("lookup"));
                                if (lookup != null && cell2.LookupAction == null) cell2.LookupAction = new Command(() => { lookup.doAction(); });

                                // Adds the full-screen image tap only once per image, as for new
                                // panels.
                                if (cell2.Image != null)
                                {
                                  if (!cell2.Image.GestureRecognizers.Any())
                                  {
                                    cell2.Image.GestureRecognizers.Add(new TapGestureRecognizer
                                    {
                                      NumberOfTapsRequired = 1,
                                      Command = new Command(async () =>
                                      {
                                        FullScreenImagePage srcImage = new FullScreenImagePage
                                        {
                                          BindingContext = new TransformImageViewModel
                                          {
                                            ImageSource = cell2.Image.Source,
                                            Navigation = this.Navigation
                                          }
                                        };
                                        await Navigation.PushAsync(srcImage);
                                      })
                                    });
                                  }
                                }
                                // The current field's existing editable panel becomes the one to
                                // focus when the pass ends.
                                if (DesktopClient.CurrentApplication.CurrentField != null && field.Name == DesktopClient.CurrentApplication.CurrentField.Name)
                                    parentViewToDrive = cell2;

                                field.InputPanelCell = cell2;
                                cell2.IsLoading = false;
                            }
                            else
                            {
                                // Existing read-only panel: it is disabled, its commands are
                                // cleared, and its text is always rewritten.
                                var cell3 = cell as InputPanel;
                                cell3.IsLoading = true;
                                // This branch runs only for read-only fields, so the panel is
                                // always disabled.
                                cell3.IsEnabled = !field.ReadOnly && field.Focusable;
                                cell3.IsWidePrompt = field.IsWidePrompt;
                                cell3.Text = field.Text;
                                if (field.HasSwitch)
                                    cell3.IsSwitched = field.ValueAsBoolean;
                                if (cell3.Label.NullToEmptyString() != field.LabelValue.NullToEmptyString())
                                    cell3.Label = field.LabelValue;
                                cell3.LookupAction = null;
                                cell3.NumericOnly = field.NumericOnly;
                                cell3.DoAction = null;
                                cell3.ReadAsChars = field.ReadAsChars;
                                cell3.ReadString = field.ReadString;
                                cell3.TouchAction = field.TouchAction;
                                cell3.IsFullWidthTextbox = field.IsFullWidthTextbox;
                                // Records this panel if it reports focus, and clears focus on the
                                // last recorded panel when this is the current field.
                                if (cell3.IsFocused)
                                    focusCell = cell3;
                                if (DesktopClient.CurrentApplication.CurrentField != null && field.Name == DesktopClient.CurrentApplication.CurrentField.Name)
                                {
                                    if (focusCell != null)
                                        focusCell.IsFocused = false;
                                }
                                field.InputPanelCell = cell3;
                                cell3.IsLoading = false;
                            }
                        }

                        // The index advances only for visible fields, so hidden fields take no
                        // slot in the view order.
                        viewCellIndex++;
                    }
                    else
                    {
                        //Check if the cell exists/Not null to remove it from the view.
                        if (cell != null)
                            views.Remove(cell);
                    }

                    // Incremented once for every field, visible or hidden.
                    j++;
                } // end foreach

                // Removes null entries from the current field's context actions before they are
                // counted below.
                if (DesktopClient.CurrentApplication.CurrentField != null)
                {
                    if (DesktopClient.CurrentApplication.CurrentField.ContextActions.Count > 0)
                        DesktopClient.CurrentApplication.CurrentField.ContextActions.RemoveAll(a => a == null);
                }

                // Removes null entries from the current field's actions so the count below
                // reflects real actions.
                if (DesktopClient.CurrentApplication.CurrentField != null)
                {
                    if (DesktopClient.CurrentApplication.CurrentField.Actions.Count > 0)
                        DesktopClient.CurrentApplication.CurrentField.Actions.RemoveAll(a => a == null);
                }
                // When the current field has any actions or context actions, the toolbar is
                // rebuilt from that field. Otherwise the application-level actions fill the
                // toolbar.
                if (DesktopClient.CurrentApplication.CurrentField != null && (DesktopClient.CurrentApplication.CurrentField.Actions.Count > 0 || DesktopClient.CurrentApplication.CurrentField.ContextActions.Count > 0))
                {
                    var field = DesktopClient.CurrentApplication.CurrentField;
                    field.Actions.RemoveAll(a => a == null);
                    RebuildToolbarItems(field);
                }
                else if (DesktopClient.CurrentApplication.Actions.Count > 0)
                {
                    // Empties the toolbar strip, then adds one image per application action in the
                    // order FastReverse yields.
                    DesktopClient.CurrentApplication.ToolBar.Children.Clear();
                    foreach (FieldAction action in DesktopClient.CurrentApplication.Actions.FastReverse())
                    {
                        // Actions whose lower-cased name starts with "key", such as "KeyF1", get
                        // no toolbar image.
                        if (!action.Name.ToLower().StartsWith("key"))
                        {
                            // An action without a Background gets an empty image source. ClassId
                            // holds the action name, and a single tap runs the action.
                            var imageButton = new Image { Source = action.Background == null ? "" : action.Background.Source, Aspect = Aspect.AspectFit };
                            imageButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
                            imageButton.ClassId = action.Name;
                            imageButton.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = new Command(() => { action.doAction(); }),
                                NumberOfTapsRequired = 1
                            });
                            DesktopClient.CurrentApplication.ToolBar.Children.Add(imageButton);
                        }
                    }
                }

                // Focus moves only when an editable panel for the current field was found and
                // skipFocus is false. ResetFocus runs before IsFocused is set to true.
                if (parentViewToDrive != null && !skipFocus)
                {
                    parentViewToDrive.ResetFocus();
                    parentViewToDrive.IsFocused = true;
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception in the pass, so callers get false while the partial
            // updates stay on screen.
            return false;
        }
        #endregion
    }
}
