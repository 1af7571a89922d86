/*
 * Binds the Java class com.cognex.dataman.sdk.cognamer.records.CogNamerRecord as a managed peer
 * with class lookup, threshold overrides and a handle constructor.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Records
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='CogNamerRecord']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/records/CogNamerRecord", DoNotGenerateAcw=true)]
	public partial class CogNamerRecord : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/records/CogNamerRecord", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CogNamerRecord); }
		}

		/// <summary>
		/// Protected handle constructor through which an existing Java CogNamerRecord is wrapped;
		/// transfer says whether the reference is taken over or borrowed.
		/// </summary>
		protected CogNamerRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
