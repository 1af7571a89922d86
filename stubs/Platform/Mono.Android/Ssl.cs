// Stand-in for Mono.Android's Javax.Net.Ssl: the host name verifier that an app can put in place of
// HttpsURLConnection's default one. The default verifier accepts a host name only for a session
// that was opened to that host.
using Android.Runtime;

namespace Javax.Net.Ssl
{
	public interface ISSLSession : IJavaObject
	{
		string PeerHost { get; }
	}

	public interface IHostnameVerifier : IJavaObject
	{
		bool Verify (string hostname, ISSLSession session);
	}

	public class HttpsURLConnection : Java.Lang.Object
	{
		public static IHostnameVerifier DefaultHostnameVerifier { get; set; } = new DefaultVerifier ();

		sealed class DefaultVerifier : Java.Lang.Object, IHostnameVerifier
		{
			public bool Verify (string hostname, ISSLSession session) =>
				session != null && !string.IsNullOrEmpty (hostname) && string.Equals (hostname, session.PeerHost, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
