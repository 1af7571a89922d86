/*
 * Managed wrapper for the Java ScannerUnavailableException, derived from AidcException and built
 * around an existing Java exception handle.
 */
using System;
using Android.Runtime;

namespace Com.Honeywell.Aidc {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='ScannerUnavailableException']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/ScannerUnavailableException", DoNotGenerateAcw=true)]
	public sealed class ScannerUnavailableException : global::Com.Honeywell.Aidc.AidcException {

		/// <summary>
		/// Internal constructor that takes an existing JNI reference and an ownership mode.
		/// </summary>
		internal ScannerUnavailableException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
