/*
 * Renders the app's date picker element on Android. It keeps a typed reference to the current
 * element and builds a DatePickerDialog whose OK button writes the chosen date and calls Done.
 * When the element allows a null date, a "Leave Blank" button calls Cancel. Both buttons first
 * unfocus the element and then wait 200 ms on a background task before acting on the main thread.
 */
using Android.App;
using Android.Content;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;
using Evtetro.WMS.Native;

namespace Evtetro.WMS.Desktop
{
    public class EvtetroDatePickerRenderer : DatePickerRenderer
    {
        protected Native.EvtetroDatePicker dp;
        public EvtetroDatePickerRenderer(Context context) : base(context) {}

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
                        
            if (e.OldElement != null)
            {
                this.dp = null;
            }

            if (e.NewElement != null)
            {
                // The as cast gives null for a plain DatePicker, and the dialog code dereferences
                // dp, so this renderer expects Native.EvtetroDatePicker elements.
                this.dp = e.NewElement as Native.EvtetroDatePicker;
            }
        }

        protected override DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
        {
            var dialog =  new DatePickerDialog(Context, (object o, DatePickerDialog.DateSetEventArgs e) =>
            {
                // After writing the date, the callback clears IsFocused from the renderer side so
                // the element's focus state matches the closed dialog.
                dp.Date = e.Date;
                ((Xamarin.Forms.IElementController)dp).SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, false);

            }, year, month, day);

                // Show dialog buttons
                dialog.SetButton((int)DialogButtonType.Positive, Context.Resources.GetString(Android.Resource.String.Ok), OnOk);
            // The negative button appears only for elements that allow a null date.
            if (dp.IsNullDateAllowed)
            {
                dialog.SetButton((int)DialogButtonType.Negative, "Leave Blank", OnCancel);
            }
            return dialog;
        }

        private void OnCancel(object sender, DialogClickEventArgs e)
        {
            this.dp.Unfocus();
            
            Task.Run(async () =>
            {
               await Task.Delay(200);

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    dp.Cancel();
                });

            });
        }

        private void OnOk(object sender, DialogClickEventArgs e)
        {
            this.dp.Unfocus();

            Task.Run(async () =>
            {
                await Task.Delay(200);

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    // sender is the dialog, so its DatePicker supplies the date on screen when OK
                    // was pressed.
                    dp.Date = ((DatePickerDialog)sender).DatePicker.DateTime;
                    dp.Done();
                });

            });
        }

    }
}
