namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Activity receiving the scanner data.
	/// </summary>
	public enum ScannerActivity
	{
		/// <summary>
		/// Home is the only member and also the default, so an unset value means Home.
		/// </summary>
		Home = 0,
	}
}
