namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Direction in which packages are compressed.
	/// </summary>
	public enum CompressionRequestMode : short
	{
		None = 0,
		OutgoingPackages = 1,
		IncommingPackages = 2,
		BothWays = 3,
	}
}
