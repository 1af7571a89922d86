/*
 * Binds the Java SVG$Text class, a text container that is also a text root and carries a
 * transform. Transform reads and writes the Java field named transform directly, using a field ID
 * looked up once against class_ref instead of calling accessor methods. The n_SetTransform
 * callback lets Java calls to setTransform reach SetTransform on the managed object.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Text']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Text", DoNotGenerateAcw=true)]
		protected internal partial class Text : global::Com.Callenia.Androidsvg.SVG.TextPositionedContainer, global::Com.Callenia.Androidsvg.SVG.IHasTransform, global::Com.Callenia.Androidsvg.SVG.ITextRoot {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Text']/field[@name='transform']"
			[Register ("transform")]
			public global::Android.Graphics.Matrix Transform {
				// Each read fetches the field afresh, so a matrix replaced on the Java side is
				// seen on the next access.
				get {
					if (transform_jfieldId == IntPtr.Zero)
						transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
					// GetObjectField returns a local reference that GetObject takes over through
					// TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (JNIEnv.GetObjectField (Handle, transform_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (transform_jfieldId == IntPtr.Zero)
						transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");

					// The Matrix is passed as a temporary local reference. Deleting it in finally
					// does not clear the field, which holds its own reference once SetField has
					// run.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, transform_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Declared new so that this class caches its own Java class handle instead of sharing
			/// the base class's.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Text", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Text); }
			}

			/// <summary>
			/// Shared by all Text instances and resolved only on the first construction of an exact
			/// Text.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Text']/constructor[@name='SVG.Text' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Text () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A .NET subclass gets a Java object matching its own runtime type; only an
					// exact Text uses <init> on class_ref.
					if (GetType () != typeof (Text)) {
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
			/// Wraps an existing Java object; the transfer value decides whether this wrapper takes
			/// over the given reference.
			/// </summary>
			protected Text (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_setTransform_Landroid_graphics_Matrix_;
			static Delegate cb_setTransform_Landroid_graphics_Matrix_;
			/// <summary>
			/// Shared by the Transform getter and setter; whichever runs first fills it in.
			/// </summary>
			static IntPtr transform_jfieldId;

			/// <summary>
			/// Creates the callback delegate on the first request and returns the same one
			/// afterward.
			/// </summary>
			static Delegate GetSetTransform_Landroid_graphics_Matrix_Handler ()
			{
				if (cb_setTransform_Landroid_graphics_Matrix_ == null)
					cb_setTransform_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_SetTransform_Landroid_graphics_Matrix_);
				return cb_setTransform_Landroid_graphics_Matrix_;
			}

			static void n_SetTransform_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both handles are borrowed from the Java caller, so neither is transferred.
				global::Com.Callenia.Androidsvg.SVG.Text __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Text> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Matrix p0 = (global::Android.Graphics.Matrix)global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SetTransform (p0);
			}

		}
	}
}
