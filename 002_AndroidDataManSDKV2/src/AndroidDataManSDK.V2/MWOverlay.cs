/*
 * Wraps a Java Android view class through JNI so that C# code can construct it, subclass it, read
 * and write its static drawing settings, and call its static methods that add, pause, locate and
 * remove the overlay. Every member resolves its JNI field or method ID on first use and caches it
 * in a static IntPtr. Class lookup goes through class_ref, which caches the Java class handle in
 * java_class_handle. Arguments are packed into stack-allocated JValue arrays, and GC.KeepAlive
 * holds managed arguments until the Java call returns. OnDraw is bridged both ways: Java reaches
 * managed overrides through n_OnDraw, and managed code reaches the Java implementation through
 * OnDraw. Two nested wrappers expose the constants of Java enums.
 */
using System;
using Android;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.App;
using Android.Hardware.Camera2;
using Android.Content;

namespace Com.Valtetix {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']"
	[global::Android.Runtime.Register ("com/valtetix/MWOverlay", DoNotGenerateAcw=true)]
	public class MWOverlay : global::Android.Views.View {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='blinkingLineAlpha']"
		[Register ("blinkingLineAlpha")]
		public static float BlinkingLineAlpha {
			// Reads the Java static float on every access and keeps no managed copy, so it always
			// shows the current Java-side value, including changes made from Java.
			get {
				// A zero ID means the field has not been resolved yet; after the first lookup,
				// later calls reuse the cached ID and skip the lookup cost.
				if (blinkingLineAlpha_jfieldId == IntPtr.Zero)
					blinkingLineAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineAlpha", "F");
				return JNIEnv.GetStaticFloatField (class_ref, blinkingLineAlpha_jfieldId);
			}
			// Writes straight into the Java static field, so the new value is shared by every
			// instance of the Java class in the process, not only by one overlay.
			set {
				if (blinkingLineAlpha_jfieldId == IntPtr.Zero)
					blinkingLineAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineAlpha", "F");
				JNIEnv.SetStaticField (class_ref, blinkingLineAlpha_jfieldId, value);
			}
		}

