/*
 * Binds the Java SVG$TextPositionedContainer class and exposes its dx and dy fields, which are
 * Java List objects, as .NET IList values. Each accessor looks up its field ID once and then reads
 * or writes the field on the object's handle. The parameterless constructor either creates a Java
 * object matching the runtime type or uses the cached <init> ID for an exact instance. The other
 * constructor wraps an existing handle.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPositionedContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextPositionedContainer", DoNotGenerateAcw=true)]
		protected internal partial class TextPositionedContainer : global::Com.Callenia.Androidsvg.SVG.TextContainer {

			/// <summary>
			/// Static field IDs, zero until first looked up, then shared by every instance.
			/// </summary>
			static IntPtr dx_jfieldId;
			static IntPtr dy_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPositionedContainer']/field[@name='dx']"
			[Register ("dx")]
			public global::System.Collections.IList Dx {
				get {
					if (dx_jfieldId == IntPtr.Zero)
						dx_jfieldId = JNIEnv.GetFieldID (class_ref, "dx", "Ljava/util/List;");
					// JavaList.FromJniHandle presents the Java list as an IList and takes over the
					// local reference returned by GetObjectField.
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.GetObjectField (Handle, dx_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (dx_jfieldId == IntPtr.Zero)
						dx_jfieldId = JNIEnv.GetFieldID (class_ref, "dx", "Ljava/util/List;");

					// JavaList.ToLocalJniHandle yields a local Java reference for the given IList,
					// which is deleted after SetField whether or not the call succeeds.
					IntPtr local_value = JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, dx_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPositionedContainer']/field[@name='dy']"
			[Register ("dy")]
			public global::System.Collections.IList Dy {
				get {
					if (dy_jfieldId == IntPtr.Zero)
						dy_jfieldId = JNIEnv.GetFieldID (class_ref, "dy", "Ljava/util/List;");
					// Reads dy the same way as Dx, through its own cached field ID.
					return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.GetObjectField (Handle, dy_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (dy_jfieldId == IntPtr.Zero)
						dy_jfieldId = JNIEnv.GetFieldID (class_ref, "dy", "Ljava/util/List;");

					IntPtr local_value = JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, dy_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Declared new so this class keeps its own cached Java class handle apart from
			/// TextContainer's.
			/// </summary>
			internal new static IntPtr java_class_handle;

			/// <summary>
			/// Resolved on the first construction of an exact TextPositionedContainer and reused
			/// afterward.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPositionedContainer']/constructor[@name='SVG.TextPositionedContainer' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected TextPositionedContainer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means a Java object is already bound, so
				// construction stops early.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Subclasses create their Java object from the runtime .NET type instead of
					// using this class's <init>.
					if (GetType () != typeof (TextPositionedContainer)) {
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
			/// Wraps an existing Java object without creating one; ownership follows the transfer
			/// value.
			/// </summary>
			protected TextPositionedContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}
	}
}
