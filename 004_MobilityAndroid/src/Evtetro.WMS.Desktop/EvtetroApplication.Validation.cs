using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Desktop.Services;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
    public partial class EvtetroApplication : MyContentPage
    {
        /// <summary>
        /// Shows a message to the user, with the error sound when it is a warning, and returns to the current field.
        /// </summary>
        protected async Task SendAlert(string title, string message, bool warn = true)
        {
            if (warn)
            {
                DesktopClient.PlayError();
            }
            else
            {
                DesktopClient.PlaySuccess();
            }

            await DesktopClient.ShowMessageBoxAsync(title, message);
            // Focus returns only after the message box has been closed.
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// Checks an entered value against its field: required, length and the field's own validation.
        /// </summary>
        protected async Task<bool> Validation(object value, string fieldId, string source = null)
        {
            Field field = GetField(fieldId);
            // Convert.ToString gives an empty string for a null value, so null falls into the
            // empty check below. Surrounding spaces are trimmed before both checks.
            string text = Convert.ToString(value).Trim();

            // An empty entry is rejected only when the field does not allow empty values.
            if (text.Length == 0 && !field.AllowsEmpty)
            {
                await ShowEmptyPromptError(field.Label);
                return false;
            }

            // The length is measured after trimming. With MaxLength 15, "  ABC  " counts as 3
            // characters.
            if (text.Length > field.MaxLength)
            {
                await SendAlert("Error", string.Format("The {0} cannot be longer than {1} characters.", field.Label, field.MaxLength));
                return false;
            }

            // The field's own validation rejects the value by setting Cancel. A field without a
            // ValidationAction always passes here.
            CancelEventArgs args = new CancelEventArgs();
            field.ValidationAction?.Invoke(field, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Answers a confirmation: the success sound when accepted, otherwise back to the current field.
        /// </summary>
        protected void Notifier(bool accepted)
        {
            if (accepted)
            {
                DesktopClient.PlaySuccess();
            }
            else
            {
                DesktopClient.ActivateInputFor(CurrentField);
            }
        }

        /// <summary>
        /// Opens or closes the overflow menu of the actions that did not fit on the tool bar.
        /// </summary>
        public void CollapseScrollingActions()
        {
            OverflowIsVisible = !OverflowIsVisible;
        }

        public void ShowField(Field field)
        {
            if (field == null)
            {
                return;
            }

            field.Visible = true;
            DesktopClient.UpdateInputFieldPanelTextbox(field.Name);
        }

        /// <summary>
        /// Moves on to the first required field that is still empty.
        /// </summary>
        protected Task CheckInputsAsync()
        {
            // Fields are searched in list order. The current field, fields that cannot take focus
            // and read-only fields are never chosen.
            Field next = Fields.FirstOrDefault(f => f != CurrentField && f.Focusable && !f.ReadOnly && !f.AllowsEmpty && string.IsNullOrEmpty(f.Value));
            if (next != null)
            {
                CurrentField = next;
                ShowField(next);
            }

            // Focus is re-activated even when no empty required field is found, so the current
            // field gets input back.
            DesktopClient.ActivateInputFor(CurrentField);
            return Task.CompletedTask;
        }

        /// <summary>
        /// FieldAction.SHOW when the current item needs an expiration date that has not been entered yet.
        /// </summary>
        protected string CheckMfrDate()
        {
            // Returns FieldAction.SHOW or an empty string. CheckForValidMfgDate treats anything
            // other than SHOW as valid.
            return CurrentItem != null && CurrentItem.RequireExpirationDate.FromSageBool() && CurrentItem.LastExpirationDate == null
                ? FieldAction.SHOW
                : string.Empty;
        }

        protected bool CheckForValidMfgDate()
        {
            return CheckMfrDate() != FieldAction.SHOW;
        }

        protected bool CheckBatchrequireComments()
        {
            // A batch comment is required only when the device setting asks for one.
            return !DeviceSettings.HasCollectComment || !string.IsNullOrEmpty(CurrentBatchComment);
        }

        protected bool CheckForValidBatchComment()
        {
            // An empty comment passes. Otherwise its length is checked against the MaxLength of
            // the BatchComment field.
            return string.IsNullOrEmpty(CurrentBatchComment) || CurrentBatchComment.Length <= GetField("BatchComment").MaxLength;
        }

        /// <summary>
        /// After a post: empties the entries and starts again at the first field.
        /// </summary>
        protected void postStorageAction(ApplicationMode mode)
        {
            // Without this check, Fields[0] below would throw on an empty list.
            if (Fields.Count == 0)
            {
                return;
            }

            // OneByOne hides and clears every field after the first one. Other modes clear all
            // values but leave visibility as it is.
            if (mode == ApplicationMode.OneByOne)
            {
                AdjustVisibleFields(Fields[0]);
            }
            else
            {
                Fields.ForEach(f => f.Clear());
            }

            CurrentField = Fields[0];
            // The first field is cleared in both modes, because AdjustVisibleFields only clears
            // the fields after it.
            CurrentField.Clear();
            DesktopClient.ActivateInputFor(CurrentField);
        }

        /// <summary>
        /// A stored setting of this application, kept in the application properties as "key.name".
        /// </summary>
        public int GetPreference(string key, string name, int defaultValue)
        {
            // Key "Receive" and name "Copies" are read as "Receive.Copies". A stored value is
            // converted with Convert.ToInt32.
            string propertyKey = key + "." + name;
            return Application.Current.Properties.ContainsKey(propertyKey)
                ? Convert.ToInt32(Application.Current.Properties[propertyKey])
                : defaultValue;
        }

        /// <summary>
        /// The serial field, with or without padding of the entry with zeros.
        /// </summary>
        public virtual Field CreateSerialField(DoAction proceed, FieldAction extraAction, bool canPrint, DoAction lookup, System.Collections.Generic.List<FieldAction> contextActions, DoAction post, bool needsPadding0, bool allowNextSerial = false)
        {
            // Builds the field with the overload that takes no padding flag, then sets the flag on
            // the result.
            Field serial = CreateSerialField(proceed, extraAction, canPrint, lookup, contextActions, post, allowNextSerial);
            serial.NeedPadding0 = needsPadding0;
            return serial;
        }

        public void SetPrintIcon(bool visible)
        {
            DesktopClient.SetPrintIcon(visible);
        }

        /// <summary>
        /// Takes no action
        /// </summary>
        public virtual Task Show_PalletType()
        {
            return Task.CompletedTask;
        }
    }
}
