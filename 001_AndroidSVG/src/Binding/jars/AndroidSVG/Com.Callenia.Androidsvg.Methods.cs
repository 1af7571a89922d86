/*
 * Exposes setTransform, which takes an Android Matrix, on three element wrappers and on one
 * interface invoker, and each passes the matrix straight to the Java method of that name. The
 * three class versions are virtual and choose between virtual and non-virtual JNI dispatch by
 * comparing the runtime type with ThresholdType. The invoker has no such check and always
 * dispatches virtually. Every version caches its method ID on first call.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		protected internal abstract partial class GraphicsElement {

			[Register ("setTransform", "(Landroid/graphics/Matrix;)V", "GetSetTransform_Landroid_graphics_Matrix_Handler")]
			public virtual unsafe void SetTransform (global::Android.Graphics.Matrix p0)
			{
				if (id_setTransform_Landroid_graphics_Matrix_ == IntPtr.Zero)
					id_setTransform_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "setTransform", "(Landroid/graphics/Matrix;)V");
				// Example: on a plain wrapper GetType() equals ThresholdType and Java picks the
				// implementation. On an instance of a managed subclass the types differ, so the
				// Java method declared on ThresholdClass runs directly.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTransform_Landroid_graphics_Matrix_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTransform", "(Landroid/graphics/Matrix;)V"), new JValue (p0));
			}
		}

		protected internal partial class Group {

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

		internal partial class IHasTransformInvoker {

			public unsafe void SetTransform (global::Android.Graphics.Matrix p0)
			{
				if (id_setTransform_Landroid_graphics_Matrix_ == IntPtr.Zero)
					id_setTransform_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "setTransform", "(Landroid/graphics/Matrix;)V");
				// There is no ThresholdType branch here, so the Java object's own implementation
				// of the interface method always handles the call.
				JNIEnv.CallVoidMethod (Handle, id_setTransform_Landroid_graphics_Matrix_, new JValue (p0));
			}
		}

		protected internal partial class Image {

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
	}
}
