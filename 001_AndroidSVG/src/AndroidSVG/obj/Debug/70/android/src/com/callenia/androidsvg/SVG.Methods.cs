/*
 * Exposes five float-returning methods of SVG.Length: three floatValue overloads plus the
 * axis-specific floatValueX and floatValueY. Each packs its arguments into JValues, makes a single
 * JNI float call and returns the result directly, with no local references to free. The overloads
 * share a Java name, so each keeps a separate cached ID keyed by its full signature.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		public partial class Length {

			/// <summary>
			/// This overload takes only a renderer, signature (SVGAndroidRenderer)F. Its ID field
			/// name encodes that signature, which keeps it apart from the two-argument form.
			/// </summary>
			[Register ("floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F", "GetFloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler")]
			public virtual unsafe float FloatValue (global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0)
			{
				if (id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == IntPtr.Zero)
					id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNIEnv.GetMethodID (class_ref, "floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F");
				// A managed subclass goes through ThresholdClass nonvirtually, so its override can
				// call base without recursing.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F"), new JValue (p0));
			}

			/// <summary>
			/// This overload takes a renderer plus a float, (SVGAndroidRenderer;F)F. JNI picks the
			/// overload only by this signature string, so it must match the Java declaration
			/// exactly or the lookup fails.
			/// </summary>
			[Register ("floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;F)F", "GetFloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_FHandler")]
			public virtual unsafe float FloatValue (global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0, float p1)
			{
				if (id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F == IntPtr.Zero)
					id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F = JNIEnv.GetMethodID (class_ref, "floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;F)F");
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValue", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;F)F"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// The float-only overload, (F)F, needs no renderer, only the float argument p0.
			/// </summary>
			[Register ("floatValue", "(F)F", "GetFloatValue_FHandler")]
			public virtual unsafe float FloatValue (float p0)
			{
				if (id_floatValue_F == IntPtr.Zero)
					id_floatValue_F = JNIEnv.GetMethodID (class_ref, "floatValue", "(F)F");
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_floatValue_F, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValue", "(F)F"), new JValue (p0));
			}

			/// <summary>
			/// floatValueX and floatValueY are separate Java methods, each with its own cached ID,
			/// though both take just the renderer.
			/// </summary>
			[Register ("floatValueX", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F", "GetFloatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler")]
			public virtual unsafe float FloatValueX (global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0)
			{
				if (id_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == IntPtr.Zero)
					id_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNIEnv.GetMethodID (class_ref, "floatValueX", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F");
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValueX", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F"), new JValue (p0));
			}

			[Register ("floatValueY", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F", "GetFloatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler")]
			public virtual unsafe float FloatValueY (global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0)
			{
				if (id_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == IntPtr.Zero)
					id_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNIEnv.GetMethodID (class_ref, "floatValueY", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F");
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValueY", "(Lcom/callenia/androidsvg/SVGAndroidRenderer;)F"), new JValue (p0));
			}
		}
	}
}
