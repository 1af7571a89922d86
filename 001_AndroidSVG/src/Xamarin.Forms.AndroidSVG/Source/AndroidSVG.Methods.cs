/*
 * Forwards addChild from the gradient element wrapper to Java, caching the method ID on first use
 * and choosing virtual or non-virtual JNI dispatch by whether the runtime type is the wrapper
 * itself or a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		protected internal partial class GradientElement {

			[Register ("addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V", "GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler")]
			public virtual unsafe void AddChild (global::Com.Callenia.Androidsvg.SVG.SvgObject p0)
			{
				if (id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == IntPtr.Zero)
					id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNIEnv.GetMethodID (class_ref, "addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V");
				// A managed subclass takes the non-virtual path, so calling base from its override
				// reaches Java's addChild and does not loop back into itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V"), new JValue (p0));
			}
		}
	}
}