		/// <summary>
		/// Holds the cached JNI field ID for blinkingLineAlpha; it is shared by the getter and the
		/// setter, so whichever runs first resolves it.
		/// </summary>
		static IntPtr blinkingLineAlpha_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='blinkingLineColor']"
		[Register ("blinkingLineColor")]
		public static int BlinkingLineColor {
			// "I" is the JNI signature for a 32-bit Java int, which maps directly onto the C# int
			// returned here.
			get {
				if (blinkingLineColor_jfieldId == IntPtr.Zero)
					blinkingLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineColor", "I");
				return JNIEnv.GetStaticIntField (class_ref, blinkingLineColor_jfieldId);
			}
			// Stores the int exactly as given; no range or format check happens on the managed
			// side.
			set {
				if (blinkingLineColor_jfieldId == IntPtr.Zero)
					blinkingLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineColor", "I");
				JNIEnv.SetStaticField (class_ref, blinkingLineColor_jfieldId, value);
			}
		}

		static IntPtr blinkingLineColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='blinkingLineWidth']"
		[Register ("blinkingLineWidth")]
		public static float BlinkingLineWidth {
			// Same lazy lookup-then-read pattern as the other float settings, with "F" as the JNI
			// type signature for float.
			get {
				if (blinkingLineWidth_jfieldId == IntPtr.Zero)
					blinkingLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineWidth", "F");
				return JNIEnv.GetStaticFloatField (class_ref, blinkingLineWidth_jfieldId);
			}
			set {
				if (blinkingLineWidth_jfieldId == IntPtr.Zero)
					blinkingLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingLineWidth", "F");
				JNIEnv.SetStaticField (class_ref, blinkingLineWidth_jfieldId, value);
			}
		}

		static IntPtr blinkingLineWidth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='blinkingSpeed']"
		[Register ("blinkingSpeed")]
		public static float BlinkingSpeed {
			// Each read crosses into Java; code that reads this in a tight loop pays one JNI call
			// per access.
			get {
				if (blinkingSpeed_jfieldId == IntPtr.Zero)
					blinkingSpeed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingSpeed", "F");
				return JNIEnv.GetStaticFloatField (class_ref, blinkingSpeed_jfieldId);
			}
			// Assigning only stores the field; no Java method runs as part of the write.
			set {
				if (blinkingSpeed_jfieldId == IntPtr.Zero)
					blinkingSpeed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "blinkingSpeed", "F");
				JNIEnv.SetStaticField (class_ref, blinkingSpeed_jfieldId, value);
			}
		}

		static IntPtr blinkingSpeed_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='isAttached']"
		[Register ("isAttached")]
		public static bool IsAttached {
			// "Z" is the JNI signature for a Java boolean, which JNIEnv converts to and from a C#
			// bool.
			get {
				if (isAttached_jfieldId == IntPtr.Zero)
					isAttached_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isAttached", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, isAttached_jfieldId);
			}
			// Overwrites the Java flag directly, without running any Java method; whatever Java
			// code reads it later sees the new value.
			set {
				if (isAttached_jfieldId == IntPtr.Zero)
					isAttached_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isAttached", "Z");
				JNIEnv.SetStaticField (class_ref, isAttached_jfieldId, value);
			}
		}

		static IntPtr isAttached_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='isBlinkingLineVisible']"
		[Register ("isBlinkingLineVisible")]
		public static bool IsBlinkingLineVisible {
			// Reads the Java flag fresh on each access, like the other static settings.
			get {
				if (isBlinkingLineVisible_jfieldId == IntPtr.Zero)
					isBlinkingLineVisible_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isBlinkingLineVisible", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, isBlinkingLineVisible_jfieldId);
			}
			set {
				if (isBlinkingLineVisible_jfieldId == IntPtr.Zero)
					isBlinkingLineVisible_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isBlinkingLineVisible", "Z");
				JNIEnv.SetStaticField (class_ref, isBlinkingLineVisible_jfieldId, value);
			}
		}

		static IntPtr isBlinkingLineVisible_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='isViewportVisible']"
		[Register ("isViewportVisible")]
		public static bool IsViewportVisible {
			// Boolean setting read through the same cached-ID pattern, with its own cache field.
			get {
				if (isViewportVisible_jfieldId == IntPtr.Zero)
					isViewportVisible_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isViewportVisible", "Z");
				return JNIEnv.GetStaticBooleanField (class_ref, isViewportVisible_jfieldId);
			}
			set {
				if (isViewportVisible_jfieldId == IntPtr.Zero)
					isViewportVisible_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "isViewportVisible", "Z");
				JNIEnv.SetStaticField (class_ref, isViewportVisible_jfieldId, value);
			}
		}

		static IntPtr isViewportVisible_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='locationLineColor']"
		[Register ("locationLineColor")]
		public static int LocationLineColor {
			// Int setting backed by a Java static field; the getter returns the raw stored int.
			get {
				if (locationLineColor_jfieldId == IntPtr.Zero)
					locationLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "locationLineColor", "I");
				return JNIEnv.GetStaticIntField (class_ref, locationLineColor_jfieldId);
			}
			set {
				if (locationLineColor_jfieldId == IntPtr.Zero)
					locationLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "locationLineColor", "I");
				JNIEnv.SetStaticField (class_ref, locationLineColor_jfieldId, value);
			}
		}

		static IntPtr locationLineColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='locationLineWidth']"
		[Register ("locationLineWidth")]
		public static float LocationLineWidth {
			// Float setting; the first access from either the getter or the setter resolves the
			// shared ID.
			get {
				if (locationLineWidth_jfieldId == IntPtr.Zero)
					locationLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "locationLineWidth", "F");
				return JNIEnv.GetStaticFloatField (class_ref, locationLineWidth_jfieldId);
			}
			set {
				if (locationLineWidth_jfieldId == IntPtr.Zero)
					locationLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "locationLineWidth", "F");
				JNIEnv.SetStaticField (class_ref, locationLineWidth_jfieldId, value);
			}
		}

		static IntPtr locationLineWidth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='viewportAlpha']"
		[Register ("viewportAlpha")]
		public static float ViewportAlpha {
			// Float setting read through its own cached field ID.
			get {
				if (viewportAlpha_jfieldId == IntPtr.Zero)
					viewportAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportAlpha", "F");
				return JNIEnv.GetStaticFloatField (class_ref, viewportAlpha_jfieldId);
			}
			set {
				if (viewportAlpha_jfieldId == IntPtr.Zero)
					viewportAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportAlpha", "F");
				JNIEnv.SetStaticField (class_ref, viewportAlpha_jfieldId, value);
			}
		}

		static IntPtr viewportAlpha_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='viewportLineAlpha']"
		[Register ("viewportLineAlpha")]
		public static float ViewportLineAlpha {
			// Float setting read through its own cached field ID, separate from the viewport alpha
			// above.
			get {
				if (viewportLineAlpha_jfieldId == IntPtr.Zero)
					viewportLineAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineAlpha", "F");
				return JNIEnv.GetStaticFloatField (class_ref, viewportLineAlpha_jfieldId);
			}
			set {
				if (viewportLineAlpha_jfieldId == IntPtr.Zero)
					viewportLineAlpha_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineAlpha", "F");
				JNIEnv.SetStaticField (class_ref, viewportLineAlpha_jfieldId, value);
			}
		}

		static IntPtr viewportLineAlpha_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='viewportLineColor']"
		[Register ("viewportLineColor")]
		public static int ViewportLineColor {
			// Int setting read through its own cached field ID.
			get {
				if (viewportLineColor_jfieldId == IntPtr.Zero)
					viewportLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineColor", "I");
				return JNIEnv.GetStaticIntField (class_ref, viewportLineColor_jfieldId);
			}
			set {
				if (viewportLineColor_jfieldId == IntPtr.Zero)
					viewportLineColor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineColor", "I");
				JNIEnv.SetStaticField (class_ref, viewportLineColor_jfieldId, value);
			}
		}

		static IntPtr viewportLineColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/field[@name='viewportLineWidth']"
		[Register ("viewportLineWidth")]
		public static float ViewportLineWidth {
			// Float setting read through its own cached field ID.
			get {
				if (viewportLineWidth_jfieldId == IntPtr.Zero)
					viewportLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineWidth", "F");
				return JNIEnv.GetStaticFloatField (class_ref, viewportLineWidth_jfieldId);
			}
			set {
				if (viewportLineWidth_jfieldId == IntPtr.Zero)
					viewportLineWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewportLineWidth", "F");
				JNIEnv.SetStaticField (class_ref, viewportLineWidth_jfieldId, value);
			}
		}

		static IntPtr viewportLineWidth_jfieldId;
		/// <summary>
		/// Cached handle to the Java class; it starts at zero and is filled by FindClass through
		/// the ref argument on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in this class resolves against this handle, so the Java
		/// class name here must match the names in the Register attributes.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/valtetix/MWOverlay", ref java_class_handle);
			}
		}

		/// <summary>
		/// OnDraw compares against ThresholdType and calls through ThresholdClass to tell an exact
		/// instance of this class apart from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MWOverlay); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether the wrapper
		/// takes ownership of the passed reference.
		/// </summary>
		protected MWOverlay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/constructor[@name='MWOverlay' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MWOverlay (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this peer, so creating a
			// second Java instance here would leave one of them without a partner.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java constructor that takes a Context and returns void.
			const string __id = "(Landroid/content/Context;)V";
			// The argument block lives on the stack only for the duration of this constructor,
			// which is long enough because each JNI call below consumes it synchronously.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For a managed subclass, the instance is created from the subclass's own Java type so
			// that Java-side virtual calls such as onDraw are routed back to managed overrides.
			if (GetType () != typeof (MWOverlay)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), __id, __args),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split into two steps so that Handle is already set before the Java
				// constructor runs; any callback made during construction can then find this peer.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
				return;
			}

			// For the exact type, the <init> method ID is resolved once and cached in
			// id_ctor_Landroid_content_Context_.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
			// Keeps the Context wrapper reachable until the Java constructor has finished using
			// its handle.
			global::System.GC.KeepAlive (p0);
		}

		static IntPtr id_ctor_Landroid_content_Context_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/method[@name='addOverlay' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.view.View']]"
		[Register ("addOverlay", "(Landroid/content/Context;Landroid/view/View;)Lcom/valtetix/MWOverlay;", "")]
		public static unsafe global::Com.Valtetix.MWOverlay AddOverlay (global::Android.Content.Context p0, global::Android.Views.View p1)
		{
			// Static factory that takes a Context and a View and returns the Java result wrapped
			// as an MWOverlay.
			if (id_addOverlay_Landroid_content_Context_Landroid_view_View_ == IntPtr.Zero)
				id_addOverlay_Landroid_content_Context_Landroid_view_View_ = JNIEnv.GetStaticMethodID (class_ref, "addOverlay", "(Landroid/content/Context;Landroid/view/View;)Lcom/valtetix/MWOverlay;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef gives the wrapper ownership of the returned local reference; a zero
			// handle from Java gives null.
			global::Com.Valtetix.MWOverlay __ret = global::Java.Lang.Object.GetObject<global::Com.Valtetix.MWOverlay> (JNIEnv.CallStaticObjectMethod  (class_ref, id_addOverlay_Landroid_content_Context_Landroid_view_View_, __args), JniHandleOwnership.TransferLocalRef);
			// Both arguments are kept alive past the call, because only their raw handles were
			// passed in the JValue block.
			global::System.GC.KeepAlive (p0);
			global::System.GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_addOverlay_Landroid_content_Context_Landroid_view_View_;

		/// <summary>
		/// Cached delegate for the native onDraw entry point; holding it in a static field keeps it
		/// from being collected while Java still holds its function pointer.
		/// </summary>
		static Delegate cb_onDraw_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the Register attribute on OnDraw, and
		/// calls it when it registers the native methods of a managed subclass.
		/// </summary>
		static Delegate GetOnDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onDraw_Landroid_graphics_Canvas_ == null)
				cb_onDraw_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDraw_Landroid_graphics_Canvas_);
			return cb_onDraw_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Entry point Java calls for onDraw; it maps the raw this and canvas handles to managed
		/// wrappers and makes a virtual call, so a managed override runs.
		/// </summary>
		static void n_OnDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because these references belong to the calling JNI frame and
			// must not be released by the wrapper.
			global::Com.Valtetix.MWOverlay __this = global::Java.Lang.Object.GetObject<global::Com.Valtetix.MWOverlay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDraw (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the exact-type path of OnDraw.
		/// </summary>
		static IntPtr id_onDraw_Landroid_graphics_Canvas_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/method[@name='onDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("onDraw", "(Landroid/graphics/Canvas;)V", "GetOnDraw_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void OnDraw (Android.Graphics.Canvas p0)
		{
			// The ID is resolved against class_ref once and reused only when the object's type is
			// exactly MWOverlay.
			if (id_onDraw_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_onDraw_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "onDraw", "(Landroid/graphics/Canvas;)V");

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// For an exact instance, a normal virtual Java call is enough; for a subclass, a
			// virtual call would reach the Java subclass, which routes back into the managed
			// override. A base.OnDraw call from that override would then recurse without end, so
			// the else branch calls the Java implementation non-virtually.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onDraw_Landroid_graphics_Canvas_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDraw", "(Landroid/graphics/Canvas;)V"), __args);
			// Keeps the Canvas wrapper alive until Java has finished drawing with its handle.
			global::System.GC.KeepAlive (p0);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/method[@name='removeOverlay' and count(parameter)=0]"
		[Register ("removeOverlay", "()V", "")]
		public static void RemoveOverlay ()
		{
			// Static, parameterless Java call; it needs no argument block and no KeepAlive.
			if (id_removeOverlay == IntPtr.Zero)
				id_removeOverlay = JNIEnv.GetStaticMethodID (class_ref, "removeOverlay", "()V");
			JNIEnv.CallStaticVoidMethod (class_ref, id_removeOverlay);
		}

		static IntPtr id_removeOverlay;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/method[@name='setPaused' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[Register ("setPaused", "(Landroid/content/Context;Z)V", "")]
		public static unsafe void SetPaused (global::Android.Content.Context p0, bool p1)
		{
			// Resolves the static setPaused(Context, boolean) method once before calling it.
			if (id_setPaused_Landroid_content_Context_Z == IntPtr.Zero)
				id_setPaused_Landroid_content_Context_Z = JNIEnv.GetStaticMethodID (class_ref, "setPaused", "(Landroid/content/Context;Z)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The bool is passed by value as a JNI boolean, so only the Context needs GC.KeepAlive
			// afterward.
			__args [1] = new JValue (p1);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setPaused_Landroid_content_Context_Z, __args);
			global::System.GC.KeepAlive (p0);
		}

		static IntPtr id_setPaused_Landroid_content_Context_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay']/method[@name='showLocation' and count(parameter)=3 and parameter[1][@type='android.graphics.PointF[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("showLocation", "([Landroid/graphics/PointF;II)V", "")]
		public static unsafe void ShowLocation (global::Android.Graphics.PointF[] p0, int p1, int p2)
		{
			// Resolves showLocation, which takes a PointF array and two ints, once.
			if (id_showLocation_arrayLandroid_graphics_PointF_II == IntPtr.Zero)
				id_showLocation_arrayLandroid_graphics_PointF_II = JNIEnv.GetStaticMethodID (class_ref, "showLocation", "([Landroid/graphics/PointF;II)V");
			// Copies the managed array into a new Java array, since JNI calls cannot take the C#
			// array directly.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				JNIEnv.CallStaticVoidMethod (class_ref, id_showLocation_arrayLandroid_graphics_PointF_II, __args);
			} finally {
				// The copy-back and delete run only when p0 is non-null; they sit in finally so
				// that the local reference is released even if the Java call throws.
				if (p0 != null) {
					// Copies the Java array's elements back into p0 after the call, so p0 reflects
					// any element changes Java made.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps the managed array alive until the copy-back is done.
				global::System.GC.KeepAlive (p0);
			}
		}

		static IntPtr id_showLocation_arrayLandroid_graphics_PointF_II;

		/// <summary>
		/// Wraps a Java enum with three constants, which are read from its static fields.
		/// </summary>
		[global::Android.Runtime.Register ("com/valtetix/MWOverlay$LayerType", DoNotGenerateAcw=true)]
		public sealed class LayerType : global::Java.Lang.Enum {
			/// <summary>
			/// Separate class handle cache for the nested enum, independent of the outer class's
			/// handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.LayerType']/field[@name='LT_LINE']"
			[Register ("LT_LINE")]
			public static global::Com.Valtetix.MWOverlay.LayerType LtLine {
				// Each access fetches the Java constant again; TransferLocalRef lets the wrapper
				// own and release the local reference returned by GetStaticObjectField.
				get {
					if (LT_LINE_jfieldId == IntPtr.Zero)
						LT_LINE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LT_LINE", "Lcom/valtetix/MWOverlay$LayerType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LT_LINE_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.LayerType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr LT_LINE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.LayerType']/field[@name='LT_LOCATION']"
			[Register ("LT_LOCATION")]
			public static global::Com.Valtetix.MWOverlay.LayerType LtLocation {
				// Same fetch-and-wrap pattern as LtLine, with its own cached field ID.
				get {
					if (LT_LOCATION_jfieldId == IntPtr.Zero)
						LT_LOCATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LT_LOCATION", "Lcom/valtetix/MWOverlay$LayerType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LT_LOCATION_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.LayerType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr LT_LOCATION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.LayerType']/field[@name='LT_VIEWPORT']"
			[Register ("LT_VIEWPORT")]
			public static global::Com.Valtetix.MWOverlay.LayerType LtViewport {
				// Same fetch-and-wrap pattern, with its own cached field ID.
				get {
					if (LT_VIEWPORT_jfieldId == IntPtr.Zero)
						LT_VIEWPORT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LT_VIEWPORT", "Lcom/valtetix/MWOverlay$LayerType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LT_VIEWPORT_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.LayerType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr LT_VIEWPORT_jfieldId;

			/// <summary>
			/// Nested Java classes are named with a "$" separator, which is why the name here
			/// differs from the C# nesting.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/valtetix/MWOverlay$LayerType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LayerType); }
			}

			/// <summary>
			/// Internal, so C# callers cannot make new constants; instances come only from wrapping
			/// existing Java enum objects.
			/// </summary>
			internal LayerType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.LayerType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/valtetix/MWOverlay$LayerType;", "")]
			public static unsafe global::Com.Valtetix.MWOverlay.LayerType ValueOf (string p0)
			{
				// Converts the name to a Java string, calls the Java enum's static valueOf, and
				// wraps the result.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/valtetix/MWOverlay$LayerType;");
				// The Java string is a local reference created here, and the finally block deletes
				// it even when valueOf throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Valtetix.MWOverlay.LayerType __ret = global::Java.Lang.Object.GetObject<global::Com.Valtetix.MWOverlay.LayerType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.LayerType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/valtetix/MWOverlay$LayerType;", "")]
			public static unsafe global::Com.Valtetix.MWOverlay.LayerType[] Values ()
			{
				// Each call returns a new managed array; GetArray wraps every element and takes
				// ownership of the Java array reference.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/valtetix/MWOverlay$LayerType;");
				return (global::Com.Valtetix.MWOverlay.LayerType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Valtetix.MWOverlay.LayerType));
			}

			static IntPtr id_values;
		}

		/// <summary>
		/// Second nested enum wrapper with three constants, built on the same pattern as LayerType.
		/// </summary>
		[global::Android.Runtime.Register ("com/valtetix/MWOverlay$PauseMode", DoNotGenerateAcw=true)]
		public sealed class PauseMode : global::Java.Lang.Enum {
			/// <summary>
			/// Class handle cache for this enum alone.
			/// </summary>
			internal static IntPtr java_class_handle;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.PauseMode']/field[@name='PM_NONE']"
			[Register ("PM_NONE")]
			public static global::Com.Valtetix.MWOverlay.PauseMode PmNone {
				// Fetches the Java constant and wraps it, owning the returned local reference.
				get {
					if (PM_NONE_jfieldId == IntPtr.Zero)
						PM_NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PM_NONE", "Lcom/valtetix/MWOverlay$PauseMode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PM_NONE_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.PauseMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PM_NONE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.PauseMode']/field[@name='PM_PAUSE']"
			[Register ("PM_PAUSE")]
			public static global::Com.Valtetix.MWOverlay.PauseMode PmPause {
				// Same fetch-and-wrap pattern, with its own cached field ID.
				get {
					if (PM_PAUSE_jfieldId == IntPtr.Zero)
						PM_PAUSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PM_PAUSE", "Lcom/valtetix/MWOverlay$PauseMode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PM_PAUSE_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.PauseMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PM_PAUSE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.PauseMode']/field[@name='PM_STOP_BLINKING']"
			[Register ("PM_STOP_BLINKING")]
			public static global::Com.Valtetix.MWOverlay.PauseMode PmStopBlinking {
				// Same fetch-and-wrap pattern, with its own cached field ID.
				get {
					if (PM_STOP_BLINKING_jfieldId == IntPtr.Zero)
						PM_STOP_BLINKING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PM_STOP_BLINKING", "Lcom/valtetix/MWOverlay$PauseMode;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PM_STOP_BLINKING_jfieldId);
					return Java.Lang.Object.GetObject<Com.Valtetix.MWOverlay.PauseMode> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PM_STOP_BLINKING_jfieldId;

			/// <summary>
			/// Uses the "$"-separated Java name of the nested enum.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/valtetix/MWOverlay$PauseMode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PauseMode); }
			}

			/// <summary>
			/// Internal constructor, so instances come only from Java-side constants.
			/// </summary>
			internal PauseMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.PauseMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/valtetix/MWOverlay$PauseMode;", "")]
			public static unsafe global::Com.Valtetix.MWOverlay.PauseMode ValueOf (string p0)
			{
				// String-to-constant lookup that delegates to Java's valueOf, with the temporary
				// Java string deleted in finally.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/valtetix/MWOverlay$PauseMode;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					global::Com.Valtetix.MWOverlay.PauseMode __ret = global::Java.Lang.Object.GetObject<global::Com.Valtetix.MWOverlay.PauseMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.valtetix']/class[@name='MWOverlay.PauseMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/valtetix/MWOverlay$PauseMode;", "")]
			public static unsafe global::Com.Valtetix.MWOverlay.PauseMode[] Values ()
			{
				// Returns a freshly built managed array of wrappers for the Java constants on
				// every call.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/valtetix/MWOverlay$PauseMode;");
				return (global::Com.Valtetix.MWOverlay.PauseMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Valtetix.MWOverlay.PauseMode));
			}

			static IntPtr id_values;
		}
	}
}
