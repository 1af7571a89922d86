/*
 * Binds the Java class CogNamerDevice as a managed peer that is only made by wrapping an existing
 * Java handle.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk.Cognamer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamerDevice']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/CogNamerDevice", DoNotGenerateAcw=true)]
	public partial class CogNamerDevice : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first read and returns the cached value
				// afterwards, so the class is looked up once.
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/CogNamerDevice", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CogNamerDevice); }
		}

		protected CogNamerDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
