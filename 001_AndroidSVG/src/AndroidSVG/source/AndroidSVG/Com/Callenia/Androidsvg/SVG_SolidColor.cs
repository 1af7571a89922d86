/*
 * Binds the Java SVG$SolidColor element, which also implements the SVG container interface, and
 * exposes two of its fields, Current and solidOpacity, both typed as SVG$Length on the Java side.
 * As in the other element wrappers, the class reference, the constructor ID and the field IDs are
 * cached in statics on first use. Each property then reads or writes the Java field on the object
 * behind Handle.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SolidColor']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SolidColor", DoNotGenerateAcw=true)]
		protected internal partial class SolidColor : SVG.SvgElementBase, SVG.ISvgContainer
		{
			/// <summary>
			/// Kept for this class through new, so FindClass here resolves and caches
			/// SVG$SolidColor rather than a base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SolidColor", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected SolidColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SolidColor']/constructor[@name='SVG.SolidColor' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SolidColor ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle bound during base construction means the Java object already exists, so
				// no second one is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Only an exact SolidColor uses id_ctor; a subclass is built through its own
					// registered Java type.
					if (GetType () != typeof (SolidColor)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// The field name is the capitalised Current, and GetFieldID matches names case by
			/// case, so the string must stay exactly as written.
			/// </summary>
			static IntPtr Current_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SolidColor']/field[@name='Current']"
			[Register ("Current")]
			public SVG.Length Current {
				get {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, Current_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "Lcom/callenia/androidsvg/SVG$Length;");
					// The local reference for the new value lives only for the SetField call and
					// is deleted in finally.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, Current_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr solidOpacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SolidColor']/field[@name='solidOpacity']"
			[Register ("solidOpacity")]
			public SVG.Length SolidOpacity {
				// solidOpacity is read the same way as Current: a field ID cached on first use,
				// then a direct read of the SVG$Length object from the Java field.
				get {
					if (solidOpacity_jfieldId == IntPtr.Zero)
						solidOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "solidOpacity", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, solidOpacity_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (solidOpacity_jfieldId == IntPtr.Zero)
						solidOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "solidOpacity", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, solidOpacity_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_getChildren;
			static IntPtr id_getChildren;
			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			static IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
		}
	}
}
