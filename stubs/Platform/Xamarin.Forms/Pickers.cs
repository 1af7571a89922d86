// Stand-in for Xamarin.Forms (Core): the date picker (its date is picked in the dialog that its Android
// renderer opens when it gets the focus) and the switch, with their change events.
using System;

namespace Xamarin.Forms
{
	public class DateChangedEventArgs : EventArgs
	{
		public DateChangedEventArgs (DateTime oldDate, DateTime newDate) { OldDate = oldDate; NewDate = newDate; }
		public DateTime OldDate { get; }
		public DateTime NewDate { get; }
	}

	public class ToggledEventArgs : EventArgs
	{
		public ToggledEventArgs (bool value) { Value = value; }
		public bool Value { get; }
	}

	public class DatePicker : View
	{
		public static readonly BindableProperty DateProperty = BindableProperty.Create (nameof (Date), typeof (DateTime), typeof (DatePicker), DateTime.Today, BindingMode.TwoWay,
			(b, o, n) => ((DatePicker) b).DateSelected?.Invoke (b, new DateChangedEventArgs ((DateTime) o, (DateTime) n)));

		public DateTime Date { get => (DateTime) GetValue (DateProperty); set => SetValue (DateProperty, value.Date); }
		public string Format { get; set; } = "d";
		public Color TextColor { get; set; } = Color.Default;
		public string FontFamily { get; set; }

		public event EventHandler<DateChangedEventArgs> DateSelected;
	}

	public class Switch : View
	{
		public static readonly BindableProperty IsToggledProperty = BindableProperty.Create (nameof (IsToggled), typeof (bool), typeof (Switch), false, BindingMode.TwoWay,
			(b, o, n) => ((Switch) b).Toggled?.Invoke (b, new ToggledEventArgs ((bool) n)));

		public bool IsToggled { get => (bool) GetValue (IsToggledProperty); set => SetValue (IsToggledProperty, value); }

		public event EventHandler<ToggledEventArgs> Toggled;
	}
}
