/*
 * Wraps the Java class SVGAndroidRenderer, the outer type of nested wrappers such as
 * RendererState, TextProcessor and PathConverter. It gives managed subclasses protected access to
 * four Java getters: current font size, current font x-height, current viewport in user units and
 * DPI. Each getter looks up its method ID once and is called with virtual or nonvirtual dispatch.
 * Incoming handlers let a managed subclass override those getters and renderDocument(SVG, Box,
 * PreserveAspectRatio, boolean). Method IDs and delegates are static and shared by all instances.
 */
using Android.Runtime;
using System;
using Java.Interop;


namespace Com.Callenia.Androidsvg {
	[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer", DoNotGenerateAcw=true)]
	public partial class SVGAndroidRenderer : global::Java.Lang.Object {
		/// <summary>
		/// Class reference for the outer class; the nested classes keep their own handles.
		/// </summary>
		internal static IntPtr java_class_handle;

		static IntPtr id_ctor_Landroid_graphics_Canvas_Lcom_callenia_androidsvg_SVG_Box_F;

		/// <summary>
		/// Wraps an existing Java renderer from its handle; no Java constructor runs here.
		/// </summary>
		protected SVGAndroidRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				// Looked up only while java_class_handle is zero, then served from it.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target of nonvirtual calls when the object is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SVGAndroidRenderer); }
		}

		static Delegate cb_getCurrentFontSize;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for getCurrentFontSize, which returns a float; it is created on the first
		/// request.
		/// </summary>
		static Delegate GetGetCurrentFontSizeHandler ()
		{
			if (cb_getCurrentFontSize == null)
				cb_getCurrentFontSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetCurrentFontSize);
			return cb_getCurrentFontSize;
		}

		/// <summary>
		/// Lets Java reach a managed override of CurrentFontSize; the float goes back to Java as it
		/// is.
		/// </summary>
		static float n_GetCurrentFontSize (IntPtr jnienv, IntPtr native__this)
		{
			SVGAndroidRenderer __this = global::Java.Lang.Object.GetObject<SVGAndroidRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentFontSize;
		}
#pragma warning restore 0169

