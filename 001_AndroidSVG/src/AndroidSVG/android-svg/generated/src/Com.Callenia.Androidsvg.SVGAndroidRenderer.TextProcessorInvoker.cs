/*
 * Concrete wrapper registered under the same Java class as the abstract TextProcessor, so the
 * runtime has a type it can create for TextProcessor handles that come from Java.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.TextProcessor']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$TextProcessor", DoNotGenerateAcw=true)]
		internal partial class TextProcessorInvoker : SVGAndroidRenderer.TextProcessor {

			/// <summary>
			/// Passes the handle and its ownership mode straight to TextProcessor.
			/// </summary>
			public TextProcessorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			protected override global::System.Type ThresholdType {
				get { return typeof (TextProcessorInvoker); }
			}

			static IntPtr id_processText_Ljava_lang_String_;
		}
	}
}
