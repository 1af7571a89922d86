namespace Evtetro.WMS.Desktop
{
	// Text helpers for addresses and speech.
	public static class Extension
	{
		// A '#' in a call's path would start the URL's fragment; sent escaped it reaches the server.
		public static string ReplacePoundsForUrl(string url) => (url ?? string.Empty).Replace("#", "%23");

		// Spoken character by character ("0001" is read "0 0 0 1", not "one").
		public static string FormatForChars(this string text) => string.Join(" ", (text ?? string.Empty).ToCharArray());
	}
}
