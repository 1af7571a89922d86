using System;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Calculates the proper width needed to display the badge based on the length of the bound text.
	/// </summary>
	class BadgeWidthConverter : IValueConverter
	{
		readonly double baseWidth;
		const double widthRatio = .33;

		public BadgeWidthConverter (double baseWidth)
		{
			this.baseWidth = baseWidth;
		}

		#region IValueConverter implementation

		public object Convert (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string bindValue = value as string;
			// A null or single-character value keeps the base width.
			if (bindValue != null && bindValue.Length > 1) {
				// Each character after the first adds a third of the base width. For example, base
				// 20 with "123" gives 20 × 1.66 = 33.2.
				var newWidth = baseWidth * (1 + (widthRatio * (bindValue.Length - 1)));
				if (newWidth <= baseWidth) {
					return baseWidth;
				}
				return newWidth;
			}
			return baseWidth;
		}


		public object ConvertBack (object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException ();
		}

		#endregion
	}
}
