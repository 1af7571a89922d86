/*
 * Wraps the Java class SVGAndroidRenderer$PathConverter, which implements SVG.IPathInterface and
 * exposes an Android.Graphics.Path through getPath. Outgoing calls to getPath and close look up
 * their method IDs once and call the Java object, using nonvirtual dispatch when the instance is a
 * managed subclass. Incoming calls for getPath and the path commands moveTo, lineTo, quadTo,
 * cubicTo, arcTo and close arrive at the static n_ methods. Those methods find the managed wrapper
 * for the Java this and forward the call to its member. It has the same shape as
 * MarkerPositionCalculator and differs in what its getter returns.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PathConverter']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$PathConverter", DoNotGenerateAcw=true)]
		public partial class PathConverter : global::Java.Lang.Object, global::Com.Callenia.Androidsvg.SVG.IPathInterface {
			/// <summary>
			/// Class reference that class_ref caches for this type; it is separate from the one the
			/// outer renderer class keeps.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_Lcom_callenia_androidsvg_SVG_PathDefinition_;

			/// <summary>
			/// The runtime uses this to wrap a PathConverter that Java created; transfer decides
			/// who owns the incoming reference.
			/// </summary>
			protected PathConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					// Looked up only while java_class_handle is zero; the stored reference serves
					// every later lookup.
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$PathConverter", ref java_class_handle);
				}
			}

			/// <summary>
			/// Target class for nonvirtual calls made on behalf of managed subclasses.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PathConverter); }
			}

			static Delegate cb_getPath;
#pragma warning disable 0169
			/// <summary>
			/// Builds the getPath delegate once and returns the same instance on every later
			/// request.
			/// </summary>
			static Delegate GetGetPathHandler ()
			{
				if (cb_getPath == null)
					cb_getPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPath);
				return cb_getPath;
			}

			static IntPtr n_GetPath (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the existing managed wrapper for the Java this without taking over the
				// reference that the JNI frame owns.
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local reference to the managed Path's Java object, which Java
				// receives as the result of getPath.
				return JNIEnv.ToLocalJniHandle (__this.Path);
			}
#pragma warning restore 0169

			static IntPtr id_getPath;
			public virtual unsafe global::Android.Graphics.Path Path {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.PathConverter']/method[@name='getPath' and count(parameter)=0]"
				[Register ("getPath", "()Landroid/graphics/Path;", "GetGetPathHandler")]
				get {
					// Looked up with the descriptor ()Landroid/graphics/Path;, which means no
					// parameters and a Path result.
					if (id_getPath == IntPtr.Zero)
						id_getPath = JNIEnv.GetMethodID (class_ref, "getPath", "()Landroid/graphics/Path;");
					try {
						// Exact type: virtual call. Managed subclass: nonvirtual call on
						// ThresholdClass, so the Java getPath runs rather than re-entering the
						// override. TransferLocalRef lets the Path wrapper own the local reference
						// that the call returns.
						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Path> (JNIEnv.CallObjectMethod  (Handle, id_getPath), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Path> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPath", "()Landroid/graphics/Path;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			static Delegate cb_arcTo_FFFZZFF;
#pragma warning disable 0169
			/// <summary>
			/// Delegate for arcTo. After the two pointers, its parameters follow the Java order:
			/// float, float, float, boolean, boolean, float, float.
			/// </summary>
			static Delegate GetArcTo_FFFZZFFHandler ()
			{
				if (cb_arcTo_FFFZZFF == null)
					cb_arcTo_FFFZZFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, bool, bool, float, float>) n_ArcTo_FFFZZFF);
				return cb_arcTo_FFFZZFF;
			}

			static void n_ArcTo_FFFZZFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, bool p3, bool p4, float p5, float p6)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards all seven arguments unchanged.
				__this.ArcTo (p0, p1, p2, p3, p4, p5, p6);
			}
#pragma warning restore 0169

			static IntPtr id_arcTo_FFFZZFF;

			static Delegate cb_close;
#pragma warning disable 0169
			/// <summary>
			/// Delegate for close, which carries no arguments beyond the two pointers.
			/// </summary>
			static Delegate GetCloseHandler ()
			{
				if (cb_close == null)
					cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
				return cb_close;
			}

			static void n_Close (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Close ();
			}
#pragma warning restore 0169

			static IntPtr id_close;
			/// <summary>
			/// Outgoing close(): ()V means no parameters and no result, so nothing needs converting
			/// or releasing.
			/// </summary>
			[Register ("close", "()V", "GetCloseHandler")]
			public virtual unsafe void Close ()
			{
				if (id_close == IntPtr.Zero)
					id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
				try {
					// Same dispatch choice as Path, which keeps a managed override that calls
					// base.Close() from calling itself.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_close);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
				} finally {
				}
			}

			static Delegate cb_cubicTo_FFFFFF;
#pragma warning disable 0169
			/// <summary>
			/// Delegate for cubicTo, with six floats.
			/// </summary>
			static Delegate GetCubicTo_FFFFFFHandler ()
			{
				if (cb_cubicTo_FFFFFF == null)
					cb_cubicTo_FFFFFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float, float, float>) n_CubicTo_FFFFFF);
				return cb_cubicTo_FFFFFF;
			}

			static void n_CubicTo_FFFFFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, float p3, float p4, float p5)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.CubicTo (p0, p1, p2, p3, p4, p5);
			}
#pragma warning restore 0169

			static IntPtr id_cubicTo_FFFFFF;

			static Delegate cb_lineTo_FF;
#pragma warning disable 0169
			static Delegate GetLineTo_FFHandler ()
			{
				// Delegate for lineTo, with two floats.
				if (cb_lineTo_FF == null)
					cb_lineTo_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_LineTo_FF);
				return cb_lineTo_FF;
			}

			static void n_LineTo_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.LineTo (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_lineTo_FF;

			static Delegate cb_moveTo_FF;
#pragma warning disable 0169
			static Delegate GetMoveTo_FFHandler ()
			{
				// Delegate for moveTo, with two floats.
				if (cb_moveTo_FF == null)
					cb_moveTo_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_MoveTo_FF);
				return cb_moveTo_FF;
			}

			static void n_MoveTo_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.MoveTo (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_moveTo_FF;

			static Delegate cb_quadTo_FFFF;
#pragma warning disable 0169
			static Delegate GetQuadTo_FFFFHandler ()
			{
				// Delegate for quadTo, with four floats.
				if (cb_quadTo_FFFF == null)
					cb_quadTo_FFFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float>) n_QuadTo_FFFF);
				return cb_quadTo_FFFF;
			}

			static void n_QuadTo_FFFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, float p3)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.PathConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Forwards the four floats in Java's order.
				__this.QuadTo (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			static IntPtr id_quadTo_FFFF;

		}
	}
}
