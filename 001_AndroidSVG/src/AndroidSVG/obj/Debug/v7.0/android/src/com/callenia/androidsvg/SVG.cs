/*
 * Connects Java and .NET for the SVG class and its nested Box, CSSClipRect, Circle and ClipPath
 * types. Java calls into managed overrides through the static n_ callbacks, and managed code reads
 * Java fields and calls Java methods through JNI IDs that are cached in static fields the first
 * time they are needed. Each Get...Handler builds its delegate once and hands out that same
 * instance afterwards. Handles that are only borrowed are wrapped with DoNotTransfer, and fresh
 * local references are wrapped with TransferLocalRef. Managed calls compare GetType() with
 * ThresholdType to choose between virtual and nonvirtual dispatch.
 */
using System;
using System.Linq;

using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG : global::Java.Lang.Object {

		/// <summary>
		/// Entry point when Java calls renderViewToPicture(String, int, int) on an object whose
		/// managed peer overrides it. The this handle and the string handle belong to the JNI
		/// caller's frame, so they are wrapped with DoNotTransfer and the managed side never
		/// deletes them. The two ints arrive as plain values.
		/// </summary>
		static IntPtr n_RenderViewToPicture_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Turns the managed result into a new local reference that Java receives as the return
			// value; JNI releases local references when the native call returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RenderViewToPicture (p0, p1, p2));
			return __ret;
		}

		/// <summary>
		/// Builds the JNI-callable delegate for resolveIRI the first time it is needed and returns
		/// that same instance on every later call, so one delegate stays referenced from a static
		/// field.
		/// </summary>
		static Delegate GetResolveIRI_Ljava_lang_String_Handler ()
		{
			if (cb_resolveIRI_Ljava_lang_String_ == null)
				cb_resolveIRI_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ResolveIRI_Ljava_lang_String_);
			return cb_resolveIRI_Ljava_lang_String_;
		}

		/// <summary>
		/// Unwraps the borrowed this and string handles, calls the managed ResolveIRI, and returns
		/// its result to Java as a local reference.
		/// </summary>
		static IntPtr n_ResolveIRI_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ResolveIRI (p0));
			return __ret;
		}

		/// <summary>
		/// Supplies the delegate through which Java's setDesc(String) reaches a managed override;
		/// it is created at most once.
		/// </summary>
		static Delegate GetSetDesc_Ljava_lang_String_Handler ()
		{
			if (cb_setDesc_Ljava_lang_String_ == null)
				cb_setDesc_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDesc_Ljava_lang_String_);
			return cb_setDesc_Ljava_lang_String_;
		}

		/// <summary>
		/// Void callback, so nothing is converted back to Java; only the string argument is turned
		/// into a .NET string.
		/// </summary>
		static void n_SetDesc_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDesc (p0);
		}

		/// <summary>
		/// Lazily creates and caches the delegate for setDocumentHeight(String).
		/// </summary>
		static Delegate GetSetDocumentHeight_Ljava_lang_String_Handler ()
		{
			if (cb_setDocumentHeight_Ljava_lang_String_ == null)
				cb_setDocumentHeight_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDocumentHeight_Ljava_lang_String_);
			return cb_setDocumentHeight_Ljava_lang_String_;
		}

		/// <summary>
		/// Borrowed handles again: the managed SetDocumentHeight receives a .NET string copy of the
		/// Java string.
		/// </summary>
		static void n_SetDocumentHeight_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDocumentHeight (p0);
		}

		/// <summary>
		/// Delegate for setDocumentViewBox(float, float, float, float). The FFFF suffix mirrors the
		/// JNI signature, which has four float parameters.
		/// </summary>
		static Delegate GetSetDocumentViewBox_FFFFHandler ()
		{
			if (cb_setDocumentViewBox_FFFF == null)
				cb_setDocumentViewBox_FFFF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float, float, float>) n_SetDocumentViewBox_FFFF);
			return cb_setDocumentViewBox_FFFF;
		}

		/// <summary>
		/// The floats cross JNI by value, so unlike the string callbacks no conversion step comes
		/// before the managed call.
		/// </summary>
		static void n_SetDocumentViewBox_FFFF (IntPtr jnienv, IntPtr native__this, float p0, float p1, float p2, float p3)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDocumentViewBox (p0, p1, p2, p3);
		}

		/// <summary>
		/// Lazily creates and caches the delegate for setDocumentWidth(String).
		/// </summary>
		static Delegate GetSetDocumentWidth_Ljava_lang_String_Handler ()
		{
			if (cb_setDocumentWidth_Ljava_lang_String_ == null)
				cb_setDocumentWidth_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDocumentWidth_Ljava_lang_String_);
			return cb_setDocumentWidth_Ljava_lang_String_;
		}

		static void n_SetDocumentWidth_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDocumentWidth (p0);
		}

		/// <summary>
		/// Lazily creates and caches the delegate for setTitle(String).
		/// </summary>
		static Delegate GetSetTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setTitle_Ljava_lang_String_ == null)
				cb_setTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTitle_Ljava_lang_String_);
			return cb_setTitle_Ljava_lang_String_;
		}

		static void n_SetTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVG __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetTitle (p0);
		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Box", DoNotGenerateAcw=true)]
		public partial class Box : global::Java.Lang.Object, global::Java.Lang.ICloneable {

			/// <summary>
			/// JNI field IDs for the Java Box's float fields. Each one stays IntPtr.Zero until its
			/// property is first read or written, and then keeps the looked-up ID.
			/// </summary>
			static IntPtr height_jfieldId;
			static IntPtr minX_jfieldId;
			static IntPtr minY_jfieldId;
			static IntPtr width_jfieldId;

			/// <summary>
			/// Backing slot that FindClass fills with the Java class reference for SVG$Box, so
			/// later class_ref reads reuse it.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_FFFF;
			static IntPtr id_fromLimits_FFFF;

			/// <summary>
			/// Wraps a Java Box that already exists; transfer says whether this wrapper takes
			/// ownership of javaReference.
			/// </summary>
			protected Box (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("height")]
			public float Height {
				get {
					const string __id = "height.F";

					// "F" is the JNI descriptor for float, so the lookup fails if the Java field
					// has a different type.
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "F");
					// Reads the value straight from the Java object on every access; no managed
					// copy exists, so changes made on the Java side show up at once.
					return JNIEnv.GetFloatField (Handle, height_jfieldId);
				}
				set {
					const string __id = "height.F";

					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "F");
					try {
						// Writes directly into the Java field.
						JNIEnv.SetField (Handle, height_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("minX")]
			public float MinX {
				get {
					const string __id = "minX.F";

					// Same lazy field-ID lookup as Height, for the minX float.
					if (minX_jfieldId == IntPtr.Zero)
						minX_jfieldId = JNIEnv.GetFieldID (class_ref, "minX", "F");
					return JNIEnv.GetFloatField (Handle, minX_jfieldId);
				}
				set {
					const string __id = "minX.F";

					if (minX_jfieldId == IntPtr.Zero)
						minX_jfieldId = JNIEnv.GetFieldID (class_ref, "minX", "F");
					try {
						JNIEnv.SetField (Handle, minX_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("minY")]
			public float MinY {
				get {
					const string __id = "minY.F";

					// Same lazy field-ID lookup, for the minY float.
					if (minY_jfieldId == IntPtr.Zero)
						minY_jfieldId = JNIEnv.GetFieldID (class_ref, "minY", "F");
					return JNIEnv.GetFloatField (Handle, minY_jfieldId);
				}
				set {
					const string __id = "minY.F";

					if (minY_jfieldId == IntPtr.Zero)
						minY_jfieldId = JNIEnv.GetFieldID (class_ref, "minY", "F");
					try {
						JNIEnv.SetField (Handle, minY_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("width")]
			public float Width {
				get {
					const string __id = "width.F";

					// Same lazy field-ID lookup, for the width float.
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "F");
					return JNIEnv.GetFloatField (Handle, width_jfieldId);
				}
				set {
					const string __id = "width.F";

					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "F");
					try {
						JNIEnv.SetField (Handle, width_jfieldId, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Resolves the Java class used for the field and method ID lookups in Box.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// Passing java_class_handle by ref lets FindClass store the class reference
					// there and return it on later calls without another lookup.
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Box", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class that MaxX, MaxY and ToRectF use for nonvirtual calls when the runtime
			/// type is a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() to tell a plain Box wrapper from a managed subclass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Box); }
			}

			static	Delegate	cb_maxX;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on MaxX; it supplies the callback through which
			/// Java's maxX() reaches a managed override.
			/// </summary>
			static	Delegate	GetMaxXHandler ()
			{
				if (cb_maxX == null)
					cb_maxX = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_MaxX);
				return cb_maxX;
			}

			/// <summary>
			/// Java-to-managed path for maxX(): it finds the managed peer of the borrowed this
			/// handle and returns the float result directly.
			/// </summary>
			static float n_MaxX (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.Box __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MaxX ();
			}
#pragma warning restore 0169

			static IntPtr id_maxX;
			[Register ("maxX", "()F", "GetMaxXHandler")]
			public virtual unsafe float MaxX ()
			{
				// "()F" means no parameters and a float return. The ID is cached after the first
				// call.
				if (id_maxX == IntPtr.Zero)
					id_maxX = JNIEnv.GetMethodID (class_ref, "maxX", "()F");
				try {

					// For an exact Box the call dispatches virtually in Java. For a managed
					// subclass, for example class MyBox : Box that overrides MaxX and calls
					// base.MaxX(), a virtual call would come back through n_MaxX into the override
					// again, so the Java Box implementation is invoked nonvirtually instead.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_maxX);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maxX", "()F"));
				} finally {
				}
			}

			static	Delegate	cb_maxY;
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates and caches the delegate for maxY().
			/// </summary>
			static	Delegate	GetMaxYHandler ()
			{
				if (cb_maxY == null)
					cb_maxY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_MaxY);
				return cb_maxY;
			}

			static float n_MaxY (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.Box __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.MaxY ();
			}
#pragma warning restore 0169

			static IntPtr id_maxY;
			[Register ("maxY", "()F", "GetMaxYHandler")]
			public virtual unsafe float MaxY ()
			{
				// Cached ID for maxY() with signature "()F", used for the direct virtual call.
				if (id_maxY == IntPtr.Zero)
					id_maxY = JNIEnv.GetMethodID (class_ref, "maxY", "()F");
				try {

					// Same dispatch choice as MaxX: a virtual call for an exact Box, and a
					// nonvirtual call to the Java implementation for managed subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_maxY);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "maxY", "()F"));
				} finally {
				}
			}

			static	Delegate	cb_toRectF;
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates and caches the delegate for toRectF().
			/// </summary>
			static	Delegate	GetToRectFHandler ()
			{
				if (cb_toRectF == null)
					cb_toRectF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToRectF);
				return cb_toRectF;
			}

			/// <summary>
			/// Returns the managed RectF to Java as a new local reference.
			/// </summary>
			static IntPtr n_ToRectF (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.Box __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.ToRectF ());
			}
#pragma warning restore 0169

			static IntPtr id_toRectF;
			[Register ("toRectF", "()Landroid/graphics/RectF;", "GetToRectFHandler")]
			public virtual unsafe global::Android.Graphics.RectF ToRectF ()
			{
				// Cached method ID; the signature says the Java method takes nothing and returns
				// android.graphics.RectF.
				if (id_toRectF == IntPtr.Zero)
					id_toRectF = JNIEnv.GetMethodID (class_ref, "toRectF", "()Landroid/graphics/RectF;");
				try {

					// The call returns a new local reference, and TransferLocalRef hands it to the
					// RectF wrapper, which then releases it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.CallObjectMethod  (Handle, id_toRectF), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toRectF", "()Landroid/graphics/RectF;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static	Delegate	cb_union_Lcom_callenia_androidsvg_SVG_Box_;
#pragma warning disable 0169
			/// <summary>
			/// Lazily creates and caches the delegate for union(SVG.Box).
			/// </summary>
			static	Delegate	GetUnion_Lcom_callenia_androidsvg_SVG_Box_Handler ()
			{
				if (cb_union_Lcom_callenia_androidsvg_SVG_Box_ == null)
					cb_union_Lcom_callenia_androidsvg_SVG_Box_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Union_Lcom_callenia_androidsvg_SVG_Box_);
				return cb_union_Lcom_callenia_androidsvg_SVG_Box_;
			}

			/// <summary>
			/// Both the this handle and the argument handle are borrowed from the Java caller, so
			/// neither is deleted here.
			/// </summary>
			static void n_Union_Lcom_callenia_androidsvg_SVG_Box_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Box __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Finds or creates the managed Box wrapper for the argument before it is passed to
				// the managed Union.
				global::Com.Callenia.Androidsvg.SVG.Box p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Union (p0);
			}
#pragma warning restore 0169

			static IntPtr id_union_Lcom_callenia_androidsvg_SVG_Box_;
		}

		/// <summary>
		/// Binds the existing Java class SVG$CSSClipRect. DoNotGenerateAcw means no Java wrapper
		/// class is produced for this type; its four edges are Java SVG.Length objects reached by
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$CSSClipRect", DoNotGenerateAcw=true)]
		public class CSSClipRect : global::Java.Lang.Object {

			/// <summary>
			/// Lazily filled JNI IDs for the four object-typed edge fields.
			/// </summary>
			static IntPtr bottom_jfieldId;
			static IntPtr left_jfieldId;
			static IntPtr right_jfieldId;
			static IntPtr top_jfieldId;

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$CSSClipRect", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSClipRect); }
			}

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVG_Length_Lcom_callenia_androidsvg_SVG_Length_Lcom_callenia_androidsvg_SVG_Length_Lcom_callenia_androidsvg_SVG_Length_;

			/// <summary>
			/// Wraps an existing Java CSSClipRect handle under the given ownership rule.
			/// </summary>
			protected CSSClipRect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("bottom")]
			public SVG.Length Bottom {
				get {
					const string __id = "bottom.Lcom/callenia/androidsvg/SVG$Length;";

					// The descriptor names the nested Java class SVG$Length, so the field must
					// hold that type.
					if (bottom_jfieldId == IntPtr.Zero)
						bottom_jfieldId = JNIEnv.GetFieldID (class_ref, "bottom", "Lcom/callenia/androidsvg/SVG$Length;");
					// GetObjectField returns a new local reference, and TransferLocalRef makes the
					// returned Length wrapper responsible for it.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, bottom_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "bottom.Lcom/callenia/androidsvg/SVG$Length;";

					if (bottom_jfieldId == IntPtr.Zero)
						bottom_jfieldId = JNIEnv.GetFieldID (class_ref, "bottom", "Lcom/callenia/androidsvg/SVG$Length;");
					// Creates a local reference for the value so it can be stored in the Java
					// field.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, bottom_jfieldId, native_value);
					} finally {
						// The Java field now holds its own reference, so the temporary local
						// reference is deleted even when SetField throws.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("left")]
			public SVG.Length Left {
				get {
					const string __id = "left.Lcom/callenia/androidsvg/SVG$Length;";

					// Same lazy lookup and ownership pattern as Bottom, for the left edge.
					if (left_jfieldId == IntPtr.Zero)
						left_jfieldId = JNIEnv.GetFieldID (class_ref, "left", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, left_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "left.Lcom/callenia/androidsvg/SVG$Length;";

					if (left_jfieldId == IntPtr.Zero)
						left_jfieldId = JNIEnv.GetFieldID (class_ref, "left", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, left_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("right")]
			public SVG.Length Right {
				get {
					const string __id = "right.Lcom/callenia/androidsvg/SVG$Length;";

					// Same pattern for the right edge.
					if (right_jfieldId == IntPtr.Zero)
						right_jfieldId = JNIEnv.GetFieldID (class_ref, "right", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, right_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "right.Lcom/callenia/androidsvg/SVG$Length;";

					if (right_jfieldId == IntPtr.Zero)
						right_jfieldId = JNIEnv.GetFieldID (class_ref, "right", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, right_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("top")]
			public SVG.Length Top {
				get {
					const string __id = "top.Lcom/callenia/androidsvg/SVG$Length;";

					// Same pattern for the top edge.
					if (top_jfieldId == IntPtr.Zero)
						top_jfieldId = JNIEnv.GetFieldID (class_ref, "top", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, top_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "top.Lcom/callenia/androidsvg/SVG$Length;";

					if (top_jfieldId == IntPtr.Zero)
						top_jfieldId = JNIEnv.GetFieldID (class_ref, "top", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, top_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}

		/// <summary>
		/// Binds the Java SVG$Circle, a GraphicsElement whose centre and radius are SVG.Length
		/// fields.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Circle", DoNotGenerateAcw=true)]
		protected internal class Circle : global::Com.Callenia.Androidsvg.SVG.GraphicsElement {

			static IntPtr cx_jfieldId;
			static IntPtr cy_jfieldId;
			static IntPtr r_jfieldId;

			/// <summary>
			/// new hides the GraphicsElement members, so Circle's field and constructor lookups
			/// resolve against SVG$Circle and not against the base class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Circle", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Circle); }
			}

			/// <summary>
			/// Wraps an existing Java Circle handle.
			/// </summary>
			protected Circle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Circle']/constructor[@name='SVG.Circle' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Circle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Passing IntPtr.Zero to the base leaves Handle unset, so a handle found here
				// means a Java object is already attached and none should be created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs an instance of its own Java class, so the instance
					// is created from GetType() with the no-argument signature "()V", not from
					// SVG$Circle.
					if (GetType () != typeof (Circle)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Runs the Java constructor after SetHandle has registered this managed
						// object, so Java callbacks made during construction find this peer.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Only an exact Circle reaches this point; it caches the <init> ID of
					// SVG$Circle on first use.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocates the Java object first and attaches it to this wrapper.
					// FinishCreateInstance then runs the constructor, keeping the same two-step
					// order as the subclass branch.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}
			
			/// <summary>
			/// Centre x as a Java SVG.Length object: reads and writes go through the same lazy
			/// field-ID and local-reference handling as CSSClipRect.
			/// </summary>
			[Register ("cx")]
			public SVG.Length Cx {
				get {
					const string __id = "cx.Lcom/callenia/androidsvg/SVG$Length;";

					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cx_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "cx.Lcom/callenia/androidsvg/SVG$Length;";

					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Centre y, handled the same way as Cx.
			/// </summary>
			[Register ("cy")]
			public SVG.Length Cy {
				get {
					const string __id = "cy.Lcom/callenia/androidsvg/SVG$Length;";

					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cy_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "cy.Lcom/callenia/androidsvg/SVG$Length;";

					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cy_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Radius, handled the same way as Cx.
			/// </summary>
			[Register ("r")]
			public SVG.Length R {
				get {
					const string __id = "r.Lcom/callenia/androidsvg/SVG$Length;";

					if (r_jfieldId == IntPtr.Zero)
						r_jfieldId = JNIEnv.GetFieldID (class_ref, "r", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, r_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "r.Lcom/callenia/androidsvg/SVG$Length;";

					if (r_jfieldId == IntPtr.Zero)
						r_jfieldId = JNIEnv.GetFieldID (class_ref, "r", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, r_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$ClipPath", DoNotGenerateAcw=true)]
		protected internal partial class ClipPath : global::Com.Callenia.Androidsvg.SVG.Group, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered {

			/// <summary>
			/// JNI field ID for the clipPathUnitsAreUser field, kept in the same lazy cache slot
			/// pattern as the other field IDs.
			/// </summary>
			static IntPtr clipPathUnitsAreUser_jfieldId;

			/// <summary>
			/// new hides the inherited Group slot, so ClipPath keeps its own Java class reference.
			/// </summary>
			internal static new IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java ClipPath handle.
			/// </summary>
			protected ClipPath (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.ClipPath']/constructor[@name='SVG.ClipPath' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected ClipPath () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A Java object is already attached when Handle is set, so construction stops
				// here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Managed subclasses of ClipPath get an instance of their own Java class,
					// created through the "()V" constructor.
					if (GetType () != typeof (ClipPath)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Exact ClipPath instances use the cached no-argument <init> ID and the same
					// two-step create-then-construct sequence as Circle.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
	}
}
