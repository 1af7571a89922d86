/*
 * Wraps the Java class SVGAndroidRenderer$PathTextDrawer, a subclass of PlainTextDrawer, and
 * routes Java calls to processText(String) to the managed ProcessText.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PathTextDrawer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$PathTextDrawer", DoNotGenerateAcw=true)]
		public partial class PathTextDrawer : global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PlainTextDrawer {
			/// <summary>
			/// Class reference for PathTextDrawer; it hides the inherited class_ref, so lookups
			/// made here resolve against this class.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_Landroid_graphics_Path_FF;

			/// <summary>
			/// Passes the reference and its ownership mode up through PlainTextDrawer and
			/// TextProcessor.
			/// </summary>
			protected PathTextDrawer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$PathTextDrawer", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PathTextDrawer); }
			}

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
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathTextDrawer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathTextDrawer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is read into a managed string; DoNotTransfer leaves the caller's
				// reference alone.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// ProcessText is abstract in TextProcessor, so this call reaches whichever managed
				// override the object has.
				__this.ProcessText (p0);
			}
#pragma warning restore 0169

			static IntPtr id_processText_Ljava_lang_String_;

		}
	}
}
