namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Mode of an application.
	/// </summary>
	public enum ApplicationMode
	{
		/// <summary>
		/// All is zero, so it is the default of an unset ApplicationMode.
		/// </summary>
		All = 0,
		OneByOne = 1,
		Stateless = 2,
	}
}
