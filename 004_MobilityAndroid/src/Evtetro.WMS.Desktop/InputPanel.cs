/*
 * Builds one form row: a caption with an optional prompt icon, an item image, and an input that is
 * a text entry, a switch, or a date picker shown in place of the entry. The constructor sets the
 * flags that CreateCell reads, and CreateCell then builds the children and wires the focus,
 * text-change, switch and date-picker handlers. Focusing the entry makes the matching application
 * Field current, marks the entry maroon and speaks its caption. Typed text is upper-cased and held
 * to MaxLength. On a panel named "expdate" the text is also shaped into MM/DD/YYYY by
 * ParseExpDateAsync, which writes back through SetEditTextValueAsync.
 */
using System;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Views.InputMethods;
using Plugin.TextToSpeech;
using Evtetro.WMS.Desktop.Models.Evtetro.WMS.Business;
using Evtetro.WMS.Desktop.Services;
using Evtetro.WMS.Native;
using Xamarin.Forms;
using XLabs.Enums;
using XLabs.Forms.Controls;
using static Evtetro.WMS.Desktop.ExtensionMethod;
using ImageButton = XLabs.Forms.Controls.ImageButton;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The panel lays its children out horizontally unless IsFullWidthTextbox switches it to
    /// vertical. Several members (IsVisible, IsEnabled, IsFocused) reuse inherited property names
    /// with the `new` semantics of C#, so they act on the inner controls or a private flag, not on
    /// the panel's own VisualElement state.
    /// </summary>
    public class InputPanel : StackLayout
    {
        /// <summary>
        /// Raised from the entry's Focused handler with a null sender and empty args, after the
        /// entry has selected its text and before field switching and highlighting.
        /// </summary>
        public event EventHandler<EventArgs> GotFocus;
        public event EventHandler<EventArgs> LostFocus;
        /// <summary>
        /// When set to false, the IsWidePrompt setter pins the label stack to 100 wide with a
        /// minimum of 75, so captions line up across rows.
        /// </summary>
        private bool _isWidePrompt;
        private Action _action;
        protected internal StackLayout _lblStack;
        protected internal SingleRowLabel _label;
        private bool _isFullWidthTextbox;
        protected internal TextBoxExtended _text;
        protected internal EvtetroDatePicker _datePicker;
        protected internal Button _btnBlankDate;
        protected internal DatePicker _picker;
        private bool _isVisible;
        private bool _allowsLowerCase = false;
        private Switch _switch;
        private bool _isSwitched;
        private int _maxLength = 0;
        private bool _numericOnly = false;
        private int _maxDecimals = -1;
        private bool _isEnabled = true;
        /// <summary>
        /// Created with the panel and added as the first child by CreateCell unless IsDummyPrompt
        /// is set. LoadItemImage puts the item picture into it.
        /// </summary>
        private Image _imageView = new Image() { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.CenterAndExpand };
        private bool _readAsChars = false;
        /// <summary>
        /// Optional spoken text. When it is non-empty, SetVoiceOver and the focus speech use it in
        /// place of the caption.
        /// </summary>
        private string _readString;
        private ImageButton _promptIcon;
        private Image _scanImage;
        private Color _backColor = Color.White;
        private StackLayout _layout;
        /// <summary>
        /// Set to true whenever the date picker closes, so the entry Focused event that follows
        /// does not reopen the picker right away. It is cleared at the end of the Focused handler,
        /// in the entry Unfocused handler, and one second after a picker-triggered DoAction.
        /// </summary>
        private bool skipDtFocus;
        private bool _isFocused;
        public string Name { get; set; }
        public bool KeepHighlight { get; set; }
        public Command LookupAction { get; set; }
        /// <summary>
        /// CreateCell checks this flag and adds no children at all when it is true.
        /// </summary>
        public bool IsDummyPrompt { get; set; } = false;

        private bool isNullDateAllowed = true;
        /// <summary>
        /// A requested true only sticks when the current device profile has the "MIS_SHOWCALENDAR"
        /// option key. Otherwise the panel stays a plain entry. CreateCell reads this flag to
        /// decide whether to build the picker.
        /// </summary>
        public bool IsDatePicker
        {
            get
            {
                return isDatePicker;
            }
            set
            {
                if (value && DeviceSettings.CurrentProfile.HasOptionKey("MIS_SHOWCALENDAR"))
                {
                    isDatePicker = true;
                }
                else
                {
                    isDatePicker = false;
                }
            }
        }
        /// <summary>
        /// Passed to the EvtetroDatePicker constructor. When false, CreateCell fills the entry with
        /// the picker's initial date at once, so the field never starts empty.
        /// </summary>
        public bool IsNullDateAllowed { get => isNullDateAllowed; set => isNullDateAllowed = value; }

        private bool isDatePicker;
        /// <summary>
        /// These three fields are the typing state for expiry dates. _lastValidMonth holds "MM",
        /// _lastValidDay holds "DD", and _lastValidDate holds the longest accepted prefix ("MM/" or
        /// "MM/DD/"). ParseExpDateAsync rolls the entry back to these when a keystroke is rejected.
        /// </summary>
        private string _lastValidDate = string.Empty;
        private string _lastValidDay = string.Empty;
        private string _lastValidMonth = string.Empty;

        /// <summary>
        /// The three flags are assigned before CreateCell runs, because CreateCell chooses switch,
        /// picker or entry from them. The entry and label must exist before CreateCell, since it
        /// subscribes to the entry's events and places the label in the label stack.
        /// </summary>
        public InputPanel(bool hasSwitch, bool isDateSelector = false, bool isNullDateAllowed = true) : base()
        {
            this.HasSwitch = hasSwitch;
            this.IsDatePicker = isDateSelector;
            this.IsNullDateAllowed = isNullDateAllowed;
            Orientation = StackOrientation.Horizontal;
            // The entry fills the remaining width and height. Its font comes from the shared
            // DesktopClient font family.
            _text = new TextBoxExtended()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FontFamily = DesktopClient.FontFamily
            };
            // A single tap on the caption runs TouchAction if one has been assigned. Tapping does
            // nothing when it is null.
            _label = new SingleRowLabel()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.WordWrap,
                VerticalOptions = LayoutOptions.Center,
                GestureRecognizers =
                {
                  new TapGestureRecognizer
                  {
                    NumberOfTapsRequired = 1,
                    Command = new Command(() =>
                        {
                           if (TouchAction != null)
                              TouchAction();
                        })
                  }
                },
                FontFamily = DesktopClient.FontFamily
            };
            // The row is 30 high only on an iOS phone with no scanner attached and no switch. Both
            // arms of the inner choice give 35, so every other case is 35.
            this.HeightRequest = Device.Idiom == TargetIdiom.Phone &&
                Device.RuntimePlatform == Device.iOS &&
                !DesktopClient.IsScannerAttached &&
                !hasSwitch ?
                                30 :
                                Device.RuntimePlatform == Device.iOS ? 35 : 35;
            // The icon starts hidden. The ScanImage and Text setters show it and give it a width
            // of 40 only when there is a scanned image and text to go with it.
            _promptIcon = new ImageButton()
            {
                IsVisible = false,
                Orientation = ImageOrientation.ImageOnTop,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.End,
                BorderWidth = 0.0,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 0, 0, Device.RuntimePlatform == Device.Android ? 10 : 0)
            };
            // The label stack holds the caption and the prompt icon side by side. IsWidePrompt and
            // the switch layout change its width.
            this._lblStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // After this call _switch exists, even on panels that never display it, so IsEnabled
            // and SetVoiceOver can touch it.
            CreateCell();
            // The accessibility name falls back in order: ReadString when non-empty, then the
            // caption text, then Name. SetVoiceOver repeats this whenever Label or ReadString
            // changes.
            var readString = ExtensionMethod.EmptyStringToNull(ReadString)
                                          ?? Label
                                          ?? Name;
            if (_label != null)
            {
                _label.SetBinding(AutomationProperties.NameProperty, $"{readString} label");
                AutomationProperties.SetIsInAccessibleTree(_label, true);
            }
            if (_text != null)
            {
                _text.SetBinding(AutomationProperties.NameProperty, $"{readString} entry field");
                AutomationProperties.SetIsInAccessibleTree(_text, true);
                AutomationProperties.SetLabeledBy(_text, _label);
            }
            if (_switch != null)
            {
                _switch.SetBinding(AutomationProperties.NameProperty, $"{readString} label");
                AutomationProperties.SetIsInAccessibleTree(_switch, true);
                if (_label != null)
                {
                    AutomationProperties.SetLabeledBy(_text, _label);
                }
            }
        }
        /// <summary>
        /// A plain entry panel with no switch, no date picker, and null dates allowed.
        /// </summary>
        public InputPanel() : this(false) { }

        /// <summary>
        /// The setter only swaps the reference. The Focused, Unfocused and TextChanged handlers and
        /// the child added by CreateCell stay with whichever entry existed when CreateCell ran.
        /// </summary>
        public TextBoxExtended TextField
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Setting true leaves any earlier width request in place. Only a false value applies the
        /// fixed 100/75 sizing.
        /// </summary>
        public bool IsWidePrompt
        {
            get
            {
                return _isWidePrompt;
            }
            set
            {
                _isWidePrompt = value;
                if (_label != null && !_isWidePrompt)
                {
                    _lblStack.WidthRequest = 100;
                    _lblStack.MinimumWidthRequest = 75;
                }
            }
        }

        /// <summary>
        /// This is stored on the entry itself. It is executed with the toggled bool by the switch,
        /// one second after a date-picker Done or Cancel, after a completed expiry date, and by
        /// IsFocused when DesktopClient.CheckQueue returns true.
        /// </summary>
        public Command DoAction
        {
            get
            {
                return TextField.DoAction;
            }
            set
            {
                TextField.DoAction = value;
            }
        }
        /// <summary>
        /// Invoked by the caption's tap recognizer.
        /// </summary>
        public Action TouchAction
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
            }
        }

        public Label LabelControl { get { return _label; } }

        /// <summary>
        /// An empty or null caption sets the label width to 0, so it takes no room in the row.
        /// SetVoiceOver then rebuilds the accessibility names from the new text.
        /// </summary>
        public string Label
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
                // Only the empty case changes the width. A later non-empty caption does not
                // restore it.
                if (value.IsNullOrEmpty())
                {
                    _label.WidthRequest = 0;
                }
                SetVoiceOver();
            }
        }

        /// <summary>
        /// Turning this on stacks the caption above the entry and raises the row to 60 on an iOS
        /// phone without a scanner, 70 on other iOS devices, and 85 elsewhere. Turning it off
        /// changes nothing back.
        /// </summary>
        public bool IsFullWidthTextbox
        {
            get
            {
                return _isFullWidthTextbox;
            }
            set
            {
                _isFullWidthTextbox = value;
                if (_isFullWidthTextbox)
                {
                    Orientation = StackOrientation.Vertical;
                    HeightRequest = Device.Idiom == TargetIdiom.Phone &&
                        Device.RuntimePlatform == Device.iOS &&
                        !DesktopClient.IsScannerAttached ?
                                         60 :
                                         Device.RuntimePlatform == Device.iOS ? 70 : 85;
                    _text.AllowResizeText = true;
                }
            }
        }
        /// <summary>
        /// While true, the Text setter does not push the new value into a visible date picker.
        /// </summary>
        public bool IsLoading { get; set; }
        /// <summary>
        /// Writing Text goes through the entry, so TextChangedHandler runs on the new value
        /// (upper-casing and length limits apply).
        /// </summary>
        public string Text
        {
            get
            {
                return _text.Text;
            }
            set
            {
                _text.Text = value;
                // The icon shows only when there is text and the entry is not being edited. A
                // width of 0 collapses it. Clearing the text also blanks and drops the scanned
                // image.
                if (_promptIcon.ImageSource != null)
                {
                    _promptIcon.IsVisible = !_text.Text.IsNullOrEmpty() && !_text.EntryFocus;
                    _promptIcon.WidthRequest = _promptIcon.IsVisible ? 40 : 0;
                    if (_text.Text.IsNullOrEmpty())
                    {
                        if (ScanImage != null)
                        {
                            ScanImage.Source = " ";
                        }
                        ScanImage = null;
                    }
                }
                // An item-description panel reloads its picture on every text change. The work
                // runs on a pool thread, and LoadItemImage hands the actual UI changes to the main
                // thread.
                if (string.Equals(StyleId, "panelItemDescription", StringComparison.CurrentCultureIgnoreCase) && DeviceSettings.CurrentUser.WMSProfile.AllowAutoLoadItemImage)
                {
                    Task.Run(() => LoadItemImage());
                }
                SetVoiceOver();
                // This sync runs only when the picker is what the user sees (entry hidden). For
                // example, setting Text to a parseable date such as 03/15/2025 moves the picker to
                // that day, and the picker is then unfocused and closed on the main thread.
                if (!this.IsLoading && this.IsDatePicker && !this._text.IsVisible)
                {
                    if (this._datePicker?.IsVisible ?? false)
                    {
                        DateTime dt;
                        Device.InvokeOnMainThreadAsync(() =>
                        {
                            if (DateTime.TryParse(_text.Text, out dt))
                            {
                                this._datePicker.Date = dt;
                            }
                            this._datePicker.Unfocus();
                            this._datePicker.Done();
                        });
                    }
                }
            }
        }
        public bool IsPassword
        {
            get
            {
                return _text.IsPassword;
            }
            set
            {
                _text.IsPassword = value;
            }
        }
        /// <summary>
        /// Hides the inherited IsVisible. It only records a flag and does not show or hide the row.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
            }
        }

        public bool AllowsLowerCase
        {
            get
            {
                return _allowsLowerCase;
            }
            set
            {
                _allowsLowerCase = value;
            }
        }
        public bool SkipClearText { get; set; }

        /// <summary>
        /// Reads and writes the switch directly. The _isSwitched field is updated separately by the
        /// Toggled handler.
        /// </summary>
        public bool IsSwitched
        {
            get
            {
                return _switch.IsToggled;
            }
            set
            {
                _switch.IsToggled = value;
            }
        }

        /// <summary>
        /// A value of 0 (the default) means no limit in TextChangedHandler. Any positive value is
        /// also forwarded to the entry.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return _maxLength;
            }
            set
            {
                _maxLength = value;
                if (_text != null)
                {
                    _text.MaxLength = value;
                }
            }
        }

        /// <summary>
        /// The keyboard is switched along with the flag. KeyboardFlags.None gives a default
        /// keyboard with no auto-capitalisation, spellcheck or suggestions.
        /// </summary>
        public bool NumericOnly
        {
            get
            {
                return _numericOnly;
            }
            set
            {
                _numericOnly = value;
                if (_text != null)
                {
                    _text.IsNumeric = value;
                }
                if (_numericOnly)
                {
                    _text.Keyboard = Keyboard.Numeric;
                }
                else
                {
                    // The entry is not null-checked here, unlike the line above it, so this relies
                    // on the entry having been created in the constructor.
                    _text.Keyboard = Keyboard.Create(KeyboardFlags.None);
                }
            }
        }
        /// <summary>
        /// -1 is the starting value. It is forwarded to the entry, which applies the decimal limit
        /// itself.
        /// </summary>
        public int MaxDecimals
        {
            get
            {
                return _maxDecimals;
            }
            set
            {
                _maxDecimals = value;
                if (_text != null)
                {
                    _text.MaxDecimals = value;
                }

            }
        }
        public bool HasSwitch { get; set; }
        /// <summary>
        /// The id lives on the entry, not on the panel. Focus handling expects the form "panel" +
        /// field name and strips the first five characters to find the Field, so "panelQty" maps to
        /// field "Qty".
        /// </summary>
        public string StyleId
        {
            get
            {
                return _text.StyleId;
            }
            set
            {
                _text.StyleId = value;
                // The item-description id widens the prompt and, when the user's profile allows
                // it, starts loading the item picture straight away.
                if (string.Equals(value, "panelItemDescription", StringComparison.CurrentCultureIgnoreCase))
                {
                    IsWidePrompt = true;
                    if (DeviceSettings.CurrentUser.WMSProfile.AllowAutoLoadItemImage)
                    {
                        LoadItemImage();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the caption and prompt icon from the row. Nothing happens if the stack was
        /// never added or is already gone.
        /// </summary>
        public void RemoveLabelStck()
        {
            if (this._lblStack != null)
            {
                if (_lblStack != null)
                {
                    if (this.Children.Contains(_lblStack))
                    {
                        this.Children.Remove(this._lblStack);
                    }
                }
            }
        }
        /// <summary>
        /// Chooses an item code, builds the image URL on the configured server, and swaps the image
        /// source on the main thread. With no item code, the image is blanked.
        /// </summary>
        public void LoadItemImage()
        {
            System.Console.WriteLine("========================================= LoadItemImage ==============================================");
            _imageView.HeightRequest = 50;
            var itemCode = string.Empty;
            // In packing, picking and confirm-picks transactions, the current pick line's item
            // takes priority. Otherwise, or when that line has no code, the current item is used.
            if (DesktopClient.CurrentApplication.TranCode ==
                    ExtensionMethod.TransactionCode.Packing ||
                DesktopClient.CurrentApplication.TranCode ==
                    ExtensionMethod.TransactionCode.Picking ||
                DesktopClient.CurrentApplication.TranCode ==
                    ExtensionMethod.TransactionCode.ConfirmPicks)
            {
                if (DesktopClient.CurrentApplication._CurrentPickLine != null &&
                    DesktopClient.CurrentApplication._CurrentPickLine.ItemCode != null)
                {
                    itemCode = DesktopClient.CurrentApplication._CurrentPickLine.ItemCode;
                }
            }
            if (itemCode.IsNullOrEmpty() && DesktopClient.CurrentApplication.CurrentItem != null &&
                DesktopClient.CurrentApplication.CurrentItem.ItemCode != null)
            {
                itemCode = DesktopClient.CurrentApplication.CurrentItem.ItemCode;
            }
            if (!itemCode.IsNullOrEmpty())
            {
                var url = new ItemImageUrlBuilder($"https://{DeviceSettings.DefaultSetup.WebAddress ?? "localhost"}:{DeviceSettings.DefaultSetup.Port ?? "50000"}", itemCode);
                var uri = url.GetUri();
                // The image is fetched with the secured-URI source and cached for one day
                // (TimeSpan of 1 day, 0 hours).
                var source = SecuredUriImageSource.FromSecureUri(uri, true, new TimeSpan(1, 0, 0, 0));
                // All view changes happen on the main thread, because this method can be called
                // from Task.Run in the Text setter.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.IsWidePrompt = true;
                    try
                    {
                        // The source is replaced only when there is none, when it is not a secured
                        // source, or when its URI differs. Repeated text changes for the same item
                        // therefore do not reload the picture. Any exception here is swallowed by
                        // the empty catch.
                        if (this.Image.Source == null ||
                            (this.Image.Source as SecuredUriImageSource)==null ||
                            (((SecuredUriImageSource)this.Image.Source).UriImageSource.ToString() != source.UriImageSource.ToString()))
                        {
                            Image.Source = source;
                        }

                        if (this.Children.Contains(this._label))
                        {
                            this.Children.Remove(this._label);
                        }
                    }
                    catch (Exception) { }
                });
            }
            else
            {
                System.Console.WriteLine("LoadItemImage: Set image source to blank");
                // A single-space source is used to clear the picture.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Image.Source = " ";
                });
            }
        }
        /// <summary>
        /// Reads from the switch on switch panels and from the entry otherwise, but the setter
        /// writes both. Like IsVisible, it hides the inherited property rather than disabling the
        /// panel itself.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (HasSwitch)
                    return _switch.IsEnabled;
                return _text.IsEnabled;
            }
            set
            {
                _text.IsEnabled = value;
                _switch.IsEnabled = value;
            }
        }
        /// <summary>
        /// The setter ties visibility to whether an image was given. The new image is not added to
        /// the row, because CreateCell has already placed the original one.
        /// </summary>
        public Image Image
        {
            get
            {
                return _imageView;
            }
            set
            {
                _imageView = value;
                _imageView.IsVisible = value != null;
            }
        }
        public bool ReadAsChars
        {
            get
            {
                return _readAsChars;
            }
            set
            {
                _readAsChars = value;
            }
        }
        /// <summary>
        /// Setting it refreshes the accessibility names. When non-empty, the focus speech says this
        /// text instead of the caption.
        /// </summary>
        public string ReadString
        {
            get
            {
                return _readString;
            }
            set
            {
                _readString = value;
                SetVoiceOver();
            }
        }

        /// <summary>
        /// Raises PropertyChanged so bindings on the panel see the new icon. The setter does not
        /// place the icon in the label stack.
        /// </summary>
        public ImageButton PromptIcon
        {
            get
            {
                return this._promptIcon;
            }
            set
            {
                this._promptIcon = value;
                this._promptIcon.IsVisible = value != null;
                OnPropertyChanged("PromptIcon");
            }
        }

        /// <summary>
        /// A non-null scan shows the camera icon at width 40, and a null scan hides it at width 0.
        /// The tap command is created only once, but it reads _scanImage when it runs, so it always
        /// opens the latest scan.
        /// </summary>
        public Image ScanImage
        {
            get { return this._scanImage; }
            set
            {
                this._scanImage = value;
                if (_promptIcon != null)
                {
                    _promptIcon.IsVisible = value != null;
                    _promptIcon.ImageSource = "Tool_Camera_enabled.png";
                    _promptIcon.WidthRequest = _promptIcon.IsVisible ? 40 : 0;
                }
                if (_scanImage != null)
                {
                    // Keeps any command assigned earlier, so a custom PromptIcon command is not
                    // overwritten.
                    if (_promptIcon.Command == null)
                    {

                        _promptIcon.Command = new Command(async () =>
                        {
                            await DesktopClient.ShowScannedImage(_scanImage);
                        });
                    }
                }
                OnPropertyChanged("ScanImage");
            }

        }

        public string ScanImageFilename { get; set; }
        public byte[] ScanImageBytes { get; set; }

        /// <summary>
        /// Creates the switch and entry wiring, then adds children in a fixed order: image, label
        /// stack, then entry, picker-and-entry, or switch. HasSwitch, IsDatePicker and
        /// IsDummyPrompt must already be set, because they are read only here.
        /// </summary>
        public void CreateCell()
        {
            _switch = new Switch()
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 20
            };
            _switch.Toggled += new EventHandler<ToggledEventArgs>(switcher_Toggled);
            // At this point IsEnabled reads the new switch on switch panels and the entry on the
            // others.
            _switch.IsEnabled = IsEnabled;
            if (_text != null)
            {
                _text.MaxDecimals = MaxDecimals;
                _text.IsNumeric = NumericOnly;
            }
            // The Focused handler, in order: it may redirect to the date picker; it selects the
            // text and raises GotFocus; it clears other rows' highlight; it speaks the caption; it
            // makes this panel's Field current; it stops early for read-only fields; then it
            // restores the text, re-arms TextChangedHandler and applies the maroon highlight.
            _text.Focused += (async (sender, e) =>
                {
                    // On date panels, focus moves to the picker after a 500 ms wait so the
                    // hide/show swap can take effect first. skipDtFocus is true right after the
                    // picker closes, which keeps focus on the entry instead of bouncing back.
                    if (IsDatePicker == true && _datePicker != null && !skipDtFocus)
                    {
                        _text.IsVisible = false;
                        _datePicker.IsVisible = true;
                        await Task.Delay(500);
                        _datePicker.Focus();
                        return;
                    }
                    skipDtFocus = false;
                    // Selects the whole text, so the next keystroke or scan replaces it.
                    _text.SelectionLength = ExtensionMethod.NullToEmptyString(_text.Text).Length;
                    GotFocus?.Invoke(null, EventArgs.Empty);
                    try
                    {
                        // Resets colours on every row in the current table view. A child that is
                        // not an InputPanel makes the cast throw, which the empty catch absorbs
                        // and which ends the loop there.
                        foreach (InputPanel pnl in DesktopClient.CurrentApplication.TableListView.Children)
                        {
                            if (pnl != null)
                            {
                                pnl.TextField.BackgroundColor = Color.Default;
                                pnl.TextField.TextColor = Color.Default;
                            }
                        }
                    }
                    catch { }
                    // The text is saved here and written back after the field switching below, so
                    // whatever UpdateView does to the entry, the user's value survives.
                    string holdtext = _text.Text;
                    // Speech happens only when focus moves to a different entry. Refocusing the
                    // same entry stays silent.
                    if (DesktopClient.activeTextBox != _text)
                    {
                        DesktopClient.activeTextBox = _text;
                        if (!_label.Text.IsNullOrEmpty() || !_readString.IsNullOrEmpty())
                        {
                            string showTxt = ExtensionMethod.EmptyStringToNull(_readString) ?? _label.Text;
                            if (!showTxt.IsNullOrEmpty())
                            {
                                showTxt = showTxt.ToLower().Replace("whse", "warehouse").
                                    Replace("SO#", "sales order number ").
                                    Replace("PO#", "purchase order number ").
                                    Replace("SO ", "sales order ").
                                    Replace("PO ", "purchase order ").
                                    Replace("uom", "unit of measure").
                                    Replace("#", " number").
                                    Replace("man.", "manufacturer ").
                                    Replace(" no", " number").
                                    Replace(" id", " i d");
                            }
                            // ReadAsChars spells out the caption. Otherwise ReadString is spoken
                            // when set, and the caption is spoken as a last resort.
                            if (this._readAsChars)
                            {
                                await DesktopClient.SpeakTextAsCharsAsync(_label.Text);
                            }
                            else if (!_readString.IsNullOrEmpty())
                            {
                                await DesktopClient.SpeakTextAsync(_readString, true);
                            }
                            else
                            {
                                await DesktopClient.SpeakTextAsync(_label.Text, true);
                            }
                        }
                    }
                    // Unless a caller set SkipFieldFocus, focusing this entry makes its Field
                    // current and lets the view adjust to it. That flag is cleared further down,
                    // so it skips field switching for one focus only.
                    if (!DesktopClient.SkipFieldFocus)
                    {
                        if (DesktopClient.CurrentApplication.CurrentField != null)
                        {
                            if (("panel" + DesktopClient.CurrentApplication.CurrentField.Name).ToLower() != this.StyleId.ToLower())
                            {
                                // When the Field looked up from the id differs from the current
                                // one, it becomes current, and the visible fields and view are
                                // rebuilt for it.
                                Field tmpfield = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == this.StyleId.Substring(5));
                                if (tmpfield != null && tmpfield != DesktopClient.CurrentApplication.CurrentField)
                                {
                                    DesktopClient.CurrentApplication.CurrentField = tmpfield;
                                    DesktopClient.CurrentApplication.AdjustVisibleFields(tmpfield.Name);
                                    DesktopClient.UpdateView(tmpfield.Name, true);
                                    DesktopClient.activeTextBox = _text;
                                }
                                // The current Field takes over this entry as its TextBox. The
                                // entry it previously held gets its default colours back.
                                if (DesktopClient.CurrentApplication.CurrentField != null &&
                                    (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text))
                                {
                                    if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                                    {
                                        DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                                        DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                                    }
                                    DesktopClient.CurrentApplication.CurrentField.TextBox = _text;
                                }
                            }
                            else
                            {
                                if (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text)
                                {
                                    if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                                    {
                                        DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                                        DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                                    }
                                    DesktopClient.CurrentApplication.CurrentField.TextBox = _text;
                                }
                            }
                        }
                        else
                        {
                            // With no current field, a match on either Name or Label is accepted.
                            Field tmpfield = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == this.StyleId.Substring(5) || f.Label == this.StyleId.Substring(5));
                            if (tmpfield != null && tmpfield != DesktopClient.CurrentApplication.CurrentField)
                            {
                                DesktopClient.CurrentApplication.CurrentField = tmpfield;
                                DesktopClient.CurrentApplication.AdjustVisibleFields(tmpfield.Name);
                                DesktopClient.UpdateView(tmpfield.Name, true);
                            }
                            if (DesktopClient.CurrentApplication.CurrentField != null &&
                                (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text))
                            {
                                if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                                {
                                    DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                                    DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                                }
                                DesktopClient.CurrentApplication.CurrentField.TextBox = _text;
                            }
                        }
                    }
                    else
                    {
                        // When field switching is skipped, only the previous field's entry has its
                        // colours reset. The field keeps its old TextBox.
                        if (DesktopClient.CurrentApplication.CurrentField != null)
                        {
                            if (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text)
                            {
                                if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                                {
                                    DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                                    DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                                }
                            }
                        }
                    }
                    // A disabled entry on a read-only field gives focus up at once and gets no
                    // highlight or text handler.
                    if (_text.Enabled == false)
                    {
                        Field tmpfield = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == this.StyleId.Substring(5));
                        if (tmpfield != null && tmpfield.ReadOnly == true)
                        {
                            _text.Unfocus();
                            return;
                        }
                    }
                    // Puts back the text saved before field switching.
                    _text.Text = holdtext;
                    DesktopClient.SkipFieldFocus = false;
                    // Removing before adding keeps exactly one subscription, even though focus can
                    // arrive many times.
                    _text.TextChanged -= TextChangedHandler;
                    SkipClearText = false;
                    _text.TextChanged += TextChangedHandler;
                    // Clearing Handled re-enables the max-length rollback in TextChangedHandler
                    // for this editing session.
                    _text.Handled = false;
                    _backColor = _text.BackgroundColor;
                    // The background colour is saved before the entry is marked maroon with white
                    // text. The Unfocused handler resets both to Default.
                    _text.BackgroundColor = Color.Maroon;
                    _text.TextColor = Color.White;
                    _text.SelectionLength = ExtensionMethod.NullToEmptyString(_text.Text).Length;
                    _text.OnSelectAll(EventArgs.Empty);
                    // The action bar is fetched from the Android activity behind Forms.Context and
                    // shown whenever an entry gains focus.
                    var currentActionBar = (Xamarin.Forms.Forms.Context as Android.App.Activity).ActionBar;
                    if (currentActionBar != null)
                    {
                        currentActionBar.Show();
                    }
                    skipDtFocus = false;
                });
            if (NumericOnly)
            {
                _text.Keyboard = Keyboard.Numeric;
            }

            // Clears the highlight and stops TextChangedHandler while the entry is not focused, so
            // programmatic text writes are not upper-cased or truncated then. OnLostFocus is
            // skipped while the menu stack is visible.
            _text.Unfocused += ((sender, e) =>
            {
                ((TextBoxExtended)sender).BackgroundColor = Color.Default;
                ((TextBoxExtended)sender).TextColor = Color.Default;
                _text.KeepHighlight = false;
                _text.TextChanged -= TextChangedHandler;
                if (!DesktopClient.CurrentApplication.MenuStack.IsVisible)
                {
                    ((TextBoxExtended)sender).OnLostFocus(EventArgs.Empty);
                }
                skipDtFocus = false;
            });
            // Copies the starting enabled state onto the entry, and subscribes the text handler
            // for the first edit before any focus has happened.
            _text.IsEnabled = IsEnabled;
            _text.TextChanged += new EventHandler<TextChangedEventArgs>(TextChangedHandler);
            // The id is usually still unset during construction, so the null-to-empty guard keeps
            // this check from throwing.
            if (ExtensionMethod.NullToEmptyString(StyleId).ToLower().Contains("itemdescription"))
            {
                IsWidePrompt = true;
            }
            // The back reference lets TextChangedHandler check this panel's Name for the
            // expiry-date rule.
            this._text.Panel = this;
            if (!IsDummyPrompt)
            {
                this.Children.Add(_imageView);
                // Label
                this._lblStack.Children.Add(this._label);
                this._lblStack.Children.Add(_promptIcon);
                this.Children.Add(this._lblStack);
                if (!HasSwitch)
                {
                    // A date panel holds both controls: the picker (short date format "d") starts
                    // hidden, and the entry is what the user sees until it gains focus.
                    if (IsDatePicker)
                    {
                        this._datePicker = new EvtetroDatePicker(this.IsNullDateAllowed);
                        this._datePicker.Format = "d";
                        this._datePicker.HorizontalOptions = LayoutOptions.FillAndExpand;
                        this._datePicker.VerticalOptions = LayoutOptions.FillAndExpand;
                        this._datePicker.FontFamily = DesktopClient.FontFamily;
                        if (!this.Text.IsNullOrEmpty())
                        {
                            if (DateTime.TryParse(this.Text, out DateTime dt))
                            {
                                this._datePicker.Date = dt;
                            }
                        }
                        _datePicker.DoneButtonPressed += _datePicker_DoneButtonPressed;
                        _datePicker.CancelButtonPressed += _datePicker_CancelButtonPressed;
                        _datePicker.Focused += _datePicker_Focused;
                        _datePicker.Unfocused += _datePicker_Unfocused;
                        this.Children.Add(this._datePicker);
                        DesktopClient.activeTextBox = _text;
                        // When a null date is not allowed, the picker's initial date is written to
                        // both the entry and the shared active textbox.
                        if (!IsNullDateAllowed)
                        {
                            DesktopClient.activeTextBox.Text =  _text.Text = _datePicker.Date.ToShortDateString();
                        }
                        // The picker is hidden until the entry's Focused handler or the IsFocused
                        // setter swaps it in.
                        this._datePicker.IsVisible = false;
                        this.Children.Add(this._text);

                    }
                    else
                    {
                        this.Children.Add(this._text);
                    }
                }
                else
                {
                    // On switch panels the caption and its stack stretch, so the switch sits at
                    // the far end of the row.
                    this._label.HorizontalOptions = LayoutOptions.FillAndExpand;
                    this._lblStack.HorizontalOptions = LayoutOptions.FillAndExpand;
                    this.Children.Add(_switch);
                }
            }
        }
        /// <summary>
        /// Closing the picker shows the entry again. skipDtFocus stops the entry's resulting
        /// Focused event from reopening the picker.
        /// </summary>
        private void _datePicker_Unfocused(object sender, FocusEventArgs e)
        {
            _datePicker.BackgroundColor = Color.Default;
            _datePicker.TextColor = Color.Default;
            _datePicker.IsVisible = false;
            skipDtFocus = true;
            this._text.IsVisible = true;
        }

        /// <summary>
        /// Makes this panel's Field current even though its entry is hidden, then marks the picker
        /// with the same maroon-and-white highlight the entry uses.
        /// </summary>
        private void _datePicker_Focused(object sender, FocusEventArgs e)
        {
            SetCurrentFieldToThis();
            _datePicker.IsVisible = true;
            _datePicker.BackgroundColor = Color.Maroon;
            _datePicker.TextColor = Color.White;
        }

        /// <summary>
        /// Cancel clears the entry. When a DoAction exists, the picker is hidden, and one second
        /// later DoAction runs on the main thread. skipDtFocus stays true for one more second after
        /// that.
        /// </summary>
        private void _datePicker_CancelButtonPressed(object sender, EventArgs e)
        {
            skipDtFocus = true;
            _text.Text = string.Empty;
            DesktopClient.activeTextBox = _text;
            // Without a DoAction the picker is not hidden here. Its Unfocused handler does that
            // when it loses focus.
            if (this.DoAction != null)
            {
                _datePicker.IsVisible = false;
                _text.IsVisible = true;
                // The delays keep the entry's Focused event, raised as it reappears, from
                // reopening the picker before the action has run.
                Task.Run(async () =>
                {
                    await Task.Delay(1000);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        this.DoAction.Execute(null);
                        await Task.Delay(1000);
                        skipDtFocus = false;
                    });
                });
            }
        }

        /// <summary>
        /// Done writes the chosen date to the entry as a culture short date string and swaps the
        /// entry back in. It then runs DoAction after the same one-second delay as Cancel.
        /// </summary>
        private void _datePicker_DoneButtonPressed(object sender, EventArgs e)
        {
            skipDtFocus = true;
            // This write goes through TextChangedHandler, so MaxLength and upper-casing apply to
            // the formatted date.
            _text.Text = _datePicker.Date.ToShortDateString();
            _datePicker.IsVisible = false;
            _text.IsVisible = true;
            // Unfocusing the picker raises its Unfocused handler, which sets skipDtFocus again.
            Device.InvokeOnMainThreadAsync(() =>
            {
                _datePicker.Unfocus();
            });
            DesktopClient.activeTextBox = _text;
            if (this.DoAction != null)
            {
                Task.Run(async () =>
                {
                    await Task.Delay(1000);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        this.DoAction.Execute(null);
                        await Task.Delay(1000);
                        skipDtFocus = false;
                    });
                });
            }
        }

        private void _datePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            if (_datePicker.IsFocused)
                return;
            _text.Text = DesktopClient.activeTextBox.Text = _datePicker.Date.ToShortDateString();
            if (this.DoAction != null)
            {
                this.DoAction.Execute(null);
            }
        }

        /// <summary>
        /// Records the new state and passes it as the command parameter, so the action gets true or
        /// false.
        /// </summary>
        void switcher_Toggled(object sender, ToggledEventArgs e)
        {
            _isSwitched = e.Value;
            if (this.DoAction != null)
            {
                this.DoAction.Execute(_isSwitched);
            }
        }

        /// <summary>
        /// Runs on every entry text change: it upper-cases, enforces MaxLength, syncs the date
        /// picker, and on an "expdate" panel starts expiry-date shaping. Each write to _text.Text
        /// raises TextChanged again, so the handler re-enters until the text is stable.
        /// </summary>
        private void TextChangedHandler(object sender, TextChangedEventArgs e)
        {
            var newString = ExtensionMethod.NullToEmptyString(e.NewTextValue);
            // AllowsLowerCase keeps the text as typed. Otherwise "abc" is written back as "ABC"
            // below.
            if (!_allowsLowerCase)
            {
                newString = newString.ToUpper();
            }

            // Input longer than MaxLength is rejected while Handled is false. For example, with
            // MaxLength 3, going from "ABC" to "ABCD" first clears the entry and then puts back
            // "ABC" from the old value.
            if (_maxLength > 0)
            {
                if (newString == null || newString.Length > _maxLength)
                {
                    if (!_text.Handled)
                    {
                        if (newString.Length > _maxLength)
                        {
                            _text.Text = string.Empty;
                        }
                        if (!string.Equals(_text.Text, e.OldTextValue, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _text.Text = e.OldTextValue.NullToEmptyString();
                        }
                        return;
                    }
                }
            }

            // Writing the upper-cased text back triggers one more pass, which finds the text
            // unchanged and stops. On date panels the parsed text also moves the picker.
            if (!string.Equals(_text.Text, newString, StringComparison.InvariantCulture))
            {
                _text.Text = newString;
                if (this.IsDatePicker && this._datePicker != null && !this._text.Text.IsNullOrEmpty())
                {
                    DateTime dt;
                    if (DateTime.TryParse(this.Text, out dt))
                    {
                        this._datePicker.Date = dt;
                    }
                }
            }

            // Expiry shaping applies only to non-calendar panels whose Name is "expdate", compared
            // without case.
            if (!IsDatePicker && this._text.Panel != null && this._text.Panel.Name.NullToEmptyString().ToLower().Equals("expdate"))
            {
                // Six digits entered into an empty field at once, as by a scan, are expanded
                // directly. For example, "123125" becomes "12/31/2025".
                if (e.OldTextValue.IsNullOrEmpty() && newString.NullToEmptyString().Length == 6 && newString.IsNumeric())
                {
                    newString = newString.Substring(0, 2) + "/" + newString.Substring(2, 2) + "/20" + newString.Substring(4, 2);
                    _text.Text = newString;
                    return;
                }

                // Deletions are left alone so the user can backspace freely, except when the old
                // text was the "MM/DD/YYYY" placeholder. Empty text is also ignored.
                if ((e.OldTextValue.NullToEmptyString().Length > newString.NullToEmptyString().Length &&
                    !e.OldTextValue.NullToEmptyString().Equals("MM/DD/YYYY")) ||
                    newString.IsNullOrEmpty())
                {
                    return;
                }
                // Parsing runs on the main thread after this handler returns, since it rewrites
                // the entry.
                Device.BeginInvokeOnMainThread(async () => await ParseExpDateAsync(newString));
            }
        }

        /// <summary>
        /// Decides from the text length and the kind of its last character whether to keep the
        /// keystroke, append a separator, pad a digit, or roll back to the saved prefix. Lengths
        /// with no branch keep the text as typed, and any exception is swallowed. For example,
        /// typing 0, 7, 1, 5, 2, 5 produces "07/", then "07/15/", and finally "07/15/2025", after
        /// which DoAction runs.
        /// </summary>
        private async Task ParseExpDateAsync(string newString)
        {
            try
            {
                var last_char = newString.Last();
                var last_char_str = last_char.ToString();
                if (last_char_str.IsNumeric())
                {
                    var last_char_int = last_char_str.ToInt32();
                    // A first digit of 0–3 is kept. Any other first digit clears the field and all
                    // saved parts.
                    if (newString.Length == 1)
                    {
                        var reg1 = new Regex("^[0-3]$");
                        if (reg1.IsMatch(newString))
                        {
                            //Do Nothing
                        }
                        else
                        {
                            this._lastValidMonth = this._lastValidDay = this._lastValidDate = string.Empty;
                            this.SetEditTextValueAsync(_lastValidDate);
                        }
                    }
                    else if (newString.Length == 2)
                    {
                        // For a two-character input this accepts 01 through 12, then stores the
                        // month and appends the slash. For example, "07" becomes "07/", while "15"
                        // rolls back to the saved month, which is empty at that point.
                        var reg1 = new Regex("^0[1-9]|1[0-2]$");//MM

                        if (reg1.IsMatch(newString))
                        {
                            this._lastValidMonth = newString.Substring(0, 2).ToInt().ToString().PadLeft(2, '0');
                            this._lastValidDate = this._lastValidMonth + "/";
                            this.SetEditTextValueAsync(_lastValidDate);
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidMonth);
                        }
                    }
                    else if (newString.Length == 3)
                    {
                        // In this branch the last character is a digit, so the text cannot end in
                        // the slash the pattern needs, and it rolls back to the saved month.
                        var reg1 = new Regex("^\\d{2}\\/$");//MM/

                        if (reg1.IsMatch(newString))
                        {
                            //Do Nothing

                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidMonth);
                        }
                    }
                    else if (newString.Length == 4)
                    {
                        // Allows one day digit after "MM/". Anything else rolls back to "MM/".
                        var reg1 = new Regex("^\\d{2}\\/\\d$");//MM/d

                        if (reg1.IsMatch(newString))
                        {
                            //Do Nothing
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidMonth + "/");
                        }
                    }
                    else if (newString.Length == 5)
                    {
                        // A valid day 01–31 after a valid month is stored, and a slash is
                        // appended. For example, "07/15" becomes "07/15/". The day is not checked
                        // against the month's length.
                        var reg1 = new Regex("^(0[1-9]|1[0-2])\\/(0[1-9]|1[0-9]|2[0-9]|3[0-1])$");//(MM/DD)

                        if (reg1.IsMatch(newString))
                        {
                            this._lastValidDay = newString.Substring(3, 2).ToInt().ToString().PadLeft(2, '0');
                            this._lastValidDate = this._lastValidMonth + "/" + this._lastValidDay + "/";
                            this.SetEditTextValueAsync(_lastValidDate);
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidMonth + "/");

                        }
                    }
                    else if (newString.Length == 6)
                    {
                        // In this branch the last character is a digit, so the pattern's trailing
                        // slash cannot match, and the text rolls back to _lastValidDate.
                        var reg1 = new Regex("^\\d{2}\\/\\d{2}\\/$");//(MM/DD/)

                        if (reg1.IsMatch(newString))
                        {
                            //Do Nothing
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidDate);
                        }
                    }
                    else if (newString.Length == 8)
                    {
                        // Eight characters mean a two-digit year. "20" is inserted before it, and
                        // the saved parts are cleared for the next entry. For example, "07/15/25"
                        // becomes "07/15/2025".
                        var reg1 = new Regex("^\\d{2}\\/\\d{2}\\/\\d{2}$");//(MM/DD)YY

                        if (reg1.IsMatch(newString))
                        {
                            // Only length 8 triggers this expansion. A year typed as four digits
                            // passes length 8 first, so "07/15/20" is expanded to "07/15/2020".
                            newString = newString.Insert(6, "20");
                            this.SetEditTextValueAsync(newString);
                            this._lastValidMonth = this._lastValidDay = this._lastValidDate = string.Empty;
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidDate);
                            return;
                        }
                        // The completed date is followed by DoAction on the main thread after a
                        // 100 ms delay. This gives the write-back time to land first.
                        if (this.DoAction != null)
                        {
                            await Task.Run(async () =>
                              {
                                  await Task.Delay(100);
                                  Device.BeginInvokeOnMainThread(async () =>
                                  {
                                      this.DoAction.Execute(null);
                                      await Task.Delay(100);
                                  });
                              });
                        }
                    }
                }
                else if (last_char.ToString().Equals("/"))
                {
                    // A leading slash is discarded.
                    if (newString.Length == 1)
                    {
                        this.SetEditTextValueAsync(string.Empty);
                        return;
                    }
                    else if (newString.Length == 2)
                    {
                        // A single month digit followed by a slash is zero-padded. For example,
                        // "7/" becomes "07/". Any other two-character text ending in a slash
                        // clears the field.
                        var reg1 = new Regex("^[1-9]\\/$");

                        if (reg1.IsMatch(newString))
                        {
                            this._lastValidMonth = string.Format("0{0}", newString.First());
                            this._lastValidDate = this._lastValidMonth + "/";
                            this.SetEditTextValueAsync(_lastValidDate);
                        }
                        else
                        {
                            this.SetEditTextValueAsync(string.Empty);
                            await Task.Delay(100);
                        }
                    }
                    else if (newString.Length == 4)
                    {
                        this.SetEditTextValueAsync(_lastValidMonth + "/");
                        return;
                    }
                    else if (newString.Length == 5)
                    {
                        // A single day digit followed by a slash is padded when it is at least 1.
                        // For example, "07/5/" becomes "07/05/", while "07/0/" rolls back to
                        // "07/".
                        if (newString.Substring(3, 1).ToInt() >= 1)
                        {
                            this._lastValidDay = newString.Substring(3, 1).PadLeft(2, '0');
                            this._lastValidDate = this._lastValidMonth + "/" + this._lastValidDay + "/";

                            this.SetEditTextValueAsync(_lastValidDate);
                            return;
                        }
                        else
                        {
                            this.SetEditTextValueAsync(_lastValidMonth + "/");
                            return;
                        }
                    }
                    else if (newString.Length == 7 || newString.Length == 8)
                    {
                        // A slash typed in the year part rolls back to the saved "MM/DD/" prefix.
                        this.SetEditTextValueAsync(this._lastValidMonth + "/" + this._lastValidDay + "/");
                        return;
                    }

                }
                else
                {
                    // Any character other than a digit or slash is removed. Depending on length,
                    // this means rolling back to empty, to "MM/", or to "MM/DD/".
                    if (newString.Length == 1 || newString.Length == 2)
                    {
                        this._lastValidMonth = this._lastValidDay = this._lastValidDate = string.Empty;
                        this.SetEditTextValueAsync(_lastValidMonth);
                    }
                    else if (newString.Length == 3 || newString.Length == 4 || newString.Length == 5 || newString.Length == 6)
                    {
                        this.SetEditTextValueAsync(this._lastValidMonth + "/");
                    }
                    else if (newString.Length == 7 || newString.Length == 8)
                    {
                        this.SetEditTextValueAsync(this._lastValidMonth + "/" + this._lastValidDay + "/");
                    }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Reads the entry's focus. Setting true focuses it and sets SkipClearText, chooses the
        /// keyboard, may run DoAction, and on date panels swaps to the picker. Setting false
        /// unfocuses it. Any exception, such as one from a null current field, is swallowed.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return this._text.IsFocused;
            }
            set
            {
                try
                {
                    if (value)
                    {
                        this.SkipClearText = true;
                        this._text.Focus();
                        // With a scanner attached and no forced keyboard, the keyboard is shown or
                        // hidden according to the saved choice for the current application key and
                        // field name.
                        if (DesktopClient.IsScannerAttached && !DesktopClient.AlwaysShowKeyboardMode)
                        {
                            if (!KeyboardChoices.Choices.IsShown(DesktopClient.CurrentApplication.Key, DesktopClient.CurrentApplication.CurrentField.Name))
                            {
                                this._text.HideKeyboard();
                            }
                            else
                            {
                                this._text.ShowKeyboard();

                            }
                        }
                        // The entry is passed by reference to CheckQueue. When CheckQueue returns
                        // true, DoAction runs at once and the current field name is logged.
                        if (DesktopClient.CheckQueue(ref _text))
                        {
                            if (this._text.DoAction != null)
                            {
                                this._text.DoAction.Execute(null);
                                Console.WriteLine("CurrentField: {0}", DesktopClient.CurrentApplication.CurrentField.Name);
                            }
                        }
                        // Date panels move the entry's parsed date into the picker, hide the entry
                        // and focus the picker, just as the entry's Focused handler does.
                        if (this.IsDatePicker == true && this._datePicker != null)
                        {
                            if (!_text.Text.IsNullOrEmpty())
                            {
                                if (DateTime.TryParse(this.Text, out DateTime dt))
                                {
                                    this._datePicker.Date = dt;
                                }
                            }
                            this._text.IsVisible = false;
                            this._datePicker.IsVisible = true;
                            this._datePicker.Focus();
                        }
                    }
                    else
                    {
                        this._text.Unfocus();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// When the binding context is an ExtendedEntryViewModel, this also hands the entry to it
        /// before returning the entry.
        /// </summary>
        public TextBoxExtended GetTextBox()
        {
            ExtendedEntryViewModel vm = this.BindingContext as ExtendedEntryViewModel;
            if (vm != null) vm.TextBox = this._text;
            return this._text;
        }
        /// <summary>
        /// After being moved to a new parent, an entry that still reports focus asks for it again.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (this._text.IsFocused) _text.Focus();
        }

        public void ResetFocus()
        {
        }

        /// <summary>
        /// Asks for focus twice: once immediately if the entry is not yet focused, and once after a
        /// 5 ms sleep, with the continuation posted to the caller's synchronization context.
        /// TaskScheduler.FromCurrentSynchronizationContext throws when the calling thread has no
        /// such context.
        /// </summary>
        public void SetFocus()
        {
            Task.Factory.StartNew(() => System.Threading.Thread.Sleep(5))
                        .ContinueWith((result) =>
                        {
                            bool afocus = this._text.Focus();
                            System.Console.WriteLine("Focus request = {0}", afocus);
                            return afocus;
                        }, TaskScheduler.FromCurrentSynchronizationContext());
            if (!this._text.IsFocused)
            {
                _text.Focus();
            }
        }
        /// <summary>
        /// Rebuilds the accessibility names for the entry, label and switch from the same
        /// ReadString, caption, Name fallback the constructor uses, each with its own role suffix.
        /// </summary>
        private void SetVoiceOver()
        {
            var readString = ExtensionMethod.EmptyStringToNull(ReadString)
                                          ?? Label
                                          ?? Name;
            if (_text != null)
            {
                _text.SetBinding(AutomationProperties.NameProperty, $"{readString} entry field");
                AutomationProperties.SetIsInAccessibleTree(_text, true);
            }
            if (_label != null)
            {
                _label.SetBinding(AutomationProperties.NameProperty, $"{readString} label");
                AutomationProperties.SetIsInAccessibleTree(_label, true);
            }
            if (_switch != null)
            {
                _switch.SetBinding(AutomationProperties.NameProperty, $"{readString} label");
                AutomationProperties.SetIsInAccessibleTree(_switch, true);
            }
        }
        /// <summary>
        /// Used when the date picker gains focus, and follows the same rules as the entry's Focused
        /// handler. It differs in one respect: with no current field, only a match on Name is
        /// tried.
        /// </summary>
        void SetCurrentFieldToThis()
        {
            // A null current field or an id that does not match it leads to the lookup by the id
            // minus its "panel" prefix.
            if (DesktopClient.CurrentApplication.CurrentField == null ||
                ("panel" + DesktopClient.CurrentApplication.CurrentField.Name).ToLower() != this.StyleId.ToLower())
            {
                Field tmpfield = DesktopClient.CurrentApplication.Fields.FirstOrDefault(f => f.Name == this.StyleId.Substring(5));
                if (tmpfield != null && tmpfield != DesktopClient.CurrentApplication.CurrentField)
                {
                    DesktopClient.CurrentApplication.CurrentField = tmpfield;
                    DesktopClient.CurrentApplication.AdjustVisibleFields(tmpfield.Name);
                    DesktopClient.UpdateView(tmpfield.Name, true);
                }
                if (DesktopClient.CurrentApplication.CurrentField != null &&
                    (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text))
                {
                    if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                    {
                        DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                        DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                    }
                    DesktopClient.CurrentApplication.CurrentField.TextBox = _text;
                }
            }
            else
            {
                // The current field already matches this panel, so only its TextBox is pointed at
                // this entry, and the old entry's colours are reset.
                if (DesktopClient.CurrentApplication.CurrentField.TextBox == null || DesktopClient.CurrentApplication.CurrentField.TextBox != _text)
                {
                    if (DesktopClient.CurrentApplication.CurrentField.TextBox != null)
                    {
                        DesktopClient.CurrentApplication.CurrentField.TextBox.BackgroundColor = Color.Default;
                        DesktopClient.CurrentApplication.CurrentField.TextBox.TextColor = Color.Default;
                    }
                    DesktopClient.CurrentApplication.CurrentField.TextBox = _text;
                }
            }
        }
        /// <summary>
        /// Writes a value without having TextChangedHandler re-parse it. Because the method is
        /// async void, callers continue before the write happens and cannot observe its failure.
        /// </summary>
        private async void SetEditTextValueAsync(string value)
        {
            // Detaching first means the rollback text is not upper-cased, length-checked or fed
            // back into ParseExpDateAsync.
            _text.TextChanged -= TextChangedHandler;

            await Task.Delay(50);
            _text.Text = value;
            // The handler is reattached 50 ms after the write, on the main thread, so the
            // TextChanged raised by the write itself has already passed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(50);
                _text.TextChanged += TextChangedHandler;
            });
        }
    }
}
