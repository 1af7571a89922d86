/*
 * Exposes SVGAndroidRenderer.renderDocument and the methods of its nested helper classes to
 * managed code. These are path callbacks on MarkerPositionCalculator and PathConverter,
 * MarkerVector.add, and the processText and doTextContainer methods of the TextProcessor
 * hierarchy. Each method caches its JNI method ID in a static field on first use and then makes a
 * single JNI call. It chooses a virtual call for the bound type and a nonvirtual call on
 * ThresholdClass for managed subclasses. String arguments pass through a Java local reference
 * released in finally, while object and primitive arguments go straight into JValues.
 * TextProcessorInvoker is the one wrapper here that always calls virtually.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		/// <summary>
		/// Register maps this method to Java renderDocument(SVG, SVG$Box, PreserveAspectRatio,
		/// boolean) returning void. Because it is protected virtual, only the renderer and its
		/// subclasses can call it.
		/// </summary>
		[Register ("renderDocument", "(Lcom/callenia/androidsvg/SVG;Lcom/callenia/androidsvg/SVG$Box;Lcom/callenia/androidsvg/PreserveAspectRatio;Z)V", "GetRenderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_ZHandler")]
		protected virtual unsafe void RenderDocument (global::Com.Callenia.Androidsvg.SVG p0, global::Com.Callenia.Androidsvg.SVG.Box p1, global::Com.Callenia.Androidsvg.PreserveAspectRatio p2, bool p3)
		{
			// The lookup runs only while the cached ID is still zero, so its cost is paid once and
			// later calls skip GetMethodID on the bound-type path.
			if (id_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z == IntPtr.Zero)
				id_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z = JNIEnv.GetMethodID (class_ref, "renderDocument", "(Lcom/callenia/androidsvg/SVG;Lcom/callenia/androidsvg/SVG$Box;Lcom/callenia/androidsvg/PreserveAspectRatio;Z)V");
			// All four arguments are handles or a primitive, so nothing is allocated and no
			// finally block is needed. The else branch keeps a managed override that calls base
			// from recursing into itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderDocument", "(Lcom/callenia/androidsvg/SVG;Lcom/callenia/androidsvg/SVG$Box;Lcom/callenia/androidsvg/PreserveAspectRatio;Z)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		public partial class MarkerPositionCalculator {

			/// <summary>
			/// The signature (FFFZZFF)V means three floats, two booleans, then two floats,
			/// returning void. p0 to p6 are packed into JValues in exactly that order, so
			/// reordering the parameters would put values into the wrong JNI slots.
			/// </summary>
			[Register ("arcTo", "(FFFZZFF)V", "GetArcTo_FFFZZFFHandler")]
			public virtual unsafe void ArcTo (float p0, float p1, float p2, bool p3, bool p4, float p5, float p6)
			{
				if (id_arcTo_FFFZZFF == IntPtr.Zero)
					id_arcTo_FFFZZFF = JNIEnv.GetMethodID (class_ref, "arcTo", "(FFFZZFF)V");
				// On the bound type a plain virtual call lets Java choose the implementation for
				// the actual object.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_arcTo_FFFZZFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "arcTo", "(FFFZZFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
			}

			/// <summary>
			/// Takes six float arguments, (FFFFFF)V. As with the other path callbacks, nothing is
			/// allocated, so there is no try/finally.
			/// </summary>
			[Register ("cubicTo", "(FFFFFF)V", "GetCubicTo_FFFFFFHandler")]
			public virtual unsafe void CubicTo (float p0, float p1, float p2, float p3, float p4, float p5)
			{
				if (id_cubicTo_FFFFFF == IntPtr.Zero)
					id_cubicTo_FFFFFF = JNIEnv.GetMethodID (class_ref, "cubicTo", "(FFFFFF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_cubicTo_FFFFFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cubicTo", "(FFFFFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			}

			[Register ("lineTo", "(FF)V", "GetLineTo_FFHandler")]
			public virtual unsafe void LineTo (float p0, float p1)
			{
				if (id_lineTo_FF == IntPtr.Zero)
					id_lineTo_FF = JNIEnv.GetMethodID (class_ref, "lineTo", "(FF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_lineTo_FF, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "lineTo", "(FF)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// MoveTo and LineTo share the (FF)V signature but are separate Java methods, so each
			/// caches its ID in its own field. Mixing them up would call the wrong method.
			/// </summary>
			[Register ("moveTo", "(FF)V", "GetMoveTo_FFHandler")]
			public virtual unsafe void MoveTo (float p0, float p1)
			{
				if (id_moveTo_FF == IntPtr.Zero)
					id_moveTo_FF = JNIEnv.GetMethodID (class_ref, "moveTo", "(FF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_moveTo_FF, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "moveTo", "(FF)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Takes four float arguments, (FFFF)V, forwarded positionally like the other path
			/// methods of this class.
			/// </summary>
			[Register ("quadTo", "(FFFF)V", "GetQuadTo_FFFFHandler")]
			public virtual unsafe void QuadTo (float p0, float p1, float p2, float p3)
			{
				if (id_quadTo_FFFF == IntPtr.Zero)
					id_quadTo_FFFF = JNIEnv.GetMethodID (class_ref, "quadTo", "(FFFF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_quadTo_FFFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "quadTo", "(FFFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			}
		}

		public partial class MarkerVector {

			/// <summary>
			/// MarkerVector.add(float, float) forwards both floats unchanged. The name add is
			/// resolved against MarkerVector's Java class through class_ref.
			/// </summary>
			[Register ("add", "(FF)V", "GetAdd_FFHandler")]
			public virtual unsafe void Add (float p0, float p1)
			{
				if (id_add_FF == IntPtr.Zero)
					id_add_FF = JNIEnv.GetMethodID (class_ref, "add", "(FF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_add_FF, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(FF)V"), new JValue (p0), new JValue (p1));
			}
		}

		public partial class PathConverter {

			/// <summary>
			/// PathConverter exposes the same five path methods, with the same JNI signatures, as
			/// MarkerPositionCalculator. Each call here reaches PathConverter's own Java
			/// implementation.
			/// </summary>
			[Register ("arcTo", "(FFFZZFF)V", "GetArcTo_FFFZZFFHandler")]
			public virtual unsafe void ArcTo (float p0, float p1, float p2, bool p3, bool p4, float p5, float p6)
			{
				if (id_arcTo_FFFZZFF == IntPtr.Zero)
					id_arcTo_FFFZZFF = JNIEnv.GetMethodID (class_ref, "arcTo", "(FFFZZFF)V");
				// The booleans p3 and p4 travel as JNI booleans inside JValue, placed between the
				// float arguments as the signature requires.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_arcTo_FFFZZFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "arcTo", "(FFFZZFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5), new JValue (p6));
			}

			[Register ("cubicTo", "(FFFFFF)V", "GetCubicTo_FFFFFFHandler")]
			public virtual unsafe void CubicTo (float p0, float p1, float p2, float p3, float p4, float p5)
			{
				if (id_cubicTo_FFFFFF == IntPtr.Zero)
					id_cubicTo_FFFFFF = JNIEnv.GetMethodID (class_ref, "cubicTo", "(FFFFFF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_cubicTo_FFFFFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cubicTo", "(FFFFFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			}

			[Register ("lineTo", "(FF)V", "GetLineTo_FFHandler")]
			public virtual unsafe void LineTo (float p0, float p1)
			{
				if (id_lineTo_FF == IntPtr.Zero)
					id_lineTo_FF = JNIEnv.GetMethodID (class_ref, "lineTo", "(FF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_lineTo_FF, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "lineTo", "(FF)V"), new JValue (p0), new JValue (p1));
			}

			[Register ("moveTo", "(FF)V", "GetMoveTo_FFHandler")]
			public virtual unsafe void MoveTo (float p0, float p1)
			{
				if (id_moveTo_FF == IntPtr.Zero)
					id_moveTo_FF = JNIEnv.GetMethodID (class_ref, "moveTo", "(FF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_moveTo_FF, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "moveTo", "(FF)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// This is the last of PathConverter's path callbacks. Its four floats map one to one
			/// onto the Java quadTo parameters.
			/// </summary>
			[Register ("quadTo", "(FFFF)V", "GetQuadTo_FFFFHandler")]
			public virtual unsafe void QuadTo (float p0, float p1, float p2, float p3)
			{
				if (id_quadTo_FFFF == IntPtr.Zero)
					id_quadTo_FFFF = JNIEnv.GetMethodID (class_ref, "quadTo", "(FFFF)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_quadTo_FFFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "quadTo", "(FFFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			}
		}

		public partial class PlainTextDrawer {

			/// <summary>
			/// Overrides the abstract TextProcessor.ProcessText, so a caller holding a
			/// TextProcessor reaches PlainTextDrawer's Java processText through this method.
			/// </summary>
			[Register ("processText", "(Ljava/lang/String;)V", "GetProcessText_Ljava_lang_String_Handler")]
			public override unsafe void ProcessText (string p0)
			{
				if (id_processText_Ljava_lang_String_ == IntPtr.Zero)
					id_processText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "processText", "(Ljava/lang/String;)V");
				// The local reference is freed in finally, so an exception thrown by the Java
				// method does not leak it.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// A managed subclass of PlainTextDrawer lands in the else branch, so a base
					// call from its override reaches the Java code instead of coming back here.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_processText_Ljava_lang_String_, new JValue (native_p0));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processText", "(Ljava/lang/String;)V"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		public partial class PlainTextToPath {

			/// <summary>
			/// Uses the same string marshalling and dispatch as PlainTextDrawer.ProcessText, aimed
			/// at PlainTextToPath's Java method.
			/// </summary>
			[Register ("processText", "(Ljava/lang/String;)V", "GetProcessText_Ljava_lang_String_Handler")]
			public override unsafe void ProcessText (string p0)
			{
				if (id_processText_Ljava_lang_String_ == IntPtr.Zero)
					id_processText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "processText", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_processText_Ljava_lang_String_, new JValue (native_p0));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processText", "(Ljava/lang/String;)V"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		public partial class TextBoundsCalculator {

			/// <summary>
			/// TextBoundsCalculator's override of processText follows the same create-then-delete
			/// local reference path for its argument.
			/// </summary>
			[Register ("processText", "(Ljava/lang/String;)V", "GetProcessText_Ljava_lang_String_Handler")]
			public override unsafe void ProcessText (string p0)
			{
				if (id_processText_Ljava_lang_String_ == IntPtr.Zero)
					id_processText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "processText", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_processText_Ljava_lang_String_, new JValue (native_p0));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processText", "(Ljava/lang/String;)V"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		public abstract partial class TextProcessor {

			/// <summary>
			/// Takes an SVG$TextContainer and returns a Java boolean, which CallBooleanMethod
			/// converts to a C# bool. It is virtual rather than abstract, so subclasses may keep
			/// the Java behaviour.
			/// </summary>
			[Register ("doTextContainer", "(Lcom/callenia/androidsvg/SVG$TextContainer;)Z", "GetDoTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_Handler")]
			public virtual unsafe bool DoTextContainer (global::Com.Callenia.Androidsvg.SVG.TextContainer p0)
			{
				if (id_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ == IntPtr.Zero)
					id_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_ = JNIEnv.GetMethodID (class_ref, "doTextContainer", "(Lcom/callenia/androidsvg/SVG$TextContainer;)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_doTextContainer_Lcom_callenia_androidsvg_SVG_TextContainer_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doTextContainer", "(Lcom/callenia/androidsvg/SVG$TextContainer;)Z"), new JValue (p0));
			}
		}

		internal partial class TextProcessorInvoker {

			[Register ("processText", "(Ljava/lang/String;)V", "GetProcessText_Ljava_lang_String_Handler")]
			public override unsafe void ProcessText (string p0)
			{
				if (id_processText_Ljava_lang_String_ == IntPtr.Zero)
					id_processText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "processText", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// This call is always virtual, with no ThresholdType check, so JNI dispatches
					// to the processText of whatever Java class the wrapped object actually is.
					JNIEnv.CallVoidMethod (Handle, id_processText_Ljava_lang_String_, new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		public partial class TextWidthCalculator {

			/// <summary>
			/// TextWidthCalculator's processText override uses the same marshalling as the other
			/// TextProcessor subclasses.
			/// </summary>
			[Register ("processText", "(Ljava/lang/String;)V", "GetProcessText_Ljava_lang_String_Handler")]
			public override unsafe void ProcessText (string p0)
			{
				if (id_processText_Ljava_lang_String_ == IntPtr.Zero)
					id_processText_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "processText", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_processText_Ljava_lang_String_, new JValue (native_p0));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processText", "(Ljava/lang/String;)V"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
