/*
 * Android renderer that turns a TextBoxExtended entry into a scanner-aware native EditText. On
 * attach it sets the input type, line layout and IME action. It routes Enter keys and editor
 * actions to the entry's DoAction command and decides when the soft keyboard opens or closes.
 * Keyboard visibility is remembered per screen key and field name in KeyboardChoices:
 * ShowKeyboardAsync records true, HideKeyboardAsync records false, and the focus and
 * property-changing handlers read the choice back when a scanner is attached and always-show mode
 * is off. Opening goes through MayBeShowKeyboard, which acts only while showKeyboardDelayed is set
 * and retries on later message-loop passes, and resizable entries call RefitText on text and
 * layout changes.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Evtetro.Common;
using Evtetro.Wms.TextboxLib;
using Xamarin.Forms.Platform.Android;
using ImeAction = Android.Views.InputMethods.ImeAction;
using KeyboardFlags = Xamarin.Forms.KeyboardFlags;

namespace Evtetro.WMS.Desktop
{
    public class TextBoxExtendedRenderer : EntryRenderer
    {
        /// <summary>
        /// The attached element as TextBoxExtended. It is set on first attach and read by every
        /// handler below.
        /// </summary>
        private TextBoxExtended _text;
        protected bool keyboardShown;
        private bool force;

        /// <summary>
        /// Scratch paint copied from the native box and used only to measure text at trial sizes.
        /// This way, resizing never changes the paint that actually draws the text.
        /// </summary>
        private Android.Graphics.Paint mTestPaint;
        /// <summary>
        /// Native text size in pixels, captured when the box is set up. RefitText treats it as the
        /// largest size and as the base for its 30 % lower bound.
        /// </summary>
        private float defaultTextSize;
        /// <summary>
        /// InputPanel that contains the entry, captured at attach and used for case rules, the
        /// wide-prompt layout and log labels. It is null when the parent is some other type.
        /// </summary>
        private InputPanel parent;
        /// <summary>
        /// Marks a keyboard request as pending. It is set on focus or click and cleared only by
        /// MayBeShowKeyboard, once the input method accepts the request or the renderer is
        /// disposed.
        /// </summary>
        private bool showKeyboardDelayed;
        /// <summary>
        /// Set just before ShowKeyboardAsync performs a synthetic click, so the click handler keeps
        /// the current text instead of blanking it. The handler resets it.
        /// </summary>
        private bool skipTextClear;
        /// <summary>
        /// Set in Dispose and checked by posted or event-driven code before it touches Control or
        /// the input method manager.
        /// </summary>
        private bool IsDisposed;

        public TextBoxExtendedRenderer(Context context) : base(context)
        {
        }
          
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every element property change is traced to the console before the base renderer maps
            // it.
            Console.WriteLine("TextBoxExtendedRenderer property: {0}", e.PropertyName);

            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);
            try
            {
                // All setup runs only when the renderer receives its first element. Entries that
                // are not TextBoxExtended keep the base renderer's behavior.
                if (e.OldElement == null)
                {
                    _text = e.NewElement as TextBoxExtended;

                    if (_text == null) { return; }

                    if (Control != null)
                    {
                        parent = _text.Parent as InputPanel;

                        var nativeTextBox = Control;

                        // Resizable boxes get one to four wrapping lines and hook layout and text
                        // changes to RefitText. InitializeBox runs before the hooks, so the
                        // measuring paint exists when they first fire.
                        if (_text.AllowResizeText)
                        {
                            Control.InputType = Control.InputType | InputTypes.TextFlagMultiLine;
                            InitializeBox(nativeTextBox);

                            nativeTextBox.SetMaxLines(4);
                            nativeTextBox.SetMinLines(1);
                            nativeTextBox.SetSingleLine(false);
                            nativeTextBox.SetHorizontallyScrolling(false);
                            nativeTextBox.LayoutChange += NativeTextBox_AfterLayoutChanged;
                            nativeTextBox.AfterTextChanged += NativeTextBox_AfterTextChanged;
                            nativeTextBox.FocusChange += NativeTextBox_FocusChange;
                            
                        }
                        nativeTextBox.FocusableInTouchMode = true;

                        // With Done as the IME action, confirming on the soft keyboard raises the
                        // EditorAction handler below.
                        Control.ImeOptions = ImeAction.Done;

                        if (!_text.IsPassword)
                        {
                            if (_text.Keyboard == Xamarin.Forms.Keyboard.Numeric)
                            {
                                // A numeric, non-password entry installs a toolbar button on the
                                // shared application object, and each such attach replaces the
                                // previous one. Its command toggles the entry between the numeric
                                // and default keyboards and relabels itself with the mode it would
                                // switch to next. It then takes itself out of the toolbar and
                                // calls ShowKeyboard, which adds it back.
                                DesktopClient.CurrentApplication.AbcButton = new XLabs.Forms.Controls.ImageButton
                                {
                                    Opacity = 1,
                                    Text = "ABC",
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                                    HeightRequest = 40,
                                    BorderWidth = 0,
                                    BackgroundColor = Xamarin.Forms.Color.Transparent,
                                    Command = new Xamarin.Forms.Command(() =>
                                    {
                                        DesktopClient.CurrentApplication.ToolbarGrid.Children.Remove(DesktopClient.CurrentApplication.AbcButton);
                                        if (_text.Keyboard == Xamarin.Forms.Keyboard.Numeric)
                                        {
                                            _text.Keyboard = Xamarin.Forms.Keyboard.Create(KeyboardFlags.None);
                                            DesktopClient.CurrentApplication.AbcButton.Text = "123";
                                        }
                                        else
                                        {
                                            DesktopClient.CurrentApplication.AbcButton.Text = "ABC";
                                            _text.Keyboard = Xamarin.Forms.Keyboard.Numeric;
                                        }
                                        ShowKeyboard();
                                    })
                                };
                            }
                            else
                            {
                                // Other text entries drop suggestions and are forced to capitals
                                // when the panel disallows lower case. Assigning InputType here
                                // replaces the flags set earlier.
                                if (parent != null && !parent.AllowsLowerCase) Control.InputType = InputTypes.TextFlagNoSuggestions | InputTypes.TextFlagCapCharacters;
                                else Control.InputType = InputTypes.TextFlagNoSuggestions;

                                // Disabled wide-prompt panels wrap their text instead of scrolling
                                // sideways.
                                if (parent != null && !parent.IsEnabled && parent.IsWidePrompt)
                                {
                                    Control.InputType = Control.InputType | InputTypes.TextFlagMultiLine;
                                    nativeTextBox.SetHorizontallyScrolling(false);
                                }
                            }
                        }
                        // Runs after every branch above, some of which assign InputType outright,
                        // so every attached entry ends up multi-line without horizontal scrolling.
                        Control.InputType = Control.InputType | InputTypes.TextFlagMultiLine;
                        nativeTextBox.SetHorizontallyScrolling(false);

                        var sdkVersion = (int)Android.OS.Build.VERSION.SdkInt;
                        // ShowSoftInputOnFocus exists from API level 21. With a scanner attached
                        // and always-show mode off, focusing the box opens the keyboard only if
                        // the stored choice for this screen key and field name says shown.
                        if (sdkVersion >= 21 && DesktopClient.IsScannerAttached && DesktopClient.AlwaysShowKeyboardMode == false && DesktopClient.CurrentApplication?.CurrentField != null)
                        {
                            nativeTextBox.ShowSoftInputOnFocus = KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name);
                        }

                        // Listening to PropertyChanging lets OnPropertyChanging react before
                        // IsFocused takes its new value.
                        if (e.NewElement != null)
                        {
                            ((TextBoxExtended)e.NewElement).PropertyChanging += OnPropertyChanging;
                        }

                        if (e.OldElement != null)
                        {
                            ((TextBoxExtended)e.OldElement).PropertyChanging -= OnPropertyChanging;
                        }

                        // Element-level select and deselect requests are forwarded to the native
                        // box. Deselect clears focus, and failures are only logged.
                        _text.SelectAll += (object sender, EventArgs ev) =>
                        {
                            try
                            {
                                Control.SelectAll();
                            }
                            catch (Exception x)
                            {
                                Console.WriteLine("TextBoxExtendedRenderer OnElementChanged error: {0}", x.ToString());
                            }
                        };

                        _text.DeSelectAll += (object sender, EventArgs ev) =>
                        {
                            try { Control.ClearFocus(); }
                            catch (Exception x)
                            {
                                Console.WriteLine("TextBoxExtendedRenderer OnElementChanged error: {0}", x.ToString());
                            }
                        };

                        // Focus events and the element's show and hide keyboard requests are
                        // routed into this renderer's handlers.
                        _text.Focused += _text_Focused;
                        _text.LostFocus += _text_LostFocus;

                        ((TextBoxExtended)Element).OnHideKeyboard += MyEntryRenderer_hideKeyboard;
                        ((TextBoxExtended)Element).OnShowKeyboard += ShowKeyboard;

                        // With select-all on focus, typed or scanned input replaces the existing
                        // text rather than appending to it.
                        nativeTextBox.SetSelectAllOnFocus(true);

                        // A tap blanks the box unless skipTextClear is set, then focuses it and
                        // queues a keyboard request. Resetting skipTextClear afterwards means only
                        // the single click performed by ShowKeyboardAsync keeps the text.
                        nativeTextBox.Click += (object sender, EventArgs args) =>
                        {
                            if (!skipTextClear) nativeTextBox.Text = "";
                            nativeTextBox.FocusableInTouchMode = true;
                            nativeTextBox.RequestFocus();
                            RequestFocus();
                            showKeyboardDelayed = true;
                            MayBeShowKeyboard();
                            skipTextClear = false;
                        };

                        // A long press runs the parent panel's LookupAction, when the panel has
                        // one.
                        nativeTextBox.LongClick += (object sender, Android.Views.View.LongClickEventArgs arg) =>
                        {
                            InputPanel parent = _text.Parent as InputPanel;
                            if (parent != null && parent.LookupAction != null) parent.LookupAction.Execute(null);
                        };

                        nativeTextBox.KeyPress += (object sender, KeyEventArgs keycode) =>
                        {
                            // Code for scanner code
                            if (keycode.Event.Action == KeyEventActions.Down && keycode.KeyCode == Keycode.Enter)
                            {
                                // Only the key-down of Enter is consumed and runs DoTheAction, so
                                // one press fires once. The key-up and all other keys go on to
                                // normal EditText handling.
                                keycode.Handled = true;
                                DoTheAction(_text);
                            }
                            else
                                keycode.Handled = false;
                        };

                        nativeTextBox.EditorAction += (object sender, TextView.EditorActionEventArgs act) =>
                        {
                            // Next or Done from the soft keyboard unfocuses the entry, runs its
                            // DoAction and removes the application's Enter button. Unfocus
                            // failures are ignored so the action still runs, and Handled stays
                            // false so default editor-action processing continues.
                            if (act.ActionId == Android.Views.InputMethods.ImeAction.Next ||
                                act.ActionId == Android.Views.InputMethods.ImeAction.Done)
                            {
                                // hide keyboard
                                try
                                {
                                    act.Handled = false;
                                    _text.Unfocus();
                                }
                                catch { }

                                DoTheAction(_text);

                                DesktopClient.CurrentApplication.RemoveEnterButton();
                            }
                        };
                    }
                }
            }
            catch (Exception x)
            {
                // Any failure during setup is reported with the current field's text, or with a
                // fixed fallback label when no field is known.
                DesktopClient.TrackError(x, "TextboxRenderer.OnElementChanged", DesktopClient.CurrentApplication?.CurrentField?.Text ?? "Unkown textbox");
            }
        }

        private void OnPropertyChanging(object sender, Xamarin.Forms.PropertyChangingEventArgs propertyChangingEventArgs)
        {
            try
            {
                // When IsFocused is about to change in either direction and a current field
                // exists, the stored keyboard choice decides the outcome. Hidden closes the soft
                // input for this box's window, and shown retries any pending request through
                // MayBeShowKeyboard.
                if (propertyChangingEventArgs.PropertyName == Xamarin.Forms.VisualElement.IsFocusedProperty?.PropertyName)
                {
                    if ((DesktopClient.CurrentApplication != null) && (DesktopClient.CurrentApplication.CurrentField != null))
                    {
                        if (!KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField?.Name))
                        {
                            if (!IsDisposed)
                            {
                                var inputMethodManager = ((Context) MainActivity.PrimaryActivity).GetSystemService("input_method") as InputMethodManager;
                                inputMethodManager.HideSoftInputFromWindow(Control.WindowToken, 0);
                            }
                        }
                        else
                        {
                            MayBeShowKeyboard();
                        }

                    }
                }
            }
            catch (Exception x)
            {
                DesktopClient.TrackError(x, "TextboxRenderer.OnPropertyChanged", propertyChangingEventArgs.PropertyName);
            }
        }

        #region Focus handling ############################

        private void _text_LostFocus(object sender, EventArgs e)
        {
            Console.WriteLine(parent?.Label + " focused: false");
            // Losing focus while the overflow area is visible hides the overflow and re-activates
            // input for the current field.
            if ((DesktopClient.CurrentApplication != null) && (DesktopClient.CurrentApplication.CurrentField != null) && DesktopClient.CurrentApplication.OverflowIsVisible)
            {
                DesktopClient.CurrentApplication.OverflowIsVisible = false;
                DesktopClient.ActivateInputFor(DesktopClient.CurrentApplication.CurrentField);
            }
        }

        private async void _text_Focused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // Every focus marks a keyboard request as pending. Only scanner mode without
            // always-show acts on it here, and only when the stored choice says shown; otherwise
            // the flag waits for a later MayBeShowKeyboard call. The method awaits nothing, so it
            // completes synchronously.
            Console.WriteLine(string.Format("{0} focused: {1}", parent?.Label, e.IsFocused));
            showKeyboardDelayed = true;

            try
            {
                if ((DesktopClient.IsScannerAttached) && (!DesktopClient.AlwaysShowKeyboardMode))
                {
                    if ((DesktopClient.CurrentApplication == null) || (DesktopClient.CurrentApplication.CurrentField == null))
                    {
                        return;
                    }

                    if (KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name))
                    {
                        if (IsDisposed)
                        {
                            return;
                        }
                        Control?.RequestFocus();
                        MayBeShowKeyboard();
                    }
                }
            }
            catch (Exception x)
            {
                Evtetro.Common.LogWriterClass.WriteErrorLog("TextBoxRenderer._text_Focused", x, "None");
            }
        }

        private void MayBeShowKeyboard()
        {
            try
            {
                // Acts only when this view's window has focus and a request is pending. If
                // ShowSoftInput reports failure, focus is cycled and the method reposts itself to
                // the current thread's Handler to try again on a later pass. It stops once the
                // call succeeds, the window loses focus or the renderer is disposed, and success
                // or disposal clears the pending flag.
                if (HasWindowFocus && showKeyboardDelayed)
                {
                    var inputMethodManager = ((Context) MainActivity.PrimaryActivity).GetSystemService("input_method") as InputMethodManager;
                    var flag = inputMethodManager.ShowSoftInput(Control, ShowFlags.Implicit);
                    if (!flag && !IsDisposed)
                    {
                        Control.ClearFocus();
                        Control.RequestFocus();
                        new Android.OS.Handler().Post(() => MayBeShowKeyboard());
                    }
                    else
                    {
                        showKeyboardDelayed = false;
                    }
                }
            }
            catch (Exception x)
            {
                Evtetro.Common.LogWriterClass.WriteErrorLog("TextBoxRenderer.MayBeShowKeyboard", x, "None");
            }
        }

        private void NativeTextBox_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            Console.WriteLine(string.Format("NativeTextBox focused: {0}", e.HasFocus));
        }

        private void NativeTextBox_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText nativeTextBox = sender as EditText;
            // Detached while it runs, so the panel edits and the font refit below cannot re-enter
            // this handler, then reattached at the end.
            nativeTextBox.AfterTextChanged -= NativeTextBox_AfterTextChanged;

            var parent = _text.Parent as InputPanel;

            //hotfix Label and Image
            if (parent != null && parent.Label.IsNullOrEmpty()) parent.RemoveLabelStck();
            if (parent != null && parent.Image.Source == null) parent.Children.Remove(parent.Image);

            // Refits using the element's text and the native box's current pixel width.
            RefitText(_text.Text, nativeTextBox.Width);

            nativeTextBox.AfterTextChanged += NativeTextBox_AfterTextChanged;
        }

        void NativeTextBox_AfterLayoutChanged(object sender, Android.Views.View.LayoutChangeEventArgs e)
        {
            var nativeTextBox = sender as Android.Widget.EditText;
            // Detached during RefitText, so layout changes raised while it alters lines and text
            // size are not handled re-entrantly, then reattached afterwards.
            nativeTextBox.LayoutChange -= NativeTextBox_AfterLayoutChanged;

            RefitText(_text.Text, nativeTextBox.Width);

            nativeTextBox.LayoutChange += NativeTextBox_AfterLayoutChanged;
        }

        private void InitializeBox(Android.Widget.EditText tb)
        {
            // assumption: user-specified textsize is the desired maximum
            mTestPaint = new Android.Graphics.Paint();
            // Copies the box's paint and records its pixel text size. RefitText depends on both,
            // so this must run before any refit.
            mTestPaint.Set(tb.Paint);
            defaultTextSize = tb.TextSize;
        }

        private void RefitText(String text, int textWidth)
        {
            // Nothing is done for a box that has no width yet or for empty text.
            if ((textWidth <= 0) || (text.IsNullOrEmpty()))
            {
                return;
            }

            var tb = Control;

            // The one-to-four-line wrapping layout is reapplied on every refit.
            tb.SetMaxLines(4); 
            tb.SetMinLines(1);
            tb.SetSingleLine(false);
            tb.SetHorizontallyScrolling(false);

            // compensate for margins, padding
            int widthSpecMax = textWidth - tb.PaddingLeft - tb.PaddingRight;
            // The size is left unchanged when padding leaves two pixels or less of usable width.
            if (widthSpecMax <= 2) 
            {
                return;
            }

            // The measuring paint is reset to the current paint at the default size, so every
            // refit starts from the maximum rather than from an earlier shrunk size.
            mTestPaint.Set(tb.Paint);
            mTestPaint.TextSize = defaultTextSize;

            // fine if the text still fits
            if (mTestPaint.MeasureText(text) <= widthSpecMax)
            {
                // Text that fits at the default size gets that size back, which undoes any earlier
                // shrink.
                tb.SetTextSize(ComplexUnitType.Px, defaultTextSize);
                return;
            }

            // scale it down, eh?
            var fontSize = defaultTextSize;

            var xlen = mTestPaint.MeasureText(text);
            // Shrinks in 0.5 px steps until the single-run measured width fits or the size falls
            // below 30 % of the default. With a 40 px default the loop still runs at 12 px, so the
            // smallest result is 11.5 px. Text measuring 400 px at 40 px in a 300 px box would, if
            // width scales with size, stop at 30 px after 20 steps.
            while (xlen > widthSpecMax && fontSize >= defaultTextSize * 0.3)
            {
                fontSize = fontSize - 0.5f; // arbitrary
                mTestPaint.TextSize = fontSize;
                xlen = mTestPaint.MeasureText(text);
            }

            // Applied in pixels, matching the unit of defaultTextSize.
            tb.SetTextSize(ComplexUnitType.Px, fontSize);
        }
        #endregion #########################################

        void DoTheAction(TextBoxExtended text)
        {
            try
            {
                // Runs only for entries that have a DoAction and are not already handling one.
                // Handled is true only for the duration of the ProceedInput call, so an Enter key
                // or editor action raised inside that call does not start a second run. Toolbar
                // buttons are cleared first.
                if ((text.DoAction != null) && (!text.Handled))
                {
                    DesktopClient.CurrentApplication.RemoveAllButtons();

                    text.Handled = true;
                    DesktopClient.ProceedInput(new DoAction(() => { text.DoAction.Execute(null); }), null); // #Release 1.31.6: Some edittexts do not have DoAction until they have scanned the first barcode. E.g. quantityfield on PackDetail.
                    text.Handled = false;
                }
            }
            catch (Exception x)
            {
                // Failures are written to the console and the error log, not rethrown.
                Console.WriteLine(x.ToString());
                Evtetro.Common.LogWriterClass.WriteErrorLog("TextboxRenderer.DoTheaction", x, "None");
            }
        }

        void MyEntryRenderer_hideKeyboard()
        {
            // A current field with a name is required, because the keyboard choice is keyed on it.
            if ((DesktopClient.CurrentApplication == null) || (DesktopClient.CurrentApplication.CurrentField == null) || (DesktopClient.CurrentApplication.CurrentField.Name.IsNullOrEmpty())) return;
            
            try
            {
                // In scanner mode without always-show, the stored choice decides between hiding
                // and showing. Otherwise the keyboard is always shown and the toolbar buttons are
                // cleared.
                if ((DesktopClient.IsScannerAttached) && (!DesktopClient.AlwaysShowKeyboardMode))
                {
                    if (!KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name))
                    {
                        HideKeyboard();
                    }
                    else
                    {
                        ShowKeyboard();
                    }
                }
                else
                {
                    ShowKeyboard();
                    DesktopClient.CurrentApplication.RemoveAllButtons();
                }

                force = false;
            }
            catch (Exception x)
            {
                DesktopClient.TrackError(x, "TextboxRenderer", "MyEntryRenderer_hideKeyboard");
                DesktopClient.SendDeviceLogToServer("TextboxRenderer.MyEntryRenderer_hideKeyboard", x.Message ?? x.InnerException.ToString());
            }
        }

        public void ShowKeyboard()
        {
            // ShowKeyboardAsync awaits nothing, so its whole body runs synchronously inside this
            // call, and its own catch absorbs any failure.
            ShowKeyboardAsync();
        }

        public async System.Threading.Tasks.Task ShowKeyboardAsync()
        {
            try
            {
                var sdkVersion = (int)Android.OS.Build.VERSION.SdkInt;
                // ShowSoftInputOnFocus needs API level 21. Older versions are made selectable here
                // instead and restored to an editable, clickable state further down.
                if (sdkVersion >= 21) Control.ShowSoftInputOnFocus = true; 
                else Control.SetTextIsSelectable(true);

                var nativeTextBox = Control;
                force = true;
                _text.KeyboardShown = true;
                nativeTextBox.RequestFocus();

                if (_text.KeyboardShown == false) //#Release - 1.30.3: Some generators will not show anymore
                {
                    Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window.SetSoftInputMode(SoftInput.StateVisible);
                }

                if (sdkVersion >= 21) Control.ShowSoftInputOnFocus = true; 
                else
                {
                    nativeTextBox.SetTextIsSelectable(false);
                    nativeTextBox.Focusable = true;
                    nativeTextBox.FocusableInTouchMode = true;
                    nativeTextBox.Clickable = true;
                    nativeTextBox.LongClickable = true;
                    nativeTextBox.MovementMethod = Android.Text.Method.ArrowKeyMovementMethod.Instance;
                }
                
                Control.ImeOptions = ImeAction.Done;

                var parent = _text.Parent as InputPanel;

                // Outside numeric mode the ABC button leaves the toolbar. Non-password entries get
                // text input without suggestions, in capitals when the panel disallows lower case.
                if (_text.Keyboard != Xamarin.Forms.Keyboard.Numeric)
                {
                    if (DesktopClient.CurrentApplication.AbcButton != null) DesktopClient.CurrentApplication.ToolbarGrid.Children.Remove(DesktopClient.CurrentApplication.AbcButton);
                    if (!_text.IsPassword)
                    {
                        if ((parent != null) && (!parent.AllowsLowerCase)) Control.InputType = InputTypes.ClassText | InputTypes.TextFlagCapCharacters | InputTypes.TextFlagNoSuggestions;
                        else Control.InputType = InputTypes.TextFlagNoSuggestions;
                    }
                }

                // Records that the keyboard is shown for this screen key and field, which focus
                // handling in scanner mode later reads back.
                KeyboardChoices.Choices.Update(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name, true);
                if (!IsDisposed)
                {
                    var inputMethodManager = ((Context) MainActivity.PrimaryActivity).GetSystemService("input_method") as InputMethodManager;
                    inputMethodManager.ShowSoftInput(Control, ShowFlags.Implicit);
                }

                // #Release - 1.27.3: After update to 2.5.1 ---> We need to remove the enterbutton explicitly after the keyboard has been re-invoked. Probably because of the speech output??
                if (DesktopClient.CurrentApplication.AbcButton != null)
                {
                    // Removing before adding keeps the button from being added twice. Because this
                    // runs whenever a button exists, the toggle ends up in the toolbar even after
                    // the non-numeric branch above removed it.
                    try { DesktopClient.CurrentApplication.ToolbarGrid.Children.Remove(DesktopClient.CurrentApplication.AbcButton); } catch { }
                    DesktopClient.CurrentApplication.ToolbarGrid.Children.Add(DesktopClient.CurrentApplication.AbcButton);
                }
                
                // The synthetic click goes through the Click handler, which refocuses the box and
                // queues MayBeShowKeyboard; skipTextClear stops it from blanking the text.
                skipTextClear = true;
                nativeTextBox.PerformClick(); 
                Control.RequestFocus();
            }
            catch (Exception x) { }
        }

        public void HideKeyboard()
        {
            // HideKeyboardAsync returns to this caller at its first await, and the rest of its
            // body runs after the 50 ms delay.
            HideKeyboardAsync();
        }

        public async System.Threading.Tasks.Task HideKeyboardAsync()
        {
            if (!DesktopClient.IsScannerAttached) return; // Should not even happen

            // Records that the keyboard is hidden for this screen key and field, so later focus
            // handling in scanner mode keeps it closed.
            KeyboardChoices.Choices.Update(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name, false);
            await System.Threading.Tasks.Task.Delay(50);
            force = false;
            _text.KeyboardShown = false;
            
            DesktopClient.CurrentApplication.RestoreEnterKey(DesktopClient.CurrentApplication.CurrentField.Name);

            // #Release 1.27.5: When not closing the keyboard but moving to new field, entering values can result in not showing fields anymore caused by the Scanner running in background
            new Android.OS.Handler().Post(() =>
            {
                // The hide is posted to the message loop and rechecks IsDisposed when it runs,
                // since the renderer may be gone by then.
                if (!IsDisposed)
                {
                    var inputMethodManager = ((Context) MainActivity.PrimaryActivity).GetSystemService("input_method") as InputMethodManager;
                    inputMethodManager.HideSoftInputFromWindow(Control.WindowToken, 0);
                }
            });
            // Focus stays in the box with the keyboard closed, so hardware key input such as a
            // scanner's Enter still reaches the KeyPress handler.
            if (!IsDisposed)
            {
                if (!Control.HasFocus)
                {
                    Control.RequestFocus();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Set before base disposal, so posted callbacks and late events that check it skip
            // their native calls.
            IsDisposed = true;
            base.Dispose(disposing);
        }

    }
}
