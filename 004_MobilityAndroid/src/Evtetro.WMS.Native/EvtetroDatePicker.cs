using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Native
{
    // The date prompt's picker: its dialog (EvtetroDatePickerRenderer) reports OK as Done and, when a blank date is allowed, "Leave Blank" as Cancel.
    public class EvtetroDatePicker : DatePicker
    {
        public event EventHandler DoneButtonPressed;
        public event EventHandler CancelButtonPressed;

        /// <summary>
        /// This is fixed at construction. It decides whether the dialog offers "Leave Blank", which
        /// is reported through Cancel.
        /// </summary>
        public EvtetroDatePicker(bool isNullDateAllowed)
        {
            IsNullDateAllowed = isNullDateAllowed;
        }

        public bool IsNullDateAllowed { get; }

        public void Done() => DoneButtonPressed?.Invoke(this, EventArgs.Empty);

        public void Cancel() => CancelButtonPressed?.Invoke(this, EventArgs.Empty);
    }
}
