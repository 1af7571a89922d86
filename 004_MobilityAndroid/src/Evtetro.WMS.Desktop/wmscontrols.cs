using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Single row label. Single line label to attach converters for color coding, etc.
	/// </summary>
	public class SingleRowLabel : Label
	{
		/// <summary>
		/// It behaves exactly as a Label, but as its own type it can be targeted separately by
		/// styles.
		/// </summary>
		public SingleRowLabel ()
		{
		}
	}
}
