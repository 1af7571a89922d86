/*
 * Binds two methods of SVG's nested classes: Text.setTransform, which hands an
 * android.graphics.Matrix to Java, and TextContainer.addChild, which overrides a base AddChild.
 * Both cache their method ID on first use and choose virtual or nonvirtual dispatch by runtime
 * type.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		protected internal partial class Text {

			/// <summary>
			/// The Matrix is an Android framework type whose Java handle goes directly into a
			/// JValue. No local reference is made here, so nothing needs freeing.
			/// </summary>
			[Register ("setTransform", "(Landroid/graphics/Matrix;)V", "GetSetTransform_Landroid_graphics_Matrix_Handler")]
			public virtual unsafe void SetTransform (global::Android.Graphics.Matrix p0)
			{
				if (id_setTransform_Landroid_graphics_Matrix_ == IntPtr.Zero)
					id_setTransform_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "setTransform", "(Landroid/graphics/Matrix;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTransform_Landroid_graphics_Matrix_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransform", "(Landroid/graphics/Matrix;)V"), new JValue (p0));
			}
		}

		public partial class TextContainer {

			/// <summary>
			/// Because this overrides AddChild, a TextContainer held as its base type still reaches
			/// the Java addChild of SVG$TextContainer.
			/// </summary>
			[Register ("addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V", "GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler")]
			public override unsafe void AddChild (global::Com.Callenia.Androidsvg.SVG.SvgObject p0)
			{
				if (id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == IntPtr.Zero)
					id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNIEnv.GetMethodID (class_ref, "addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V"), new JValue (p0));
			}
		}
	}
}
