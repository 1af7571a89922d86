/*
 * Managed wrapper for the Java ScannerNotClaimedException, derived from AidcException and built
 * around an existing Java exception handle.
 */
using System;
using Android.Runtime;

namespace Com.Honeywell.Aidc {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='ScannerNotClaimedException']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/ScannerNotClaimedException", DoNotGenerateAcw=true)]
	public sealed class ScannerNotClaimedException : global::Com.Honeywell.Aidc.AidcException {

		/// <summary>
		/// Internal constructor that takes an existing JNI reference and an ownership mode.
		/// </summary>
		internal ScannerNotClaimedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
