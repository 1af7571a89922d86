/*
 * Binds the Java SVG$PolyLine element, whose only bound field here is a float array of points that
 * is read and written through JNI. The class reference, the constructor ID and the field ID are
 * looked up lazily and kept in statics that every instance shares. The constructor must run first,
 * so that Handle is set before Points is used.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.PolyLine']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$PolyLine", DoNotGenerateAcw=true)]
		protected internal class PolyLine : SVG.GraphicsElement
		{
			/// <summary>
			/// Declared new, so this class caches its own SVG$PolyLine class reference rather than
			/// sharing the handle of the base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$PolyLine", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PolyLine); }
			}

			/// <summary>
			/// Wraps a Java object that already exists; transfer says whether this wrapper takes
			/// over the given reference.
			/// </summary>
			protected PolyLine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.PolyLine']/constructor[@name='SVG.PolyLine' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected PolyLine ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Only an exact PolyLine uses id_ctor; a managed subclass is created through
					// its own registered Java type.
					if (GetType () != typeof (PolyLine)) {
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

			static IntPtr points_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.PolyLine']/field[@name='points']"
			[Register ("points")]
			public IList<float> Points {
				get {
					if (points_jfieldId == IntPtr.Zero)
						points_jfieldId = JNIEnv.GetFieldID (class_ref, "points", "[F");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, points_jfieldId);
					return JavaArray<float>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (points_jfieldId == IntPtr.Zero)
						points_jfieldId = JNIEnv.GetFieldID (class_ref, "points", "[F");
					// JavaArray<float>.ToLocalJniHandle gives a local reference to a Java float
					// array for the list, and the finally block frees that reference after the
					// field holds the array.
					IntPtr native_value = JavaArray<float>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, points_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}
	}
}
