using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Controls the visibility of the badge based on whether or not to bind has a value.
	/// </summary>
	class BadgeVisibleValueConverter : IValueConverter
	{
		#region IValueConverter implementation

		public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException ();
		}


		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string bindValue = value as string;

			// The badge shows only for a non-empty string whose NullToZeroInt value is above zero.
			// A non-string value hides it.
			return !string.IsNullOrEmpty (bindValue) && bindValue.NullToZeroInt () > 0;
		}

		#endregion
	}
}
