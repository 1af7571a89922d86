/*
 * Connects a managed SVG object to a Java object of the same name through JNI, with calls going
 * both ways. Managed properties and methods resolve their Java method ID on first use, invoke it
 * on Handle, and convert the returned local reference into a managed string, wrapper or
 * collection. Each static Get…Handler builds and caches a delegate to an n_… callback; the
 * Register attributes name these handlers so that a Java call on a managed subclass can reach the
 * managed override. Each callback wraps the raw JNI handles, calls the managed member, and
 * converts its result back into a JNI value.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	/// <summary>
	/// This class holds the parsed SVG data.
	/// </summary>
	[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG", DoNotGenerateAcw=true)]
	public partial class SVG : Java.Lang.Object
	{
		/// <summary>
		/// Query the SVG version described in this SVG document.
		/// </summary>
		/// <returns>The SVG version string, or {@code null} if no version specified.</returns>
		public virtual unsafe string DocumentSVGVersion {
			// Binds this getter to the Java method getDocumentSVGVersion. The signature
			// "()Ljava/lang/String;" means it takes no arguments and returns a java.lang.String.
			// The third argument names the static handler the runtime uses when Java calls this
			// method on a managed subclass.
			[Android.Runtime.Register ("getDocumentSVGVersion", "()Ljava/lang/String;", "GetGetDocumentSVGVersionHandler")]
			get {
				// A zero id means the method has not been resolved yet, so the lookup against
				// class_ref runs once and is kept in the static field for later calls.
				if (id_getDocumentSVGVersion == IntPtr.Zero)
					id_getDocumentSVGVersion = JNIEnv.GetMethodID (class_ref, "getDocumentSVGVersion", "()Ljava/lang/String;");
				// The Java call and the string conversion sit inside this try; nothing is released
				// in the finally.
				try {

					// If the object is exactly the bound type, a normal virtual call is used. For
					// a managed subclass, a virtual call would go to the subclass's Java wrapper
					// and back into the managed override. The base Java method is therefore called
					// nonvirtually on ThresholdClass, and its method ID is looked up fresh each
					// time in that branch. TransferLocalRef makes the returned string wrapper take
					// over the local reference.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDocumentSVGVersion), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDocumentSVGVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only once and keeps it in cb_getDocumentTitle, so repeated
		/// registration reuses one delegate instead of building a new one per request.
		/// </summary>
		static Delegate GetGetDocumentTitleHandler ()
		{
			if (cb_getDocumentTitle == null)
				cb_getDocumentTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDocumentTitle);
			return cb_getDocumentTitle;
		}

		/// <summary>
		/// Entry point when Java code calls getDocumentTitle on a managed subclass. The jnienv and
		/// object handles come straight from the JNI call.
		/// </summary>
		static IntPtr n_GetDocumentTitle (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming object reference owned by the Java caller; the
			// managed wrapper must not release it.
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property, which may be an override, and creates a new Java string
			// to hand back across JNI as the return value.
			return JNIEnv.NewString (__this.DocumentTitle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Query the SVG &lt;title&gt; element for this SVG document.
		/// </summary>
		/// <returns>The title string, or {@code null} if no title specified.</returns>
		public virtual unsafe string DocumentTitle {
			// Signature "()Ljava/lang/String;": no arguments, java.lang.String result. The handler
			// named here supplies the callback that Java uses for overrides.
			[Android.Runtime.Register ("getDocumentTitle", "()Ljava/lang/String;", "GetGetDocumentTitleHandler")]
			get {
				// Resolves the method ID lazily from class_ref and stores it for every later call
				// on any instance.
				if (id_getDocumentTitle == IntPtr.Zero)
					id_getDocumentTitle = JNIEnv.GetMethodID (class_ref, "getDocumentTitle", "()Ljava/lang/String;");
				try {

					// Same dispatch rule as the other members. The exact bound type gets a virtual
					// call; a subclass gets a nonvirtual call to ThresholdClass so it does not
					// loop back into its own override.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDocumentTitle), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDocumentTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the callback delegate for getDocumentViewBox; the Register
		/// attribute on DocumentViewBox refers to this method by name.
		/// </summary>
		static Delegate GetGetDocumentViewBoxHandler ()
		{
			if (cb_getDocumentViewBox == null)
				cb_getDocumentViewBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDocumentViewBox);
			return cb_getDocumentViewBox;
		}

		/// <summary>
		/// Called from Java when getDocumentViewBox runs on a managed subclass. It returns an
		/// object handle rather than a primitive value.
		/// </summary>
		static IntPtr n_GetDocumentViewBox (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives the Java caller a JNI local reference to the RectF that the
			// managed property returned.
			return JNIEnv.ToLocalJniHandle (__this.DocumentViewBox);
		}
#pragma warning restore 0169

		/// <summary>
		/// Query the <c>viewBox</c> attribute on the outermost &lt;svg&gt; element in the SVG document.
		/// </summary>
		/// <returns>The value of the <c>viewBox</c> attribute, or {@code null} if it was not present.</returns>
		public virtual unsafe global::Android.Graphics.RectF DocumentViewBox {
			// Signature "()Landroid/graphics/RectF;": no arguments, returns an Android RectF.
			[Android.Runtime.Register ("getDocumentViewBox", "()Landroid/graphics/RectF;", "GetGetDocumentViewBoxHandler")]
			get {
				// One-time lookup of the getter ID; the cached value is shared by all SVG
				// instances.
				if (id_getDocumentViewBox == IntPtr.Zero)
					id_getDocumentViewBox = JNIEnv.GetMethodID (class_ref, "getDocumentViewBox", "()Landroid/graphics/RectF;");
				try {

					// GetObject wraps the returned RectF reference in a managed
					// Android.Graphics.RectF and takes ownership of the local reference through
					// TransferLocalRef.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.CallObjectMethod  (Handle, id_getDocumentViewBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDocumentViewBox", "()Landroid/graphics/RectF;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the width-getter callback delegate once and returns the cached instance on later
		/// requests.
		/// </summary>
		static Delegate GetGetDocumentWidthHandler ()
		{
			if (cb_getDocumentWidth == null)
				cb_getDocumentWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetDocumentWidth);
			return cb_getDocumentWidth;
		}

		/// <summary>
		/// A float needs no handle conversion, so the managed property value is returned to Java as
		/// is.
		/// </summary>
		static float n_GetDocumentWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DocumentWidth;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Builds the setter callback once. Its delegate type is Action, because setDocumentWidth
		/// returns void and takes one float.
		/// </summary>
		static Delegate GetSetDocumentWidth_FHandler ()
		{
			if (cb_setDocumentWidth_F == null)
				cb_setDocumentWidth_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetDocumentWidth_F);
			return cb_setDocumentWidth_F;
		}

		/// <summary>
		/// Forwards a Java setDocumentWidth call on a managed subclass to the managed setter,
		/// passing the float p0 unchanged.
		/// </summary>
		static void n_SetDocumentWidth_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DocumentWidth = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Query the width attribute on the outermost &lt;svg&gt; element in the SVG document.
		/// </summary>
		/// <returns>The width value specified in the &lt;svg&gt; element.</returns>
		public virtual unsafe float DocumentWidth {
			// Signature "()F": no arguments, float result.
			[Android.Runtime.Register ("getDocumentWidth", "()F", "GetGetDocumentWidthHandler")]
			get {
				if (id_getDocumentWidth == IntPtr.Zero)
					id_getDocumentWidth = JNIEnv.GetMethodID (class_ref, "getDocumentWidth", "()F");
				try {

					// The primitive result comes back directly from CallFloatMethod; there is no
					// JNI reference to own or release.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getDocumentWidth);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDocumentWidth", "()F"));
				} finally {
				}
			}
			// Signature "(F)V": one float argument, no result. GetSetDocumentWidth_FHandler
			// supplies the override callback.
			[Register ("setDocumentWidth", "(F)V", "GetSetDocumentWidth_FHandler")]
			set {
				// The setter keeps its own cached ID, separate from the getter's, because it is a
				// different Java method.
				if (id_setDocumentWidth_F == IntPtr.Zero)
					id_setDocumentWidth_F = JNIEnv.GetMethodID (class_ref, "setDocumentWidth", "(F)V");
				// Same virtual-or-nonvirtual choice as the getter. JValue packs the float as the
				// single JNI argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDocumentWidth_F, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDocumentWidth", "(F)V"), new JValue (value));
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for getFileResolver, built on first request.
		/// </summary>
		static Delegate GetGetFileResolverHandler ()
		{
			if (cb_getFileResolver == null)
				cb_getFileResolver = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFileResolver);
			return cb_getFileResolver;
		}

		/// <summary>
		/// Called from Java for a managed subclass; the resolver is passed back as an object
		/// reference.
		/// </summary>
		static IntPtr n_GetFileResolver (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed resolver (the FileResolver property value) into a new JNI local
			// reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.FileResolver);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected, so only subclasses can read the registered resolver. Its getter calls the
		/// Java method getFileResolver through the same cached-ID path.
		/// </summary>
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVGExternalFileResolver FileResolver {
			// Signature "()Lcom/callenia/androidsvg/SVGExternalFileResolver;": no arguments,
			// returns the library's resolver type.
			[Android.Runtime.Register ("getFileResolver", "()Lcom/callenia/androidsvg/SVGExternalFileResolver;", "GetGetFileResolverHandler")]
			get {
				if (id_getFileResolver == IntPtr.Zero)
					id_getFileResolver = JNIEnv.GetMethodID (class_ref, "getFileResolver", "()Lcom/callenia/androidsvg/SVGExternalFileResolver;");
				try {

					// The returned reference is wrapped as a managed SVGExternalFileResolver. The
					// nonvirtual path is used for subclasses.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGExternalFileResolver> (JNIEnv.CallObjectMethod  (Handle, id_getFileResolver), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGExternalFileResolver> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFileResolver", "()Lcom/callenia/androidsvg/SVGExternalFileResolver;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for hasCSSRules. The Func returns bool, matching the Java
		/// boolean result.
		/// </summary>
		static Delegate GetHasCSSRulesHandler ()
		{
			if (cb_hasCSSRules == null)
				cb_hasCSSRules = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasCSSRules);
			return cb_hasCSSRules;
		}

		/// <summary>
		/// Returns the managed HasCSSRules value to Java; a bool needs no handle conversion.
		/// </summary>
		static bool n_HasCSSRules (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasCSSRules;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected read-only flag backed by the Java method hasCSSRules.
		/// </summary>
		protected virtual unsafe bool HasCSSRules {
			// Signature "()Z": no arguments, Java boolean result.
			[Android.Runtime.Register ("hasCSSRules", "()Z", "GetHasCSSRulesHandler")]
			get {
				if (id_hasCSSRules == IntPtr.Zero)
					id_hasCSSRules = JNIEnv.GetMethodID (class_ref, "hasCSSRules", "()Z");
				try {

					// CallBooleanMethod returns the primitive directly. For subclasses, the
					// nonvirtual form runs the base Java method.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_hasCSSRules);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasCSSRules", "()Z"));
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the getRenderDPI callback.
		/// </summary>
		static Delegate GetGetRenderDPIHandler ()
		{
			if (cb_getRenderDPI == null)
				cb_getRenderDPI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRenderDPI);
			return cb_getRenderDPI;
		}

		/// <summary>
		/// Returns the managed RenderDPI value, which may come from an override, to the Java caller
		/// as a float.
		/// </summary>
		static float n_GetRenderDPI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RenderDPI;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the setRenderDPI callback; it takes one float and returns
		/// nothing.
		/// </summary>
		static Delegate GetSetRenderDPI_FHandler ()
		{
			if (cb_setRenderDPI_F == null)
				cb_setRenderDPI_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetRenderDPI_F);
			return cb_setRenderDPI_F;
		}

		/// <summary>
		/// Forwards a Java setRenderDPI call on a managed subclass to the managed setter.
		/// </summary>
		static void n_SetRenderDPI_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RenderDPI = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Query the DPI scaling setting used when building this SVG object.
		/// </summary>
		/// <returns>A float.</returns>
		public virtual unsafe float RenderDPI {
			// Signature "()F": returns the DPI as a float.
			[Android.Runtime.Register ("getRenderDPI", "()F", "GetGetRenderDPIHandler")]
			get {
				if (id_getRenderDPI == IntPtr.Zero)
					id_getRenderDPI = JNIEnv.GetMethodID (class_ref, "getRenderDPI", "()F");
				try {

					// Primitive float result, so no reference ownership is involved. The choice of
					// branch follows the same subclass rule as the other getters.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getRenderDPI);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRenderDPI", "()F"));
				} finally {
				}
			}
			// Signature "(F)V": takes the new DPI as a float.
			[Register ("setRenderDPI", "(F)V", "GetSetRenderDPI_FHandler")]
			set {
				if (id_setRenderDPI_F == IntPtr.Zero)
					id_setRenderDPI_F = JNIEnv.GetMethodID (class_ref, "setRenderDPI", "(F)V");
				// Passes value as a JValue, calling virtually on the bound type and nonvirtually
				// on ThresholdClass for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setRenderDPI_F, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRenderDPI", "(F)V"), new JValue (value));
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getRootElement, which returns an object handle.
		/// </summary>
		static Delegate GetGetRootElementHandler ()
		{
			if (cb_getRootElement == null)
				cb_getRootElement = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRootElement);
			return cb_getRootElement;
		}

		/// <summary>
		/// Called by Java for a managed subclass; it returns the root element as a JNI reference.
		/// </summary>
		static IntPtr n_GetRootElement (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Makes a local reference to the managed RootElement's Java object for the return
			// value.
			return JNIEnv.ToLocalJniHandle (__this.RootElement);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for setRootElement. The long name encodes the Java parameter type
		/// SVG$Svg.
		/// </summary>
		static Delegate GetSetRootElement_Lcom_callenia_androidsvg_SVG_Svg_Handler ()
		{
			if (cb_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_ == null)
				cb_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRootElement_Lcom_callenia_androidsvg_SVG_Svg_);
			return cb_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_;
		}

		/// <summary>
		/// Receives the new root as a raw handle, native_p0, along with the object handle.
		/// </summary>
		static void n_SetRootElement_Lcom_callenia_androidsvg_SVG_Svg_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming element handle as the nested managed type SVG.Svg without taking
			// ownership; the Java caller keeps the reference.
			global::Com.Callenia.Androidsvg.SVG.Svg p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Svg> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RootElement = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected access to the document's root element, read and written through the Java
		/// getRootElement and setRootElement.
		/// </summary>
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVG.Svg RootElement {
			// Signature "()Lcom/callenia/androidsvg/SVG$Svg;". The $ names the Java nested class
			// Svg inside SVG.
			[Android.Runtime.Register ("getRootElement", "()Lcom/callenia/androidsvg/SVG$Svg;", "GetGetRootElementHandler")]
			get {
				if (id_getRootElement == IntPtr.Zero)
					id_getRootElement = JNIEnv.GetMethodID (class_ref, "getRootElement", "()Lcom/callenia/androidsvg/SVG$Svg;");
				try {

					// The returned reference is wrapped as SVG.Svg, with the local reference
					// transferred to the wrapper.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Svg> (JNIEnv.CallObjectMethod  (Handle, id_getRootElement), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Svg> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRootElement", "()Lcom/callenia/androidsvg/SVG$Svg;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Signature "(Lcom/callenia/androidsvg/SVG$Svg;)V": one SVG$Svg argument, no result.
			[Register ("setRootElement", "(Lcom/callenia/androidsvg/SVG$Svg;)V", "GetSetRootElement_Lcom_callenia_androidsvg_SVG_Svg_Handler")]
			set {
				if (id_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_ == IntPtr.Zero)
					id_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_ = JNIEnv.GetMethodID (class_ref, "setRootElement", "(Lcom/callenia/androidsvg/SVG$Svg;)V");
				// Creates a JNI local reference for the managed value so it can be passed as a
				// Java argument.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The same subclass dispatch rule applies; the local reference is wrapped in
					// JValue as the only argument.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_, new JValue (native_value));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRootElement", "(Lcom/callenia/androidsvg/SVG$Svg;)V"), new JValue (native_value));
				} finally {
					// Releases the local reference in finally, so it is freed whether or not the
					// Java call throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Query the SVG library version.
		/// </summary>
		public static unsafe string Version {
			// Signature "()Ljava/lang/String;" on a static Java method; no handler is used for it
			// by this getter.
			[Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				// Static methods need GetStaticMethodID; an instance lookup would not find them.
				if (id_getVersion == IntPtr.Zero)
					id_getVersion = JNIEnv.GetStaticMethodID (class_ref, "getVersion", "()Ljava/lang/String;");
				try {
					// Called on class_ref with no instance and no ThresholdType check, because a
					// static call cannot reach a subclass override.
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getViewList, which hands a collection back to Java.
		/// </summary>
		static Delegate GetGetViewListHandler ()
		{
			if (cb_getViewList == null)
				cb_getViewList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetViewList);
			return cb_getViewList;
		}

		/// <summary>
		/// Called from Java on a managed subclass; it returns the view IDs as a Java Set reference.
		/// </summary>
		static IntPtr n_GetViewList (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaSet<string>.ToLocalJniHandle converts the managed ViewList collection into a
			// local reference to a java.util.Set.
			return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.ViewList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Query the set of view IDs which have been declared in this SVG document.
		/// </summary>
		/// <returns>A <see cref="Java.Util.ISet" /> of <see cref="string" /></returns>
		public virtual unsafe global::System.Collections.Generic.ICollection<string> ViewList {
			// Signature "()Ljava/util/Set;": no arguments, returns a Java Set.
			[Android.Runtime.Register ("getViewList", "()Ljava/util/Set;", "GetGetViewListHandler")]
			get {
				if (id_getViewList == IntPtr.Zero)
					id_getViewList = JNIEnv.GetMethodID (class_ref, "getViewList", "()Ljava/util/Set;");
				try {

					// FromJniHandle wraps the returned Java Set as a managed ICollection<string>
					// and takes over the local reference.
					if (((object) this).GetType () == ThresholdType)
						return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getViewList), JniHandleOwnership.TransferLocalRef);
					else
						return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewList", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for addCSSRules, which takes one CSSParser.Ruleset and returns
		/// nothing.
		/// </summary>
		static Delegate GetAddCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_Handler ()
		{
			if (cb_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_ == null)
				cb_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_);
			return cb_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
		}

		/// <summary>
		/// Called from Java with the ruleset as a raw handle, native_p0.
		/// </summary>
		static void n_AddCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the ruleset without taking ownership, then passes it to the managed
			// AddCSSRules.
			global::Com.Callenia.Androidsvg.CSSParser.Ruleset p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddCSSRules (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getElementById. It takes a string handle and returns an object
		/// handle.
		/// </summary>
		static Delegate GetGetElementById_Ljava_lang_String_Handler ()
		{
			if (cb_getElementById_Ljava_lang_String_ == null)
				cb_getElementById_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetElementById_Ljava_lang_String_);
			return cb_getElementById_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java to look up an element by id through the managed GetElementById.
		/// </summary>
		static IntPtr n_GetElementById_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument to a managed string; the reference stays owned by
			// the caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The element returned by the managed lookup is turned into a local reference for the
			// Java caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetElementById (p0));
			return __ret;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for getElementsByTagName, which is keyed by a Java Class argument.
		/// </summary>
		static Delegate GetGetElementsByTagName_Ljava_lang_Class_Handler ()
		{
			if (cb_getElementsByTagName_Ljava_lang_Class_ == null)
				cb_getElementsByTagName_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetElementsByTagName_Ljava_lang_Class_);
			return cb_getElementsByTagName_Ljava_lang_Class_;
		}

		/// <summary>
		/// Receives the Class handle from Java and returns a list handle.
		/// </summary>
		static IntPtr n_GetElementsByTagName_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the java.lang.Class argument as a managed Java.Lang.Class without taking
			// ownership.
			global::Java.Lang.Class p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer);
			// JavaList converts the managed result into a local reference to a Java List of
			// SVG.SvgObject.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.GetElementsByTagName (p0));
			return __ret;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for registerExternalFileResolver.
		/// </summary>
		static Delegate GetRegisterExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_Handler ()
		{
			if (cb_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_ == null)
				cb_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_);
			return cb_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_;
		}

		/// <summary>
		/// Passes a Java-supplied resolver to the managed RegisterExternalFileResolver.
		/// </summary>
		static void n_RegisterExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the resolver handle as SVGExternalFileResolver; ownership stays with the Java
			// caller.
			global::Com.Callenia.Androidsvg.SVGExternalFileResolver p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGExternalFileResolver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterExternalFileResolver (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the single-argument renderToCanvas overload, which takes a
		/// Canvas.
		/// </summary>
		static Delegate GetRenderToCanvas_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_renderToCanvas_Landroid_graphics_Canvas_ == null)
				cb_renderToCanvas_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RenderToCanvas_Landroid_graphics_Canvas_);
			return cb_renderToCanvas_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Wraps the Canvas handle and forwards it to the managed RenderToCanvas.
		/// </summary>
		static void n_RenderToCanvas_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RenderToCanvas (p0);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the renderToCanvas overload that also takes a RectF. It has its
		/// own cache field because its signature differs.
		/// </summary>
		static Delegate GetRenderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Handler ()
		{
			if (cb_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_ == null)
				cb_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RenderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_);
			return cb_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Receives the canvas and the rectangle as two handles, native_p0 and native_p1.
		/// </summary>
		static void n_RenderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the two-argument managed overload with the wrapped Canvas and RectF.
			__this.RenderToCanvas (p0, p1);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the no-argument renderToPicture.
		/// </summary>
		static Delegate GetRenderToPictureHandler ()
		{
			if (cb_renderToPicture == null)
				cb_renderToPicture = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RenderToPicture);
			return cb_renderToPicture;
		}

		/// <summary>
		/// Called from Java on a managed subclass; it returns the produced Picture as a handle.
		/// </summary>
		static IntPtr n_RenderToPicture (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Picture returned by the managed RenderToPicture into a local reference
			// for Java.
			return JNIEnv.ToLocalJniHandle (__this.RenderToPicture ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Render this SVG to an {@link android.graphics.Picture} as native width and height.
		/// </summary>
		/// <returns>The newly created Picture object.</returns>
		[Android.Runtime.Register ("renderToPicture", "()Landroid/graphics/Picture;", "GetRenderToPictureHandler")]
		public virtual unsafe global::Android.Graphics.Picture RenderToPicture ()
		{
			// One-time lookup of the renderToPicture ID with signature
			// "()Landroid/graphics/Picture;".
			if (id_renderToPicture == IntPtr.Zero)
				id_renderToPicture = JNIEnv.GetMethodID (class_ref, "renderToPicture", "()Landroid/graphics/Picture;");

			// The Java call and the wrapping of its result run inside this try; nothing is
			// released in the finally.
			try {
				// The bound type gets a virtual call; a subclass gets the base Java method through
				// ThresholdClass. The Picture reference is then wrapped with ownership
				// transferred.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallObjectMethod  (Handle, id_renderToPicture), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderToPicture", "()Landroid/graphics/Picture;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for renderToPicture with two int arguments.
		/// </summary>
		static Delegate GetRenderToPicture_IIHandler ()
		{
			if (cb_renderToPicture_II == null)
				cb_renderToPicture_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_RenderToPicture_II);
			return cb_renderToPicture_II;
		}

		/// <summary>
		/// The two ints, p0 and p1, arrive as plain values and need no conversion before the
		/// managed call.
		/// </summary>
		static IntPtr n_RenderToPicture_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the two-int managed overload and returns its Picture as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.RenderToPicture (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for renderViewToCanvas taking a view-id string and a Canvas.
		/// </summary>
		static Delegate GetRenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_ == null)
				cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_);
			return cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_;
		}

		/// <summary>
		/// Receives the view id and the canvas as raw handles from Java.
		/// </summary>
		static void n_RenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the view-id handle into a managed string; the Java caller keeps its reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Forwards the view id and the wrapped Canvas to the managed RenderViewToCanvas.
			__this.RenderViewToCanvas (p0, p1);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the renderViewToCanvas overload that adds a RectF.
		/// </summary>
		static Delegate GetRenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_Handler ()
		{
			if (cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_ == null)
				cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_);
			return cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Receives three handles: the view id, the canvas and the rectangle.
		/// </summary>
		static void n_RenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Wraps the RectF without taking ownership before the three-argument managed call.
			global::Android.Graphics.RectF p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.RenderViewToCanvas (p0, p1, p2);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for renderViewToPicture. It takes a string handle and two ints and
		/// returns an object handle.
		/// </summary>
		static Delegate GetRenderViewToPicture_Ljava_lang_String_IIHandler ()
		{
			if (cb_renderViewToPicture_Ljava_lang_String_II == null)
				cb_renderViewToPicture_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_RenderViewToPicture_Ljava_lang_String_II);
			return cb_renderViewToPicture_Ljava_lang_String_II;
		}
#pragma warning restore 0169
	}
}
