/*
 * Binds the Java class com.cognex.mobile.barcode.sdk.resultcollector.SimpleResult as a managed
 * peer with class lookup, threshold overrides and a handle constructor.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='SimpleResult']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/SimpleResult", DoNotGenerateAcw=true)]
	public partial class SimpleResult : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/resultcollector/SimpleResult", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleResult); }
		}

		/// <summary>
		/// Protected handle constructor through which an existing Java SimpleResult is wrapped;
		/// transfer says whether the reference is taken over or borrowed.
		/// </summary>
		protected SimpleResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
