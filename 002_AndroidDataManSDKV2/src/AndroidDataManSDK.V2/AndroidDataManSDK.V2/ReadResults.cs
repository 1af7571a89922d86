/*
 * Wraps a Java result collection with a count and access to single results by index. Count and
 * GetResultAt each cache their method ID on first use and then call Java on every access. Neither
 * member is virtual, so both always go through Java virtual dispatch on the object's Handle, with
 * no ThresholdType branch.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResults']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReadResults", DoNotGenerateAcw=true)]
	public partial class ReadResults : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass takes java_class_handle by ref, so the class looked up on first use can be
		/// kept for later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReadResults", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ReadResults); }
		}

		protected ReadResults (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getCount;
		public unsafe int Count {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResults']/method[@name='getCount' and count(parameter)=0]"
			[Register ("getCount", "()I", "")]
			get {
				// The ID is looked up once. After that the getter makes only the CallIntMethod
				// call.
				if (id_getCount == IntPtr.Zero)
					id_getCount = JNIEnv.GetMethodID (class_ref, "getCount", "()I");
				// The cast selects the Handle of Java.Lang.Object. The count is read fresh from
				// Java each time the getter runs and is never stored here.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getCount);
			}
		}

		static IntPtr id_getResultAt_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResults']/method[@name='getResultAt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getResultAt", "(I)Lcom/cognex/mobile/barcode/sdk/ReadResult;", "")]
		public unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult GetResultAt (int p0)
		{
			if (id_getResultAt_I == IntPtr.Zero)
				id_getResultAt_I = JNIEnv.GetMethodID (class_ref, "getResultAt", "(I)Lcom/cognex/mobile/barcode/sdk/ReadResult;");
			// This one-element argument array lives on the stack, which is why the method is
			// unsafe. The array goes away when the method returns, so nothing needs freeing.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The index goes to Java as given, so GetResultAt(2) sends the int 2. GetObject adopts
			// the returned local reference through TransferLocalRef.
			return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getResultAt_I, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
