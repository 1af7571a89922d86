/*
 * Holds the bindable state for one entry row: label, text, action, password and case rules, length
 * limit, style id and focus. It raises PropertyChanged so ExtendedEntryCell's bindings follow it,
 * and keeps a reference to the cell's entry for resetting focus.
 */
using Xamarin.Forms;
using Evtetro.Common;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Evtetro.WMS.Desktop
{
    public class ExtendedEntryViewModel : INotifyPropertyChanged
	{
		#region private variables

		string _labelText = "";
		string _textText = "";
		string _styleId = "";
		bool _isEnabled = true;
        /// <summary>
        /// IsFocused is bound two-way to the entry's FocusRequest, so changes here request focus on
        /// the control.
        /// </summary>
        bool _isFocused;
		Command _doAction;
		bool _isVisible;
        bool _allowsLowerCase;
        /// <summary>
        /// Zero or less means no length limit; ExtendedEntryCell only enforces positive values.
        /// </summary>
        int _maxLength;
        bool _isPassword;
        TextBoxExtended _textBox;

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public event Xamarin.Forms.PropertyChangingEventHandler PropertyChanging;

        #region public properties
        public string Label
		{
			get { return _labelText; }
			set { _labelText = value; OnPropertyChanged(); }
		}
		public string Text
		{
			get { return _textText; }
			set { _textText = value; OnPropertyChanged(); }
		}
		public Command DoAction
		{
			get { return _doAction; }
			set { _doAction = value; OnPropertyChanged(); }
		}
		public bool IsVisible
		{
			get { return _isVisible; }
			set { _isVisible = value; OnPropertyChanged(); }
		}
        public bool AllowsLowerCase
        {
            get { return _allowsLowerCase; }
            set { _allowsLowerCase = value; OnPropertyChanged(); }
        }
        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; OnPropertyChanged(); }
        }
        public bool IsPassword
        {
            get { return _isPassword; }
            set { _isPassword = value; OnPropertyChanged(); }
        }
        public string StyleId
        {
            get
            {
                return _styleId;
            }
            set
            {
                _styleId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises a change only when the value really changes, so repeated assignments do not
        /// re-trigger the bound entry.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsFocused
        {
            get
            {
                return _isFocused;
            }
            set
            {
                if (_isFocused != value)
                {
                    _isFocused = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Clears focus without raising PropertyChanged and clears the entry's pending focus
        /// request directly. The bound control is therefore not told to refocus.
        /// </summary>
        public void ResetFocus()
        {
            _isFocused = false;
            if (_textBox is object)
                _textBox.FocusRequest = false;
        }

        /// <summary>
        /// ExtendedEntryCell assigns this whenever its binding context changes; it is not a
        /// bindable property.
        /// </summary>
        public TextBoxExtended TextBox
        {
            get
            {
                return _textBox;
            }
            set
            {
                _textBox = value;
            }
        }

        public Command LookupAction { get; set; }

        #endregion
        /// <summary>
        /// The handler is copied to a local before the null check, so a subscriber removed on
        /// another thread cannot cause a null call. CallerMemberName fills in the name of the
        /// calling property.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var changed = PropertyChanged;
            if (changed is object)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
