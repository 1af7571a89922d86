/*
 * Binds the Java class com.cognex.mobile.barcode.sdk.resultcollector.ResultCollector and declares
 * its nested ResultCollectorListener interface, which has no members on the C# side. The class
 * offers class lookup, the threshold overrides and a handle constructor, so the C# type serves to
 * wrap and pass a Java ResultCollector handle.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ResultCollector']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector", DoNotGenerateAcw=true)]
	public partial class ResultCollector : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/interface[@name='ResultCollector.ResultCollectorListener']"
		[Register ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector$ResultCollectorListener", "", "Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector/IResultCollectorListenerInvoker")]
		public interface IResultCollectorListener : IJavaObject {
		}

		/// <summary>
		/// Holds the class handle that FindClass caches on first access to class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/resultcollector/ResultCollector", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ResultCollector); }
		}

		protected ResultCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
