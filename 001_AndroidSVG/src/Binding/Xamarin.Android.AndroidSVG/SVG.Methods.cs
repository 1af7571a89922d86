/*
 * Lets managed code call addChild on a Java object that is known only through the container
 * interface, caching the method ID on first call and always using Java virtual dispatch so that
 * the object's own implementation runs.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		internal partial class ISvgContainerInvoker {

			public unsafe void AddChild (global::Com.Callenia.Androidsvg.SVG.SvgObject p0)
			{
				if (id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == IntPtr.Zero)
					id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNIEnv.GetMethodID (class_ref, "addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V");
				JNIEnv.CallVoidMethod (Handle, id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_, new JValue (p0));
			}
		}
	}
}
