/*
 * Wraps the Java class SVGAndroidRenderer$TextBoundsCalculator, a TextProcessor subclass, and lets
 * Java reach the managed DoTextContainer and ProcessText on it through two static entry points. It
 * adds no properties or outgoing calls of its own. It holds only the JNI class lookup, the
 * dispatch thresholds and the two incoming handlers.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.TextBoundsCalculator']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$TextBoundsCalculator", DoNotGenerateAcw=true)]
		public partial class TextBoundsCalculator : global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextProcessor {
			/// <summary>
			/// Class reference for this subclass, filled on the first read of class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_FF;

			protected TextBoundsCalculator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$TextBoundsCalculator", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// ThresholdType is this class, so any managed type derived from it counts as a
			/// subclass when the dispatch choice is made.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TextBoundsCalculator); }
			}

			static Delegate cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the doTextContainer delegate once; its Func type ends in bool to carry the
			/// Java boolean result back.
			/// </summary>
			static Delegate GetDoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_Handler ()
			{
				if (cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ == null)
					cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_);
				return cb_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_;
			}

			static bool n_DoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextBoundsCalculator __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextBoundsCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The TextContainer is wrapped with DoNotTransfer, which leaves the JNI frame as
				// owner of its reference.
				global::Com.Callenia.Androidsvg.SVG.TextContainer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.DoTextContainer (p0);
				// Returns the result of DoTextContainer as it is to the Java caller.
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
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextBoundsCalculator __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.TextBoundsCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the Java string argument into a managed string for ProcessText.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ProcessText (p0);
			}
#pragma warning restore 0169

			static IntPtr id_processText_Ljava_lang_String_;

		}
	}
}
