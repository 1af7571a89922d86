/*
 * Wraps a Java DmccResponse object so managed code can read its text payload and its binary data.
 * Each accessor looks up its instance method ID once into a static field, calls that method on
 * this object's Java handle, and converts the returned local reference into a .NET string or byte
 * array.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DmccResponse", DoNotGenerateAcw=true)]
	public partial class DmccResponse : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/DmccResponse", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DmccResponse); }
		}

		/// <summary>
		/// Protected handle constructor through which a Java DmccResponse is wrapped as a C# peer.
		/// </summary>
		protected DmccResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getPayLoad;
		public unsafe string PayLoad {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getPayLoad' and count(parameter)=0]"
			[Register ("getPayLoad", "()Ljava/lang/String;", "")]
			get {
				if (id_getPayLoad == IntPtr.Zero)
					id_getPayLoad = JNIEnv.GetMethodID (class_ref, "getPayLoad", "()Ljava/lang/String;");
				// GetString converts the returned java.lang.String handle into a .NET string and
				// takes over its local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getPayLoad), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getBinaryData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DmccResponse']/method[@name='getBinaryData' and count(parameter)=0]"
		[Register ("getBinaryData", "()[B", "")]
		public unsafe byte[] GetBinaryData ()
		{
			if (id_getBinaryData == IntPtr.Zero)
				id_getBinaryData = JNIEnv.GetMethodID (class_ref, "getBinaryData", "()[B");
			// GetArray converts the Java byte[] into a managed byte array of element type byte
			// and, with TransferLocalRef, takes over the local reference.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBinaryData), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
