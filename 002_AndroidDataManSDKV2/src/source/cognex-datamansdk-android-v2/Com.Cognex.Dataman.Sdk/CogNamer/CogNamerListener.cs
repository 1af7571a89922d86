/*
 * Binds the Java class CogNamerListener and declares its nested OnCogNamerPacketArrivedListener
 * interface. The interface has no members, so a managed implementer only needs a Java object
 * handle.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk.Cognamer
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/class[@name='CogNamerListener']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/CogNamerListener", DoNotGenerateAcw=true)]
	public partial class CogNamerListener : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer']/interface[@name='CogNamerListener.OnCogNamerPacketArrivedListener']"
		[Register ("com/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener", "", "Com.Cognex.Dataman.Sdk.Cognamer.CogNamerListener/IOnCogNamerPacketArrivedListenerInvoker")]
		public interface IOnCogNamerPacketArrivedListener : IJavaObject {
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// The first read looks the class up and stores it in java_class_handle; later reads reuse
		/// that handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/CogNamerListener", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CogNamerListener); }
		}

		/// <summary>
		/// Protected, so peers arise only from a Java reference, with transfer deciding who
		/// releases it.
		/// </summary>
		protected CogNamerListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
