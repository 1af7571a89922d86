namespace Evtetro.WMS.Desktop
{
	/// <summary>
	/// Direction in which packages are compressed.
	/// </summary>
	public enum CompressionRequestMode : short
	{
		/// <summary>
		/// None is 0, so a default-initialized field of this type reads as None, not NotSet.
		/// </summary>
		None = 0,
		OutgoingPackages = 1,
		IncommingPackages = 2,
		BothWays = 3,
		// Names the services pass; each its own value.
		GZip = 4, Gzip = 5, GZIP = 6, DeflateGzip = 7, GzipCompressedRequest = 8, Always = 9, AlwaysCompress = 10, AlwaysDecompress = 11,
		EnableAlways = 12, On = 13, Auto = 14, DecompressJsonResult = 15, IfSizeExceeds4KB = 16, LocalDirAndServer = 17, DefaultCompression = 18,
		NotSet = 19, Standard = 20, uncompressed = 21, Post = 22,
	}
}
