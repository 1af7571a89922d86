/*
 * Lets managed code create and use Java LibConfig objects through JNI, exposing a Debug constant
 * and caching the Java class reference that construction relies on.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='LibConfig']"
	[Register ("com/callenia/androidsvg/LibConfig", DoNotGenerateAcw=true)]
	public class LibConfig : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='LibConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		/// <summary>
		/// Global class reference, zero until class_ref first calls FindClass.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/callenia/androidsvg/LibConfig", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LibConfig); }
		}

		protected LibConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='LibConfig']/constructor[@name='LibConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public LibConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set before this body runs means the Java object already exists, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java object of its own Java type, so it is created by
				// runtime type instead of LibConfig's <init>.
				if (GetType () != typeof (LibConfig)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is looked up once and reused.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static IntPtr id_ctor;
	}
}
