/*
 * Maps a bool binding to the color name "Green" for true and "Black" for false.
 */
using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	public class BooleanToColorNameGreenBlackConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null or non-bool value makes this cast throw.
			if (((bool)value) == true) {
				return "Green";
			} else {
				return "Black";
			}
		}

		public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Converting back always gives null.
			return null;
		}
	}
}