		static IntPtr id_getCurrentFontSize;
		/// <summary>
		/// Protected, so only subclasses read it. The descriptor ()F means no parameters and a
		/// float result.
		/// </summary>
		protected virtual unsafe float CurrentFontSize {
			[Register ("getCurrentFontSize", "()F", "GetGetCurrentFontSizeHandler")]
			get {
				if (id_getCurrentFontSize == IntPtr.Zero)
					id_getCurrentFontSize = JNIEnv.GetMethodID (class_ref, "getCurrentFontSize", "()F");
				try {
					// For a managed subclass, a virtual call would come back into its own
					// override, so base.CurrentFontSize would recurse; the nonvirtual call on
					// ThresholdClass runs the Java getter. The method ID for that branch is looked
					// up on each call rather than taken from id_getCurrentFontSize.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getCurrentFontSize);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentFontSize", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_getCurrentFontXHeight;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for getCurrentFontXHeight, with the same float-returning shape as the font size
		/// delegate.
		/// </summary>
		static Delegate GetGetCurrentFontXHeightHandler ()
		{
			if (cb_getCurrentFontXHeight == null)
				cb_getCurrentFontXHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetCurrentFontXHeight);
			return cb_getCurrentFontXHeight;
		}

		static float n_GetCurrentFontXHeight (IntPtr jnienv, IntPtr native__this)
		{
			SVGAndroidRenderer __this = global::Java.Lang.Object.GetObject<SVGAndroidRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentFontXHeight;
		}
#pragma warning restore 0169

		static IntPtr id_getCurrentFontXHeight;
		protected virtual unsafe float CurrentFontXHeight {
			[Register ("getCurrentFontXHeight", "()F", "GetGetCurrentFontXHeightHandler")]
			get {
				if (id_getCurrentFontXHeight == IntPtr.Zero)
					id_getCurrentFontXHeight = JNIEnv.GetMethodID (class_ref, "getCurrentFontXHeight", "()F");
				try {
					// Same virtual or nonvirtual choice as CurrentFontSize.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getCurrentFontXHeight);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentFontXHeight", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_getCurrentViewPortInUserUnits;
#pragma warning disable 0169
		static Delegate GetGetCurrentViewPortInUserUnitsHandler ()
		{
			if (cb_getCurrentViewPortInUserUnits == null)
				cb_getCurrentViewPortInUserUnits = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentViewPortInUserUnits);
			return cb_getCurrentViewPortInUserUnits;
		}

		static IntPtr n_GetCurrentViewPortInUserUnits (IntPtr jnienv, IntPtr native__this)
		{
			SVGAndroidRenderer __this = global::Java.Lang.Object.GetObject<SVGAndroidRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed Box into a new local reference, which Java takes as the return
			// value.
			return JNIEnv.ToLocalJniHandle (__this.CurrentViewPortInUserUnits);
		}
#pragma warning restore 0169

		static IntPtr id_getCurrentViewPortInUserUnits;
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVG.Box CurrentViewPortInUserUnits {
			[Register ("getCurrentViewPortInUserUnits", "()Lcom/callenia/androidsvg/SVG$Box;", "GetGetCurrentViewPortInUserUnitsHandler")]
			get {
				if (id_getCurrentViewPortInUserUnits == IntPtr.Zero)
					id_getCurrentViewPortInUserUnits = JNIEnv.GetMethodID (class_ref, "getCurrentViewPortInUserUnits", "()Lcom/callenia/androidsvg/SVG$Box;");
				try {
					// TransferLocalRef hands the returned local Box reference to the wrapper,
					// which then owns it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentViewPortInUserUnits), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentViewPortInUserUnits", "()Lcom/callenia/androidsvg/SVG$Box;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getDPI;
#pragma warning disable 0169
		static Delegate GetGetDPIHandler ()
		{
			if (cb_getDPI == null)
				cb_getDPI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetDPI);
			return cb_getDPI;
		}

		/// <summary>
		/// Java calls to getDPI on a managed subclass end here.
		/// </summary>
		static float n_GetDPI (IntPtr jnienv, IntPtr native__this)
		{
			SVGAndroidRenderer __this = global::Java.Lang.Object.GetObject<SVGAndroidRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DPI;
		}
#pragma warning restore 0169

		static IntPtr id_getDPI;
		/// <summary>
		/// DPI is a float read from the Java renderer on each access, with nothing cached on the
		/// managed side.
		/// </summary>
		protected virtual unsafe float DPI {
			[Register ("getDPI", "()F", "GetGetDPIHandler")]
			get {
				if (id_getDPI == IntPtr.Zero)
					id_getDPI = JNIEnv.GetMethodID (class_ref, "getDPI", "()F");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getDPI);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDPI", "()F"));
				} finally {
				}
			}
		}

		static Delegate cb_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for renderDocument: after the two pointers come three object references and a
		/// boolean, with no result.
		/// </summary>
		static Delegate GetRenderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_ZHandler ()
		{
			if (cb_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z == null)
				cb_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_RenderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z);
			return cb_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z;
		}

		static void n_RenderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Com.Callenia.Androidsvg.SVGAndroidRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each object argument is wrapped with DoNotTransfer, so the wrappers do not own the
			// references the JNI frame passed in.
			global::Com.Callenia.Androidsvg.SVG p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Callenia.Androidsvg.SVG.Box p1 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Callenia.Androidsvg.PreserveAspectRatio p2 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The arguments reach RenderDocument in Java's order: document, box, aspect ratio,
			// then the boolean.
			__this.RenderDocument (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_renderDocument_Lcom_callenia_androidsvg_SVG_Lcom_callenia_androidsvg_SVG_Box_Lcom_callenia_androidsvg_PreserveAspectRatio_Z;

	}
}
