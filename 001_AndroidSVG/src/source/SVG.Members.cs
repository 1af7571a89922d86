/*
 * Binds the Java SVG document class so that managed code can get an SVG from a string, render it
 * or a named view to a Canvas or Picture, set its size, view box, title and description, look up
 * elements and add CSS rules. Each instance method below follows one path. It caches its JNI
 * method ID in a static field on first call, turns any string argument into a Java local
 * reference, calls through Handle, and frees that reference in finally. The call is virtual when
 * the runtime type is exactly SVG and non-virtual on ThresholdClass for a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		/// <summary>
		/// These are static delegate slots named after Java methods. The suffix encodes the JNI
		/// parameter types seen in the Register signatures, so _II means two ints, _FFFF four
		/// floats and _Ljava_lang_String_ a String. This gives the two renderToCanvas overloads
		/// separate slots.
		/// </summary>
		static Delegate cb_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
		static Delegate cb_getDocumentTitle;
		static Delegate cb_getDocumentViewBox;
		static Delegate cb_getDocumentWidth;
		static Delegate cb_getElementById_Ljava_lang_String_;
		static Delegate cb_getElementsByTagName_Ljava_lang_Class_;
		static Delegate cb_getFileResolver;
		static Delegate cb_getRenderDPI;
		static Delegate cb_getRootElement;
		static Delegate cb_getViewList;
		static Delegate cb_hasCSSRules;
		static Delegate cb_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_;
		static Delegate cb_renderToCanvas_Landroid_graphics_Canvas_;
		static Delegate cb_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		static Delegate cb_renderToPicture;
		static Delegate cb_renderToPicture_II;
		static Delegate cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_;
		static Delegate cb_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		static Delegate cb_renderViewToPicture_Ljava_lang_String_II;
		static Delegate cb_resolveIRI_Ljava_lang_String_;
		static Delegate cb_setDesc_Ljava_lang_String_;
		static Delegate cb_setDocumentHeight_Ljava_lang_String_;
		static Delegate cb_setDocumentViewBox_FFFF;
		static Delegate cb_setDocumentWidth_F;
		static Delegate cb_setDocumentWidth_Ljava_lang_String_;
		static Delegate cb_setRenderDPI_F;
		static Delegate cb_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_;
		static Delegate cb_setTitle_Ljava_lang_String_;

		/// <summary>
		/// These hold JNI method IDs. A static field starts at IntPtr.Zero, and the methods below
		/// treat zero as "not yet looked up". A method ID belongs to the Java class, not to an
		/// object, so one lookup serves every instance.
		/// </summary>
		static IntPtr id_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
		static IntPtr id_getDocumentSVGVersion;
		static IntPtr id_getDocumentTitle;
		static IntPtr id_getDocumentViewBox;
		static IntPtr id_getDocumentWidth;
		static IntPtr id_getElementById_Ljava_lang_String_;
		static IntPtr id_getElementsByTagName_Ljava_lang_Class_;
		static IntPtr id_getFileResolver;
		static IntPtr id_getFromString_Ljava_lang_String_;
		static IntPtr id_getRenderDPI;
		static IntPtr id_getRootElement;
		static IntPtr id_getVersion;
		static IntPtr id_getViewList;
		static IntPtr id_hasCSSRules;
		static IntPtr id_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_;
		static IntPtr id_renderToCanvas_Landroid_graphics_Canvas_;
		static IntPtr id_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		static IntPtr id_renderToPicture;
		static IntPtr id_renderToPicture_II;
		static IntPtr id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_;
		static IntPtr id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_;
		static IntPtr id_renderViewToPicture_Ljava_lang_String_II;
		static IntPtr id_resolveIRI_Ljava_lang_String_;
		static IntPtr id_setDesc_Ljava_lang_String_;
		static IntPtr id_setDocumentHeight_Ljava_lang_String_;
		static IntPtr id_setDocumentViewBox_FFFF;
		static IntPtr id_setDocumentWidth_F;
		static IntPtr id_setDocumentWidth_Ljava_lang_String_;
		static IntPtr id_setRenderDPI_F;
		static IntPtr id_setRootElement_Lcom_callenia_androidsvg_SVG_Svg_;
		static IntPtr id_setTitle_Ljava_lang_String_;

		/// <summary>
		/// FindClass takes this field by ref, so the Java SVG class found on first use can be kept
		/// here for later reads of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVG", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each method compares against ThresholdClass and ThresholdType to choose dispatch. Both
		/// name SVG itself, so an instance of a managed subclass sees its own type differ from
		/// ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SVG); }
		}

		/// <summary>
		/// Adopts an existing Java object. transfer tells the base wrapper how to treat the
		/// incoming reference, such as taking over a local reference returned by a JNI call.
		/// </summary>
		protected SVG (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This method is protected, so only subclasses can add a ruleset. The Register attribute
		/// ties the virtual method to the Java name and signature so that Java can reach a managed
		/// override.
		/// </summary>
		[Register ("addCSSRules", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V", "GetAddCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_Handler")]
		protected virtual unsafe void AddCSSRules (global::Com.Callenia.Androidsvg.CSSParser.Ruleset p0)
		{
			// GetMethodID runs only while the field is zero. Every later call reuses the stored
			// ID.
			if (id_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_ == IntPtr.Zero)
				id_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_ = JNIEnv.GetMethodID (class_ref, "addCSSRules", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V");
			// Example: for a plain SVG wrapper GetType() equals typeof(SVG), so CallVoidMethod
			// lets Java pick the implementation. For a managed subclass the types differ, so
			// CallNonvirtualVoidMethod runs the Java SVG code directly and an override that calls
			// base does not re-enter itself. The method ID on that branch is looked up again on
			// each call rather than stored.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addCSSRules_Lcom_callenia_androidsvg_CSSParser_Ruleset_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addCSSRules", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V"), new JValue (p0));
		}

		/// <summary>
		/// Returns the Java element matched by the string argument, wrapped as SvgElementBase. The
		/// argument must first become a Java string, and that reference has to outlive the call,
		/// which is why try/finally is used.
		/// </summary>
		[Register ("getElementById", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgElementBase;", "GetGetElementById_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVG.SvgElementBase GetElementById (string p0)
		{
			if (id_getElementById_Ljava_lang_String_ == IntPtr.Zero)
				id_getElementById_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getElementById", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgElementBase;");
			// NewString creates a JNI local reference. Local references are limited per native
			// frame, so this one is released below instead of being left to pile up.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// TransferLocalRef hands the returned local reference to GetObject, which takes
				// ownership, so this method never deletes the result reference itself.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgElementBase> (JNIEnv.CallObjectMethod (Handle, id_getElementById_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgElementBase> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementById", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgElementBase;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs in finally, so the string reference is freed whether the Java call
				// returns normally or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a Java Class object rather than a string, so there is no string conversion and no
		/// finally block. The Java List result comes back as an IList of SvgObject.
		/// </summary>
		[Register ("getElementsByTagName", "(Ljava/lang/Class;)Ljava/util/List;", "GetGetElementsByTagName_Ljava_lang_Class_Handler")]
		protected virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.SVG.SvgObject> GetElementsByTagName (global::Java.Lang.Class p0)
		{
			if (id_getElementsByTagName_Ljava_lang_Class_ == IntPtr.Zero)
				id_getElementsByTagName_Ljava_lang_Class_ = JNIEnv.GetMethodID (class_ref, "getElementsByTagName", "(Ljava/lang/Class;)Ljava/util/List;");
			// FromJniHandle with TransferLocalRef takes over the List reference returned by Java,
			// so it needs no DeleteLocalRef here.
			if (GetType () == ThresholdType)
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getElementsByTagName_Ljava_lang_Class_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getElementsByTagName", "(Ljava/lang/Class;)Ljava/util/List;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This is a static entry point with no Handle and no subclass to consider, so there is no
		/// dispatch branch. It returns whatever wrapper GetObject produces for the Java object the
		/// static method returns.
		/// </summary>
		[Register ("getFromString", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG;", "")]
		public static unsafe global::Com.Callenia.Androidsvg.SVG GetFromString (string p0)
		{
			// A static Java method must be found with GetStaticMethodID. The instance lookup used
			// elsewhere in this class would not find it.
			if (id_getFromString_Ljava_lang_String_ == IntPtr.Zero)
				id_getFromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getFromString", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A static call targets class_ref rather than an object handle, and the string
				// reference is still freed in finally.
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (JNIEnv.CallStaticObjectMethod (class_ref, id_getFromString_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Passes the resolver's Java peer as the single argument. No conversion is needed because
		/// SVGExternalFileResolver already wraps a Java object.
		/// </summary>
		[Register ("registerExternalFileResolver", "(Lcom/callenia/androidsvg/SVGExternalFileResolver;)V", "GetRegisterExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_Handler")]
		public virtual unsafe void RegisterExternalFileResolver (global::Com.Callenia.Androidsvg.SVGExternalFileResolver p0)
		{
			if (id_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_ == IntPtr.Zero)
				id_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_ = JNIEnv.GetMethodID (class_ref, "registerExternalFileResolver", "(Lcom/callenia/androidsvg/SVGExternalFileResolver;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_registerExternalFileResolver_Lcom_callenia_androidsvg_SVGExternalFileResolver_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerExternalFileResolver", "(Lcom/callenia/androidsvg/SVGExternalFileResolver;)V"), new JValue (p0));
		}

		/// <summary>
		/// Renders onto the given Canvas through the one-argument Java overload. Its own cached ID
		/// keeps it apart from the RectF overload.
		/// </summary>
		[Register ("renderToCanvas", "(Landroid/graphics/Canvas;)V", "GetRenderToCanvas_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void RenderToCanvas (global::Android.Graphics.Canvas p0)
		{
			if (id_renderToCanvas_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_renderToCanvas_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "renderToCanvas", "(Landroid/graphics/Canvas;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_renderToCanvas_Landroid_graphics_Canvas_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderToCanvas", "(Landroid/graphics/Canvas;)V"), new JValue (p0));
		}

		/// <summary>
		/// Follows the same path as the one-argument form, with the RectF passed as a second JValue
		/// in declared order.
		/// </summary>
		[Register ("renderToCanvas", "(Landroid/graphics/Canvas;Landroid/graphics/RectF;)V", "GetRenderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_Handler")]
		public virtual unsafe void RenderToCanvas (global::Android.Graphics.Canvas p0, global::Android.Graphics.RectF p1)
		{
			if (id_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_ == IntPtr.Zero)
				id_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_ = JNIEnv.GetMethodID (class_ref, "renderToCanvas", "(Landroid/graphics/Canvas;Landroid/graphics/RectF;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_renderToCanvas_Landroid_graphics_Canvas_Landroid_graphics_RectF_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderToCanvas", "(Landroid/graphics/Canvas;Landroid/graphics/RectF;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Both ints go through unchanged as JNI int arguments in the order p0, p1, and the
		/// returned Picture local reference is adopted by GetObject.
		/// </summary>
		[Register ("renderToPicture", "(II)Landroid/graphics/Picture;", "GetRenderToPicture_IIHandler")]
		public virtual unsafe global::Android.Graphics.Picture RenderToPicture (int p0, int p1)
		{
			if (id_renderToPicture_II == IntPtr.Zero)
				id_renderToPicture_II = JNIEnv.GetMethodID (class_ref, "renderToPicture", "(II)Landroid/graphics/Picture;");
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallObjectMethod (Handle, id_renderToPicture_II, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderToPicture", "(II)Landroid/graphics/Picture;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The string is converted before the dispatch branch so that both branches share
		/// native_p0. The Canvas goes second, matching the signature order.
		/// </summary>
		[Register ("renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;)V", "GetRenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Handler")]
		public virtual unsafe void RenderViewToCanvas (string p0, global::Android.Graphics.Canvas p1)
		{
			if (id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;)V"), new JValue (native_p0), new JValue (p1));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This is the three-argument form, which passes the string, Canvas and RectF in that
		/// order. Only the string needs a local reference that this method must free.
		/// </summary>
		[Register ("renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;Landroid/graphics/RectF;)V", "GetRenderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_Handler")]
		public virtual unsafe void RenderViewToCanvas (string p0, global::Android.Graphics.Canvas p1, global::Android.Graphics.RectF p2)
		{
			if (id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_ == IntPtr.Zero)
				id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_ = JNIEnv.GetMethodID (class_ref, "renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;Landroid/graphics/RectF;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_renderViewToCanvas_Ljava_lang_String_Landroid_graphics_Canvas_Landroid_graphics_RectF_, new JValue (native_p0), new JValue (p1), new JValue (p2));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderViewToCanvas", "(Ljava/lang/String;Landroid/graphics/Canvas;Landroid/graphics/RectF;)V"), new JValue (native_p0), new JValue (p1), new JValue (p2));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Mixes a converted string with two ints. The returned Picture is adopted through
		/// TransferLocalRef, while native_p0 is still deleted in finally because this method owns
		/// only that reference.
		/// </summary>
		[Register ("renderViewToPicture", "(Ljava/lang/String;II)Landroid/graphics/Picture;", "GetRenderViewToPicture_Ljava_lang_String_IIHandler")]
		public virtual unsafe global::Android.Graphics.Picture RenderViewToPicture (string p0, int p1, int p2)
		{
			if (id_renderViewToPicture_Ljava_lang_String_II == IntPtr.Zero)
				id_renderViewToPicture_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "renderViewToPicture", "(Ljava/lang/String;II)Landroid/graphics/Picture;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallObjectMethod (Handle, id_renderViewToPicture_Ljava_lang_String_II, new JValue (native_p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Picture> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "renderViewToPicture", "(Ljava/lang/String;II)Landroid/graphics/Picture;"), new JValue (native_p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This protected lookup from a string to an SvgObject has the same shape as
		/// GetElementById, but it has the wider SvgObject return type and its own method ID.
		/// </summary>
		[Register ("resolveIRI", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgObject;", "GetResolveIRI_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVG.SvgObject ResolveIRI (string p0)
		{
			if (id_resolveIRI_Ljava_lang_String_ == IntPtr.Zero)
				id_resolveIRI_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "resolveIRI", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgObject;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (JNIEnv.CallObjectMethod (Handle, id_resolveIRI_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resolveIRI", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$SvgObject;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// This protected setter converts the string, calls setDesc and frees the reference. It
		/// returns nothing to the caller.
		/// </summary>
		[Register ("setDesc", "(Ljava/lang/String;)V", "GetSetDesc_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetDesc (string p0)
		{
			if (id_setDesc_Ljava_lang_String_ == IntPtr.Zero)
				id_setDesc_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDesc", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDesc_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDesc", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes its value as a string and hands it to Java unparsed, so the Java side interprets
		/// the text.
		/// </summary>
		[Register ("setDocumentHeight", "(Ljava/lang/String;)V", "GetSetDocumentHeight_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDocumentHeight (string p0)
		{
			if (id_setDocumentHeight_Ljava_lang_String_ == IntPtr.Zero)
				id_setDocumentHeight_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDocumentHeight", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDocumentHeight_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDocumentHeight", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Example: SetDocumentViewBox(0, 0, 100, 50) sends the floats 0, 0, 100 and 50 in that
		/// order. No argument is converted, so nothing needs freeing.
		/// </summary>
		[Register ("setDocumentViewBox", "(FFFF)V", "GetSetDocumentViewBox_FFFFHandler")]
		public virtual unsafe void SetDocumentViewBox (float p0, float p1, float p2, float p3)
		{
			if (id_setDocumentViewBox_FFFF == IntPtr.Zero)
				id_setDocumentViewBox_FFFF = JNIEnv.GetMethodID (class_ref, "setDocumentViewBox", "(FFFF)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDocumentViewBox_FFFF, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDocumentViewBox", "(FFFF)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		/// <summary>
		/// Uses the ID cached under the _Ljava_lang_String_ suffix, which is separate from the _F
		/// slot declared above, so a string call never reuses a float signature's ID.
		/// </summary>
		[Register ("setDocumentWidth", "(Ljava/lang/String;)V", "GetSetDocumentWidth_Ljava_lang_String_Handler")]
		public virtual unsafe void SetDocumentWidth (string p0)
		{
			if (id_setDocumentWidth_Ljava_lang_String_ == IntPtr.Zero)
				id_setDocumentWidth_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDocumentWidth", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDocumentWidth_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDocumentWidth", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Protected like SetDesc, and follows the same convert, dispatch and free sequence.
		/// </summary>
		[Register ("setTitle", "(Ljava/lang/String;)V", "GetSetTitle_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetTitle (string p0)
		{
			if (id_setTitle_Ljava_lang_String_ == IntPtr.Zero)
				id_setTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setTitle", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setTitle_Ljava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTitle", "(Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
