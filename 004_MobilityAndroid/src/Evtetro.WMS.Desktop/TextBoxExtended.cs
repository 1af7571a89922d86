using System;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(Evtetro.WMS.Desktop.TextBoxExtended), typeof(Evtetro.WMS.Desktop.TextBoxExtendedRenderer))]

namespace Evtetro.WMS.Desktop
{
    // The input box of a prompt (InputPanel): an Entry with the prompt's action, focus request and keyboard requests.
    // Its renderer (TextBoxExtendedRenderer) runs DoAction on the keyboard's Done/Enter and shows or hides the soft keyboard.
    public class TextBoxExtended : Entry
    {
        /// <summary>
        /// Two-way, so both the view and a bound model can raise or clear a focus request; false by
        /// default.
        /// </summary>
        public static readonly BindableProperty FocusRequestProperty = BindableProperty.Create(nameof(FocusRequest), typeof(bool), typeof(TextBoxExtended), false, BindingMode.TwoWay);
        /// <summary>
        /// The renderer runs this command on Enter or Done, and only while Handled is false.
        /// </summary>
        public static readonly BindableProperty DoActionProperty = BindableProperty.Create(nameof(DoAction), typeof(Command), typeof(TextBoxExtended));

        public event EventHandler SelectAll;
        public event EventHandler DeSelectAll;
        public event EventHandler<EventArgs> GotFocus;
        public event EventHandler<EventArgs> LostFocus;
        public event Action OnShowKeyboard;
        public event Action OnHideKeyboard;

        // A prompt box reads "" until typed into: the app takes its Text's Length/ToUpper without a null check (InputPanel's focus handler, Login).
        public TextBoxExtended()
        {
            Text = string.Empty;
        }

        public bool FocusRequest
        {
            get { return (bool)GetValue(FocusRequestProperty); }
            set { SetValue(FocusRequestProperty, value); }
        }

        public Command DoAction
        {
            get { return (Command)GetValue(DoActionProperty); }
            set { SetValue(DoActionProperty, value); }
        }

        // Set while the text is changed by code, so that the change does not run the prompt's action.
        public bool Handled { get; set; }
        public bool KeyboardShown { get; set; }
        public bool KeepHighlight { get; set; }
        public bool AllowResizeText { get; set; }
        public bool IsNumeric { get; set; }
        public int MaxDecimals { get; set; } = -1;
        public int SelectionStart { get; set; }
        public InputPanel Panel { get; set; }

        public bool Enabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        public bool EntryFocus => IsFocused;

        // The typed text that a look-up filters its list with.
        public string FilterText => Text ?? string.Empty;

        /// <summary>
        /// Without a panel, the getter returns null and the setter does nothing.
        /// </summary>
        public Image ScanImage
        {
            get { return Panel?.ScanImage; }
            set
            {
                if (Panel != null)
                    Panel.ScanImage = value;
            }
        }

        public void OnSelectAll(EventArgs e) => SelectAll?.Invoke(this, e);

        public void OnLostFocus(EventArgs e) => LostFocus?.Invoke(this, e);

        /// <summary>
        /// Both raise events the renderer subscribes to; with no renderer attached, the handlers
        /// are null and nothing happens.
        /// </summary>
        public void ShowKeyboard() => OnShowKeyboard?.Invoke();

        public void HideKeyboard() => OnHideKeyboard?.Invoke();
    }
}
