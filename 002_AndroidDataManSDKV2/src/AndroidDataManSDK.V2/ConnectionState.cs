/*
 * Exposes the Java enum constants CONNECTED and DISCONNECTED of
 * com.cognex.dataman.sdk.ConnectionState as static C# properties. Each getter looks up its JNI
 * field ID once, reads the static field on every access, and wraps the returned local reference as
 * a managed ConnectionState peer.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='ConnectionState']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/ConnectionState", DoNotGenerateAcw=true)]
	public sealed partial class ConnectionState : global::Java.Lang.Enum {

		static IntPtr CONNECTED_jfieldId;
		[Register ("CONNECTED")]
		public static global::Com.Cognex.Dataman.Sdk.ConnectionState Connected {
			get {
				// A zero ID means the field has not been looked up yet; after the first lookup the
				// cached ID is reused.
				if (CONNECTED_jfieldId == IntPtr.Zero)
					CONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CONNECTED", "Lcom/cognex/dataman/sdk/ConnectionState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CONNECTED_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, so this getter does
				// not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DISCONNECTED_jfieldId;
		[Register ("DISCONNECTED")]
		public static global::Com.Cognex.Dataman.Sdk.ConnectionState Disconnected {
			get {
				if (DISCONNECTED_jfieldId == IntPtr.Zero)
					DISCONNECTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISCONNECTED", "Lcom/cognex/dataman/sdk/ConnectionState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DISCONNECTED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass looks the class up once and stores its handle in java_class_handle for
				// later calls.
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/ConnectionState", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConnectionState); }
		}

		internal ConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
