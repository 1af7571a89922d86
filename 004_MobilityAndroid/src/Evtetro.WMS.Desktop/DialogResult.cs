namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Result of a dialog.
	/// </summary>
	public enum DialogResult
	{
		/// <summary>
		/// None = 0 is default(DialogResult), so an unset result reads as None.
		/// </summary>
		None = 0,
		OK = 1,
		Cancel = 2,
		Abort = 3,
		Retry = 4,
		Ignore = 5,
		Yes = 6,
		No = 7,
	}
}
