/*
 * Lets Java code call the managed Length methods FloatValue, FloatValueX and FloatValueY. Each n_
 * method receives raw JNI environment and object handles, turns them into managed wrappers with
 * GetObject, forwards to the instance method and returns its float unchanged. Each Get...Handler
 * method builds a delegate over one n_ method through JNINativeWrapper.CreateDelegate the first
 * time it is asked, stores it in a static field, and hands back that same delegate on later calls.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		public partial class Length : global::Java.Lang.Object, global::Java.Lang.ICloneable
		{

			/// <summary>
			/// Bridges FloatValue(renderer). DoNotTransfer leaves both incoming JNI references
			/// owned by the Java caller, so neither wrapper releases them. The returned value is
			/// exactly what the managed method computes.
			/// </summary>
			static float n_FloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				float __ret = __this.FloatValue (p0);
				return __ret;
			}

			/// <summary>
			/// The Func shape (env, this, renderer, float, returning float) must match
			/// n_FloatValue_..._F parameter for parameter, or the delegate cannot be built over it.
			/// Once cb_ is set, the null check skips creation and the cached delegate is reused.
			/// </summary>
			private static Delegate GetFloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_FHandler ()
			{
				if (cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F == null)
					cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, float>) n_FloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F);
				return cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F;
			}

			/// <summary>
			/// Like the one-argument renderer bridge, but the extra float p1 is a JNI primitive, so
			/// it is passed straight to FloatValue(renderer, p1) without any handle conversion.
			/// </summary>
			static float n_FloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				float __ret = __this.FloatValue (p0, p1);
				return __ret;
			}

			/// <summary>
			/// Serves the overload without a renderer, so its Func drops the renderer IntPtr and
			/// keeps only env, this and one float.
			/// </summary>
			private static Delegate GetFloatValue_FHandler ()
			{
				if (cb_floatValue_F == null)
					cb_floatValue_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_FloatValue_F);
				return cb_floatValue_F;
			}

			/// <summary>
			/// Only the Length itself needs wrapping here, because the float argument arrives as a
			/// plain value.
			/// </summary>
			static float n_FloatValue_F (IntPtr jnienv, IntPtr native__this, float p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				float __ret = __this.FloatValue (p0);
				return __ret;
			}

			/// <summary>
			/// FloatValueX and FloatValueY use the same cache-then-return pattern, each with a
			/// three-IntPtr Func that returns a float.
			/// </summary>
			private static Delegate GetFloatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler ()
			{
				if (cb_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == null)
					cb_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_FloatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_);
				return cb_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_;
			}

			/// <summary>
			/// Wraps both handles without taking ownership and returns FloatValueX(renderer) for
			/// this Length.
			/// </summary>
			static float n_FloatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				float __ret = __this.FloatValueX (p0);
				return __ret;
			}

			private static Delegate GetFloatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler ()
			{
				if (cb_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == null)
					cb_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_FloatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_);
				return cb_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_;
			}

			/// <summary>
			/// Mirror of the X bridge that calls FloatValueY, so the renderer decides the vertical
			/// result.
			/// </summary>
			static float n_FloatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
				float __ret = __this.FloatValueY (p0);
				return __ret;
			}

		}
	}
}
