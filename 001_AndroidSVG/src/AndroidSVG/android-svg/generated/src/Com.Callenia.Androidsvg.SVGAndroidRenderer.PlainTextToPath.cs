/*
 * Wraps the Java class SVGAndroidRenderer$PlainTextToPath, a TextProcessor subclass that holds a
 * Path field textAsPath and float fields x and y. Its properties read and write these Java fields
 * in place. Java calls to doTextContainer(TextContainer) and processText(String) come in through
 * static n_ methods. Those methods find the managed wrapper and forward to DoTextContainer and
 * ProcessText, and the boolean result of DoTextContainer goes back to Java.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PlainTextToPath']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$PlainTextToPath", DoNotGenerateAcw=true)]
		public partial class PlainTextToPath : global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextProcessor {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PlainTextToPath']/field[@name='textAsPath']"
			[Register ("textAsPath")]
			public global::Android.Graphics.Path TextAsPath {
				// The field ID uses the object descriptor Landroid/graphics/Path; and is filled
				// once.
				get {
					if (textAsPath_jfieldId == IntPtr.Zero)
						textAsPath_jfieldId = JNIEnv.GetFieldID (class_ref, "textAsPath", "Landroid/graphics/Path;");
					// GetObjectField returns a new local reference to the Path that the field
					// points at.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, textAsPath_jfieldId);
					// TransferLocalRef lets the wrapper take over that local reference. The result
					// is the same Java Path object the field refers to, not a copy, so changes to
					// it show up in textAsPath.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Path> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (textAsPath_jfieldId == IntPtr.Zero)
						textAsPath_jfieldId = JNIEnv.GetFieldID (class_ref, "textAsPath", "Landroid/graphics/Path;");
					// SetField needs a JNI reference, so the managed Path is turned into a local
					// reference first.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, textAsPath_jfieldId, native_value);
					} finally {
						// The local reference is deleted in finally, so it is released even when
						// SetField throws; the Java field keeps its own reference to the Path.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr textAsPath_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PlainTextToPath']/field[@name='x']"
			[Register ("x")]
			public float X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "F");
					// Reads the live Java float on every access.
					return JNIEnv.GetFloatField (Handle, x_jfieldId);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "F");
					try {
						JNIEnv.SetField (Handle, x_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr x_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PlainTextToPath']/field[@name='y']"
			[Register ("y")]
			public float Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "F");
					return JNIEnv.GetFloatField (Handle, y_jfieldId);
				}
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "F");
					try {
						JNIEnv.SetField (Handle, y_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr y_jfieldId;

			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_FFLandroid_graphics_Path_;

			/// <summary>
			/// Wraps an existing Java object; the runtime uses it when Java hands one back.
			/// </summary>
			protected PlainTextToPath (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$PlainTextToPath", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PlainTextToPath); }
			}

			static Delegate cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_;
#pragma warning disable 0169
			/// <summary>
			/// Delegate for doTextContainer; it is a Func with a bool result because the Java
			/// method returns a boolean.
			/// </summary>
			static Delegate GetDoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_Handler ()
			{
				if (cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ == null)
					cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_);
				return cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_;
			}

			static bool n_DoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PlainTextToPath __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PlainTextToPath> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The TextContainer argument is wrapped without taking ownership, because the
				// reference belongs to the JNI frame.
				global::Com.Callenia.Androidsvg.SVG.TextContainer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The managed result goes back to Java unchanged, as the Java boolean.
				bool __ret = __this.DoTextContainer (p0);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_;

			static Delegate cb_processText_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetProcessText_Ljava_lang_String_Handler ()
			{
				if (cb_processText_Ljava_lang_String_ == null)
					cb_processText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ProcessText_Ljava_lang_String_);
				return cb_processText_Ljava_lang_String_;
			}

			static void n_ProcessText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PlainTextToPath __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PlainTextToPath> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Turns the Java string into a managed string before calling ProcessText.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ProcessText (p0);
			}
#pragma warning restore 0169

			static IntPtr id_processText_Ljava_lang_String_;

		}
	}
}
