/*
 * A Label that always uses the FontAwesome font family, with named glyph strings in Icon to use as
 * its Text.
 */
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// FontAwesome icon. Sets the font to FontAwesome and provides convenient Icon constants.
	/// </summary>
	public class FontAwesomeIcon : Label
	{
		public const string Typeface = "FontAwesome";

		public FontAwesomeIcon ()
		{
			this.FontFamily = Typeface;
		}

		/// <summary>
		/// A call with no arguments picks the parameterless constructor; this one runs only when a
		/// string, possibly null, is passed.
		/// </summary>
		public FontAwesomeIcon (string fontAwesomeIcon = null)
		{
			this.FontFamily = Typeface;
			this.Text = fontAwesomeIcon;
		}

		public static class Icon
		{
			/// <summary>
			/// Each value is a private-use code point that shows as an icon only in the FontAwesome
			/// font.
			/// </summary>
			public static readonly string Gear = "\uF013";
			public static readonly string Globe = "\uF0AC";
			public static readonly string CaretLeft = "\uF0D9";
			public static readonly string CaretRight = "\uF0DA";
			public static readonly string ExclamationCircle = "\uF06A";
			public static readonly string Exclamation = "\uF12A";
			public static readonly string EmptySquare = "\uF096";
			public static readonly string Checkmark = "\uF046";
		}
	}
}
