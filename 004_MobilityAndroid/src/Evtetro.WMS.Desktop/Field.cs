/*
 * Holds the state of one input prompt and keeps an attached TextBoxExtended and InputPanel in step
 * with it. That state covers the stored value, the displayed text, the label, limits such as
 * length and decimals, behaviour flags, action buttons and images. Values written through Value or
 * the typed ValueAs setters first pass through StripLeadingChar. It can remove a data-identifier
 * prefix that the current user's WMS profile sets for the field's name; the result then goes to
 * Text, which writes it to the textbox. MaxLength, StripLeadingChar and Text all depend on Name,
 * so Name should be set first. ReadOnly, Focusable and the image setters call out to DesktopClient
 * so the shown panel updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Linq;
using Xamarin.Forms.Internals;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop
{
    public partial class Field
    {
        public bool Visible = false;
        private bool _readonly = false;
        /// <summary>
        /// Holds the length given to MaxLength before any data-identifier prefix length is added,
        /// so it stays the unpadded field length.
        /// </summary>
        public int PaddingZeroMaxLength = 0;
        /// <summary>
        /// Gate for StripLeadingChar: while false, the next non-empty value passes through
        /// unchanged and the flag is then set to true, so stripping applies from the following
        /// value on.
        /// </summary>
        public bool RequireStripLeadChar = false;
        public bool NeedPadding0 = false;
        public bool NumericOnly = false;
        private bool _enterKeyDisabled = false;
        public bool DatePicker = false;
        private CancelEventHandler _validationAction = null;
        private bool _hasSwitch = false;
        public bool ShowsLookupGrid = false;
        public bool ShowsChatGrid = false;
        public bool ShowsConversationGrid = false;
        public bool AllowsLowercase = false;
        public bool AllowsEmpty = false;
        private object _value = null;
        private string _text = null;
        private Action _action = null;
        private bool _readAsChars = false;
        public EventHandler MouseActions = null;
        private Image _scanImage = null;
        private string _scanImageFilename = null;
        private byte[] _scanImageBytes = null;
        private InputPanel _cell = null;

        public List<FieldAction> Actions = new List<FieldAction>();

        public List<FieldAction> ContextActions = new List<FieldAction>();

        private string _name = "";
        private string _label = "";
        /// <summary>
        /// Default of 160 characters; the MaxLength setter can raise it above the given value by
        /// the length of a configured prefix.
        /// </summary>
        private int _iMaxLength = 160;
        /// <summary>
        /// -1 means no limit: FormatText trims only when the decimal count is 0 or more, and
        /// AllowedNumKeyCodes admits the decimal-point keys for any value other than 0.
        /// </summary>
        private int _maxDecimals = -1;
        private bool _focusable = true;
        private Image itemImage;
        private string _labelText = "";
        private string _readString = string.Empty;
        /// <summary>
        /// Starts as a new textbox so that Text has something to write to before a panel assigns
        /// its own through TextBox.
        /// </summary>
        private TextBoxExtended _textbox = new TextBoxExtended();

        delegate void UpdateTextDelegate(string text);

        public Field()
        {
            Actions = new List<FieldAction>();
            TextChangedAction = null;
        }

        public Field(Action action)
        {
            Actions = new List<FieldAction>();
            TextChangedAction = null;
            _action = action;
        }

        /// <summary>
        /// Name is assigned before ReadOnly and Focusable so that any refresh they trigger through
        /// DesktopClient uses this field's name. With the default arguments neither value changes,
        /// so no refresh happens. LabelValue is then set to label as well, so both label strings
        /// start out equal.
        /// </summary>
        public Field(string name, string label = "", bool isreadonly = false, bool visible = false, bool focusable = true, Action action = null)
        {
            Actions = new List<FieldAction>();
            TextChangedAction = null;
            Name = name;
            Visible = visible;
            ReadOnly = isreadonly;
            Label = label;
            Focusable = focusable;
            LabelValue = label;
            _action = action;

            if (name.NullToEmptyString().ToLower().Contains("itemdescription"))
            {
                IsWidePrompt = true;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // Case-insensitive substring match, e.g. a name "ShipItemDescription" sets
                // IsWidePrompt; nothing here sets it back to false if the name later changes.
                if (_name.NullToEmptyString().ToLower().Contains("itemdescription"))
                {
                    IsWidePrompt = true;
                }
                // Full-width textbox only for a name equal to "item" in any case, and only when a
                // current profile exists and carries the MIS_FULL_SCREEN_ITEM_PROMPTS option key.
                if (_name.NullToEmptyString().ToLower().Equals("item") && DeviceSettings.CurrentProfile != null && DeviceSettings.CurrentProfile.HasOptionKey("MIS_FULL_SCREEN_ITEM_PROMPTS"))
                {
                    IsFullWidthTextbox = true;
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                // The panel textbox is refreshed only when the flag actually changes, so assigning
                // the same value again does nothing further.
                bool bChanged = _readonly != value;
                _readonly = value;
                if (bChanged)
                {
                    DesktopClient.UpdateInputFieldPanelTextbox(Name);
                }
            }
        }

        public int MaxLength
        {
            get
            {
                return _iMaxLength;
            }
            set
            {
                // PaddingZeroMaxLength keeps the raw length, while MaxLength may grow to leave
                // room for a scanned prefix that StripLeadingChar later removes. For example, 10
                // on a PONumber field with an enabled PO prefix that trims to "AB" gives MaxLength
                // 12 and PaddingZeroMaxLength 10.
                _iMaxLength = PaddingZeroMaxLength = value;
                // Case-sensitive match on Name, so Name must already be set; any other name keeps
                // the given length. These branches read DeviceSettings.CurrentUser.WMSProfile
                // directly.
                switch (Name)
                {
                    case "PONumber":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersPOPrompt && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersPOPrefix.NullToEmptyString().Trim().Equals(string.Empty))
                        {
                            _iMaxLength += DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersPOPrefix.NullToEmptyString().Trim().Length;
                        }

                        break;
                    case "SONumber":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersSOPrompt && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSOPrefix.NullToEmptyString().Trim().Equals(string.Empty))
                        {
                            _iMaxLength += DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSOPrefix.NullToEmptyString().Trim().Length;
                        }

                        break;
                    case "Serial":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersSerialPrompt && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSerialPrefix.NullToEmptyString().Trim().Equals(string.Empty))
                        {
                            _iMaxLength += DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSerialPrefix.NullToEmptyString().Trim().Length;
                        }

                        break;
                }
            }
        }

        public CancelEventHandler ValidationAction
        {
            get
            {
                return _validationAction;
            }
            set
            {
                _validationAction = value;
            }
        }

        public bool EnterKeyDisabled
        {
            get
            {
                return _enterKeyDisabled;
            }
            set
            {
                _enterKeyDisabled = value;
            }
        }

        public int MaxDecimals
        {
            get
            {
                return _maxDecimals;
            }
            set
            {
                _maxDecimals = value;
            }
        }

        public bool Focusable
        {
            get
            {
                return _focusable;
            }
            set
            {
                bool bChanged = _focusable != value;
                _focusable = value;
                if (bChanged)
                {
                    DesktopClient.UpdateInputFieldPanelTextbox(Name);
                }
            }
        }

        public bool HasSwitch
        {
            get { return _hasSwitch; }
            set { _hasSwitch = value; }
        }

        public string LabelValue
        {
            get
            {
                return _labelText;
            }
            set
            {
                _labelText = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                // The display label follows Label only while LabelValue is still empty; once
                // LabelValue holds text, later Label changes leave it alone.
                if (string.IsNullOrEmpty(_labelText))
                {
                    _labelText = value;
                }

                _label = value;
            }
        }

        public decimal ValueAsDecimal
        {
            get
            {
                return Value.ToDecimal();
            }
            set
            {
                // The decimal is formatted with DeviceSettings.DigitPattern before stripping, and
                // Text is assigned again after the Value setter has already set it.
                this.Value = StripLeadingChar(value.ToString(DeviceSettings.DigitPattern));
                this.Text = Value;
            }
        }

        public decimal? ValueAsDecimalNullable
        {
            get
            {
                return Value.ToDecimalNullable();
            }
            set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());
                this.Text = Value;
            }
        }

        public int ValueAsInt
        {
            get
            {
                return Value.ToInt();
            }
            set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());
                this.Text = Value;
            }
        }

        public int ValueAsInt32
        {
            get
            {
                return Value.ToInt32();
            }
            set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());
                this.Text = Value;
            }
        }

        public short ValueAsInt16
        {
            get
            {
                return Value.ToInt16();
            }
            set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());
                this.Text = Value;
            }
        }

        public string ValueAsString
        {
            get
            {
                return Convert.ToString(Value);
            }
            private set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());
                this.Text = Value;
            }
        }

        public decimal ValueAsCurrency
        {
            get
            {
                return Value.ToDecimal();
            }
            set
            {
                this.Value = StripLeadingChar(value.NullToEmptyString());

                // Value keeps the plain number string, while Text shows it with a leading dollar
                // sign and DigitPattern formatting, so the displayed text differs from Value.
                this.Text = string.Format("${0}", value.ToString(DeviceSettings.DigitPattern));
            }
        }

        public bool ValueAsBoolean
        {
            get
            {
                // True only when Value converts to exactly 1; the setter writes "1" for true and
                // "0" for false, and the Value setter then updates Text.
                return Value.ToInt32() == 1 ? true : false;
            }
            set
            {
                Value = Math.Abs(Convert.ToInt32(value)).ToString();
            }
        }

        public string Value
        {
            get
            {
                return _value.NullToEmptyString();
            }
            set
            {
                // The update runs through SafeInvokeV on this field. The stored value has any
                // identifier prefix stripped and is then copied to Text, so a null or empty input
                // clears both to an empty string.
                ExtensionMethod.SafeInvokeV<Field>(this, new Action<Field>((fld) =>
                {
                    _value = StripLeadingChar(value.NullToEmptyString());
                    Text = _value.NullToEmptyString();
                }), string.Empty, "Value");
            }
        }

        /// <summary>
        /// Writes straight to the textbox, without the warehouse trimming that Text applies and
        /// without updating _text.
        /// </summary>
        private void InvokeUpdateText(string text)
        {
            TextBox.Text = text;
        }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // _text is stored first; the warehouse trimming below runs only when a textbox is
                // attached.
                _text = value;
                if (TextBox != null)
                {
                    // For names containing "warehouse" in any case, only the part before the first
                    // '|' is kept, e.g. "WH01|Main" becomes "WH01" in both _text and the textbox.
                    if (Name.NullToEmptyString().ToLower().Contains("warehouse") && _text != null && _text.Contains("|"))
                    {
                        int indexField = _text.IndexOf('|');
                        _text = _text.Substring(0, indexField);
                    }
                    TextBox.Text = _text;
                }
            }
        }

        /// <summary>
        /// The warning to display when clearing an empty field
        /// </summary>
        public string EmptyInputBoxWarningMessage { get; set; }

        /// <summary>
        /// The accepted Key codes for numeric fields
        /// </summary>
        public List<int> AllowedNumKeyCodes
        {
            get
            {
                // A new list is built on every read. It holds 22 codes when MaxDecimals is 0
                // (backspace, minus and two runs of ten digit keys), and 24 otherwise, with the
                // two decimal keys added.
                var allowedKeyCodes = new List<int>()
                {
                    8,  // backspace
                    109 // minus key
                };

                if (MaxDecimals != 0)
                {
                    allowedKeyCodes.AddRange(new List<int>()
                    {
                        110, // decimal key
                        190  // decimal key
                    });
                }

                for (int numTopRow = 48; numTopRow < 58; numTopRow++)
                {
                    allowedKeyCodes.Add(numTopRow);
                }

                for (int numTenKeyRow = 96; numTenKeyRow < 106; numTenKeyRow++)
                {
                    allowedKeyCodes.Add(numTenKeyRow);
                }

                return allowedKeyCodes;
            }
        }

        public bool IsWidePrompt { get; set; }
        public bool IsFullWidthTextbox { get; set; }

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

        /// <summary>
        /// Only Value is tested, and the parsed number is thrown away. AllowDecimalPoint alone
        /// rejects thousands separators and surrounding spaces, and a leading sign is accepted only
        /// with allowNegative. So "12.50" passes, "-3" passes only when allowNegative is true, and
        /// an empty Value fails both attempts.
        /// </summary>
        public bool IsValidDecimal(bool allowNegative = false)
        {
            double outDecimal = -1;
            CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
            NumberStyles styles = NumberStyles.AllowDecimalPoint;

            if (allowNegative)
            {
                styles |= NumberStyles.AllowLeadingSign;
            }

            if (!double.TryParse(Value, styles, cultureInfo, out outDecimal))
            {
                // if can't parse in the prior culture
                // try to parse in the uk-UA culture
                cultureInfo = CultureInfo.CreateSpecificCulture("uk-UA");
                // Returns false only when both the en-US and uk-UA number formats reject the text.
                if (!double.TryParse(Value, styles, cultureInfo, out outDecimal))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes a configured data-identifier prefix from the input and returns the rest; the
        /// prefix is chosen by the field's name in upper case. If no prefix applies, nothing
        /// matches, or anything throws, the input comes back unchanged, with null turned into an
        /// empty string.
        /// </summary>
        public string StripLeadingChar(string inputString)
        {
            string strippedString = inputString.NullToEmptyString();
            string dataIdentifier = string.Empty;
            try
            {
                if (inputString.NullToEmptyString().Equals(string.Empty))
                {
                    return strippedString;
                }

                // The first non-empty value seen while the flag is false is returned as it is, and
                // stripping is switched on for later calls.
                if (!this.RequireStripLeadChar)
                {
                    this.RequireStripLeadChar = true;
                    return strippedString;
                }

                switch (this.Name.ToUpper())
                {
                    case "ITEM":
                    case "COMPONENTNO":
                    case "BILLNO":
                        // Each case needs the profile switch turned on, a non-blank trimmed
                        // prefix, and input that starts with that prefix regardless of case.
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersItemPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                            && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim().ToUpper(), StringComparison.OrdinalIgnoreCase))
                        {
                            dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim();
                        }

                        break;
                    case "PONUMBER":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersPOPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersPOPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                            && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersPOPrefix.NullToEmptyString().Trim().ToUpper()))
                        {
                            dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersPOPrefix.NullToEmptyString().Trim();
                        }

                        break;
                    case "SONUMBER":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersSOPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSOPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                            && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSOPrefix.NullToEmptyString().Trim().ToUpper()))
                        {
                            dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSOPrefix.NullToEmptyString().Trim();
                        }

                        break;
                    case "LOT":
                    case "COMPLOT":
                    case "BILLLOT":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersLotPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersLotPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                            && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersLotPrefix.NullToEmptyString().Trim().ToUpper()))
                        {
                            dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersLotPrefix.NullToEmptyString().Trim();
                        }

                        break;
                    case "SERIAL":
                    case "COMPSERIAL":
                    case "BILLSERIAL":
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersSerialPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSerialPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                            && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSerialPrefix.NullToEmptyString().Trim().ToUpper()))
                        {
                            dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersSerialPrefix.NullToEmptyString().Trim();
                        }

                        break;
                    case "QUANTITY":
                    case "COMPQUANTITY":
                    case "BILLQUANTITY":
                        // The whole quantity branch needs the quantity prefix enabled and
                        // non-blank, even when the scan turns out to be an item code.
                        if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersQtyPrompt
                            && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersQtyPrefix.NullToEmptyString().Trim().Equals(string.Empty))
                        {
                            // check if barcode is an item barcode scanned at qty field
                            if (this.IsItemCodeScannedAtQtyField(inputString))
                            {
                                // An item code scanned into a quantity field loses the item prefix
                                // rather than the quantity prefix.
                                if (DeviceSettings.CurrentUser.WMSProfile.AllowDataIdentifiersItemPrompt
                                    && !DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim().Equals(string.Empty)
                                    && inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim().ToUpper()))
                                {
                                    dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersItemPrefix.NullToEmptyString().Trim();
                                }
                            }
                            else if (
                                inputString.ToUpper().StartsWith(DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersQtyPrefix.NullToEmptyString().Trim().ToUpper()))
                            {
                                dataIdentifier = DeviceSettings.CurrentUser.WMSProfile.DataIdentifiersQtyPrefix.NullToEmptyString().Trim();
                            }
                        }

                        break;
                }

                // Removes as many leading characters as the chosen prefix has; with no match
                // dataIdentifier is empty and nothing is removed. For example, a Lot field with
                // prefix "L" and input "l4471" gives "4471".
                strippedString = inputString.Remove(0, dataIdentifier.Length);
            }
            catch (Exception)
            {
            }

            return strippedString;
        }

        /// <summary>
        /// Looks up the field named exactly "Item" in the current application and passes its value,
        /// with the input, to ContainsOrStartsWith. Empty input, a missing Item field or any
        /// exception gives false.
        /// </summary>
        private bool IsItemCodeScannedAtQtyField(string inputString)
        {
            bool isItemCodeScanned = false;
            try
            {
                if (inputString.NullToEmptyString().Equals(string.Empty))
                {
                    return isItemCodeScanned;
                }

                if (DesktopClient.CurrentApplication.Fields.Exists(f => f.Name.Equals("Item")))
                {
                    var itemCode = DesktopClient.CurrentApplication.GetField("Item").Value;
                    isItemCodeScanned = inputString.ContainsOrStartsWith(itemCode);
                }
            }
            catch (Exception)
            {
            }

            return isItemCodeScanned;
        }

        public bool IsDateSelector { get; set; }
        public bool IsNullDateAllowed { get; set; }

        public bool ShowCalendarWidget { get; set; }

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

        public string ReadString
        {
            get
            {
                return _readString;
            }
            set
            {
                _readString = value;
            }
        }

        public void Announce()
        {
            // Runs in the background and returns at once; the Value spoken is the one current when
            // the task reaches the speak call.
            Task.Run(async () =>
            {
                bool readValues = false;

                try
                {
                    if (Application.Current.Properties.ContainsKey("AudioValues"))
                    {
                        readValues = (bool)(Application.Current.Properties["AudioValues"]);
                    }
                    else
                    {
                        // The first time the key is missing it is saved as false, so nothing is
                        // spoken on that call; a failed read or save also leaves speech off.
                        Application.Current.Properties["AudioValues"] = false;
                        await Application.Current.SavePropertiesAsync();
                    }
                }
                catch
                {
                }

                if (readValues)
                {
                    await DesktopClient.SpeakTextAsCharsAsync(Value);
                }
            });
        }

        /// <summary>
        /// A maxDecimals argument of 0 or more overrides MaxDecimals and treats the field as
        /// numeric for this call. With the defaults, a field needs NumericOnly and a MaxDecimals of
        /// 0 or more before any trimming happens. Extra digits are cut, not rounded, and only '.'
        /// counts as the decimal point.
        /// </summary>
        public void FormatText(int maxDecimals = -1)
        {
            //for SAGE_WMS, value entered does not need to be formatted
            if (DeviceSettings.HasModKey("WH_SAGE_DECIMAL_OVERRIDE"))
                return;

            TextBoxExtended textbox = this.TextBox;
            int decimals = MaxDecimals;
            bool numericOnly = NumericOnly;

            if (maxDecimals > -1)
            {
                decimals = maxDecimals;
                numericOnly = true;
            }

            if (numericOnly && decimals >= 0 && textbox != null && !textbox.Text.IsNullOrEmpty())
            {
                string temp = textbox.Text.NullToEmptyString();
                int indexOfPoint = temp.IndexOf(".", StringComparison.OrdinalIgnoreCase);

                if (indexOfPoint >= 0)
                {
                    //If decimals is zero then just show the part before the decimal point
                    if (decimals == 0)
                    {
                        //just a decimal point - allow it to pass through
                        if (temp.Length == 1 && temp == ".")
                            return;
                        
                        // Assigns _value directly, skipping the Value setter and its prefix
                        // stripping; e.g. "12.7" with 0 decimals becomes "12".
                        _value = textbox.Text = temp.Substring(0, indexOfPoint);
                        //set cursor to end of text
                        textbox.SelectionStart = textbox.Text.Length;
                    }
                    else
                    {
                        // The count includes the point itself. "3.14159" with 2 decimals has the
                        // point at index 1 and length 7, so 6 > 2 and the text becomes
                        // Substring(0, 4) = "3.14"; "3.1" gives 2 and is left alone.
                        int currentLenAfterPoint = temp.Length - indexOfPoint;
                        if (currentLenAfterPoint > (decimals))
                        {
                            _value = textbox.Text = temp.Substring(0, (indexOfPoint + decimals + 1));
                            //set cursor to end of text
                            textbox.SelectionStart = textbox.Text.Length;
                        }
                    }
                }
            }
        }

        public void Clear()
        {
            // Goes through Value, so Text and the textbox are cleared too.
            Value = string.Empty;
        }

        public EventHandler<TextChangedEventArgs> TextChangedAction { get; set; }

        public EventHandler<EventArgs> TextGotFocus { get; set; }

        public EventHandler<EventArgs> TextLostFocus { get; set; }

        public Color LabelColor { get; set; }

        /// <summary>
        /// Write-only: turns a colour name into LabelColor through ColorFromName.
        /// </summary>
        public string LabelColorName { set { LabelColor = value.ColorFromName(); } }

        /// <summary>
        /// Chains to the main constructor with a null name, so Name ends up null and no name-based
        /// flags are set; only MouseActions is stored here.
        /// </summary>
        public Field(EventHandler action)
            : this(null, "", false, false, true, null)
        {
            MouseActions = action;
        }

        public TextBoxExtended TextBox
        {
            set
            {
                // Handlers are attached only if they are already assigned when the textbox is set,
                // so TextChangedAction, TextGotFocus and TextLostFocus must be set first. Handlers
                // on a textbox being replaced are not detached here.
                _textbox = value;
                if (TextChangedAction != null)
                {
                    _textbox.TextChanged += TextChangedAction;
                }

                if (TextGotFocus != null)
                {
                    _textbox.GotFocus += TextGotFocus;
                }

                if (TextLostFocus != null)
                {
                    _textbox.LostFocus += TextLostFocus;
                }
            }
            get { return _textbox; }
        }

        public Image ItemImage
        {
            set
            {
                itemImage = value;
                // UI changes go through the main form's SafeInvokeV; if no InputPanel is attached
                // yet, the image is only stored.
                DesktopClient.Form.SafeInvokeV<MainForm>(new Action<MainForm>((f) =>
            {
                if (InputPanelCell != null)
                {
                    InputPanelCell.Image.Source = itemImage?.Source;
                    if (Name.StartsWith("Label", StringComparison.OrdinalIgnoreCase))
                    {
                        var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
                        var height = mainDisplayInfo.Height;
                        // Label fields show the image at 20% of the display height, capped at 250,
                        // and hide the text entry. A height of 1000 gives 200; a height of 1920
                        // gives 384, which is capped to 250.
                        var dblHeight = height * .2;
                        const int maxHeight = 250;
                        if (dblHeight > maxHeight)
                        {
                            dblHeight = maxHeight;
                        }

                        InputPanelCell.Image.HeightRequest = (int)dblHeight;
                        InputPanelCell.HeightRequest = (int)dblHeight;
                        InputPanelCell.TextField.IsVisible = false;
                    }
                }
            }), string.Empty, "ItemImage");
            }
            get { return itemImage; }
        }

        public Image ScanImage
        {
            set
            {
                _scanImage = value;
                // As with ItemImage, the image reaches the panel cell only when one is attached.
                DesktopClient.Form.SafeInvokeV<MainForm>(new Action<MainForm>((f) =>
                    {
                        if (InputPanelCell != null)
                        {
                            InputPanelCell.ScanImage = _scanImage;
                        }
                    }), string.Empty, "ScanImage");
            }

            get { return _scanImage; }
        }

        public string ScanImageFilename
        {
            set
            {
                _scanImageFilename = value;
                DesktopClient.Form.SafeInvokeV<MainForm>(new Action<MainForm>((f) =>
                    {
                        if (InputPanelCell != null)
                        {
                            InputPanelCell.ScanImageFilename = _scanImageFilename;
                        }
                    }), string.Empty, "ScanImageFilename");
            }

            get { return _scanImageFilename; }
        }

        public byte[] ScanImageBytes
        {
            set
            {
                if (value == null)
                {
                    _scanImageBytes = null;
                    return;
                }

                // The bytes are copied into a new array, so later changes to the caller's array do
                // not reach this field; an empty array stays an empty array rather than null.
                _scanImageBytes = new byte[value.Length];
                if (value.Length > 0)
                {
                    value.CopyTo(_scanImageBytes, 0);
                }
            }

            get { return _scanImageBytes; }
        }

        public InputPanel InputPanelCell
        {
            set
            {
                _cell = value;
            }

            get { return _cell; }
        }

        public void ResetImageData()
        {
            // Filename and image go through their setters, so an attached panel cell is cleared
            // too; the bytes are only dropped locally.
            ScanImageBytes = null;
            ScanImageFilename = string.Empty;
            ScanImage = null;
        }
    }
}
