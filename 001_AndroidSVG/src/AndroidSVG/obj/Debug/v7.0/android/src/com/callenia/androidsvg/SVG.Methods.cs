/*
 * Binds SVG.Box.union, which passes another Box by its Java handle and returns void. It uses the
 * usual cached method ID and threshold-type dispatch.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		public partial class Box {

			[Register ("union", "(Lcom/callenia/androidsvg/SVG$Box;)V", "GetUnion_Lcom_callenia_androidsvg_SVG_Box_Handler")]
			public virtual unsafe void Union (global::Com.Callenia.Androidsvg.SVG.Box p0)
			{
				if (id_union_Lcom_callenia_androidsvg_SVG_Box_ == IntPtr.Zero)
					id_union_Lcom_callenia_androidsvg_SVG_Box_ = JNIEnv.GetMethodID (class_ref, "union", "(Lcom/callenia/androidsvg/SVG$Box;)V");
				// The else branch serves managed subclasses of Box, calling the Java union
				// nonvirtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_union_Lcom_callenia_androidsvg_SVG_Box_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "union", "(Lcom/callenia/androidsvg/SVG$Box;)V"), new JValue (p0));
			}
		}
	}
}
