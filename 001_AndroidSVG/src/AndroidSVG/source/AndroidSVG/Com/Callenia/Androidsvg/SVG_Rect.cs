/*
 * Binds the Java SVG$Rect element, so C# can read and set its position, its size and its corner
 * radii, each held as an SVG$Length object in a Java field. Each property passes straight through
 * to the Java object: it caches its field ID on first use, then reads or writes the field on the
 * object behind Handle. Field IDs and the class reference are statics shared by all instances. The
 * constructor must have created the Java object before any property is touched.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Rect", DoNotGenerateAcw=true)]
		protected internal class Rect : SVG.GraphicsElement
		{
			/// <summary>
			/// Declared new, so Rect caches its own SVG$Rect class reference apart from the one
			/// GraphicsElement keeps.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Rect", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Rect); }
			}

			/// <summary>
			/// Used when a Java Rect already exists and only a managed wrapper is needed; the base
			/// stores the handle as transfer directs.
			/// </summary>
			protected Rect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/constructor[@name='SVG.Rect' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Rect ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Creation is skipped when a handle was already bound during base construction.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass is created through its own Java type and signature, so
					// Java can reach its overrides; only an exact Rect uses id_ctor.
					if (GetType () != typeof (Rect)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// FinishCreateInstance runs the Java constructor after SetHandle, so the
						// wrapper is already bound if that constructor calls back into managed
						// code.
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
			/// Static, so one lookup serves every Rect; a value of zero means the ID has not been
			/// looked up yet.
			/// </summary>
			static IntPtr height_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='height']"
			[Register ("height")]
			public SVG.Length Height {
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					// GetObjectField returns a new local reference on each call, and GetObject
					// takes it over through TransferLocalRef.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, height_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					// The value's Java object is stored by reference, and the local reference made
					// for this call is deleted in finally even when SetField throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, height_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// rx and ry are the corner radius fields of an SVG rect; they follow the same read and
			/// write steps as height.
			/// </summary>
			static IntPtr rx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='rx']"
			[Register ("rx")]
			public SVG.Length Rx {
				get {
					if (rx_jfieldId == IntPtr.Zero)
						rx_jfieldId = JNIEnv.GetFieldID (class_ref, "rx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, rx_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (rx_jfieldId == IntPtr.Zero)
						rx_jfieldId = JNIEnv.GetFieldID (class_ref, "rx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, rx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr ry_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='ry']"
			[Register ("ry")]
			public SVG.Length Ry {
				get {
					if (ry_jfieldId == IntPtr.Zero)
						ry_jfieldId = JNIEnv.GetFieldID (class_ref, "ry", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, ry_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (ry_jfieldId == IntPtr.Zero)
						ry_jfieldId = JNIEnv.GetFieldID (class_ref, "ry", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, ry_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Width, x and y each keep a separate static field ID; an ID must not be shared
			/// between fields even though they use the same descriptor text.
			/// </summary>
			static IntPtr width_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='width']"
			[Register ("width")]
			public SVG.Length Width {
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, width_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr x_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='x']"
			[Register ("x")]
			public SVG.Length X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, x_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr y_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Rect']/field[@name='y']"
			[Register ("y")]
			public SVG.Length Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					// Each get reads the Java field at that moment, so a Length assigned on the
					// Java side is seen on the next read.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, y_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}
	}
}
