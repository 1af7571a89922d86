/*
 * Exposes the Java PreserveAspectRatio class and its nested Alignment and Scale enums to managed
 * code over JNI. Each preset and enum-constant property reads a Java static field, and
 * GetAlignment, GetScale and Values call Java methods. Each one looks up its field or method ID on
 * first use and caches it in a static IntPtr, where zero means not looked up yet. Java references
 * that come back are handed to GetObject or GetArray, which take over the local reference.
 * GetAlignment and GetScale also register handlers so Java calls can reach managed overrides, and
 * call the Java code nonvirtually when run on a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']"
	[Register ("com/callenia/androidsvg/PreserveAspectRatio", DoNotGenerateAcw=true)]
	public class PreserveAspectRatio : global::Java.Lang.Object
	{
		/// <summary>
		/// Field ID for BOTTOM, zero until Bottom is first read; two threads racing on that first
		/// read both look up and store the same ID.
		/// </summary>
		static IntPtr BOTTOM_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='BOTTOM']"
		[Register ("BOTTOM")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Bottom {
			get {
				// Only the ID is cached; the field itself is read through JNI on every get, and
				// the wrapper returned reflects whatever object the Java field holds at that
				// moment.
				if (BOTTOM_jfieldId == IntPtr.Zero)
					BOTTOM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOTTOM", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				// __ret is a JNI local reference, valid only in the current native frame until it
				// is released or handed over.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BOTTOM_jfieldId);
				// TransferLocalRef makes the wrapper lookup take over and release __ret, so
				// repeated reads do not pile up local references; a null field gives a zero handle
				// and a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for END, set on the first read of End and reused by later reads.
		/// </summary>
		static IntPtr END_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='END']"
		[Register ("END")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio End {
			get {
				// GetStaticFieldID matches both the name and the type descriptor; if the Java
				// class has no static END of type PreserveAspectRatio, the lookup fails with an
				// exception instead of returning another field.
				if (END_jfieldId == IntPtr.Zero)
					END_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "END", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, END_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for FULLSCREEN; like the other IDs it stays valid while the Java class stays
		/// loaded, which the global class_ref keeps true.
		/// </summary>
		static IntPtr FULLSCREEN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='FULLSCREEN']"
		[Register ("FULLSCREEN")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Fullscreen {
			get {
				// The descriptor Lcom/callenia/androidsvg/PreserveAspectRatio; means the field
				// holds a PreserveAspectRatio instance, not an Alignment or Scale value; its
				// alignment and scale are read back through GetAlignment and GetScale.
				if (FULLSCREEN_jfieldId == IntPtr.Zero)
					FULLSCREEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FULLSCREEN", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FULLSCREEN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr FULLSCREEN_START_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='FULLSCREEN_START']"
		[Register ("FULLSCREEN_START")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio FullscreenStart {
			get {
				if (FULLSCREEN_START_jfieldId == IntPtr.Zero)
					FULLSCREEN_START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FULLSCREEN_START", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FULLSCREEN_START_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for LETTERBOX, cached the same way as the fields above.
		/// </summary>
		static IntPtr LETTERBOX_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='LETTERBOX']"
		[Register ("LETTERBOX")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Letterbox {
			get {
				// class_ref is evaluated before the ID is requested, so the first access to any
				// preset also loads and caches the Java class handle.
				if (LETTERBOX_jfieldId == IntPtr.Zero)
					LETTERBOX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LETTERBOX", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LETTERBOX_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for START, looked up against class_ref on the first read of Start.
		/// </summary>
		static IntPtr START_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='START']"
		[Register ("START")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Start {
			get {
				if (START_jfieldId == IntPtr.Zero)
					START_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, START_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for STRETCH, filled lazily on the first read of Stretch.
		/// </summary>
		static IntPtr STRETCH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='STRETCH']"
		[Register ("STRETCH")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Stretch {
			get {
				if (STRETCH_jfieldId == IntPtr.Zero)
					STRETCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STRETCH", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, STRETCH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for TOP, filled lazily on the first read of Top.
		/// </summary>
		static IntPtr TOP_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='TOP']"
		[Register ("TOP")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Top {
			get {
				if (TOP_jfieldId == IntPtr.Zero)
					TOP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOP", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TOP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID for UNSCALED, the last of the preset fields; it follows the same lazy lookup.
		/// </summary>
		static IntPtr UNSCALED_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/field[@name='UNSCALED']"
		[Register ("UNSCALED")]
		public static global::Com.Callenia.Androidsvg.PreserveAspectRatio Unscaled {
			get {
				if (UNSCALED_jfieldId == IntPtr.Zero)
					UNSCALED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNSCALED", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNSCALED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Global reference to the Java PreserveAspectRatio class, filled by FindClass; new hides
		/// the inherited member of the same name so this class keeps its own handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass looks the class up only while the handle is zero and returns the
				// cached handle afterwards; every field and method lookup in PreserveAspectRatio
				// itself goes through it.
				return JNIEnv.FindClass ("com/callenia/androidsvg/PreserveAspectRatio", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own getAlignment and getScale implementations are called
		/// nonvirtually when this wrapper is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in GetAlignment and GetScale: equal means a plain wrapper,
		/// different means a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PreserveAspectRatio); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as a preset read from a static field;
		/// transfer tells the base class whether to take over javaReference or leave it to the
		/// caller.
		/// </summary>
		protected PreserveAspectRatio (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_callenia_androidsvg_PreserveAspectRatio_Alignment_Lcom_callenia_androidsvg_PreserveAspectRatio_Scale_;
		/// <summary>
		/// Delegate for Java calls into getAlignment, created once and held in a static field so it
		/// stays reachable, and is not collected, while native code can still call it.
		/// </summary>
		static Delegate cb_getAlignment;
#pragma warning disable 0169
		/// <summary>
		/// Named in GetAlignment's Register attribute; the runtime calls it to obtain the native
		/// entry point when a managed subclass overrides getAlignment.
		/// </summary>
		static Delegate GetGetAlignmentHandler ()
		{
			if (cb_getAlignment == null)
				cb_getAlignment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAlignment);
			return cb_getAlignment;
		}

		/// <summary>
		/// Runs when Java calls getAlignment on an object backed by a managed subclass. GetObject
		/// uses DoNotTransfer because native__this belongs to the Java caller, then the virtual
		/// GetAlignment runs, so a managed override is what answers.
		/// </summary>
		static IntPtr n_GetAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.PreserveAspectRatio __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java owns the returned value, so the managed result becomes a new local reference; a
			// null result becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.GetAlignment ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getAlignment, used only on the virtual-call path below.
		/// </summary>
		static IntPtr id_getAlignment;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/method[@name='getAlignment' and count(parameter)=0]"
		[Register ("getAlignment", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;", "GetGetAlignmentHandler")]
		public virtual unsafe global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment GetAlignment ()
		{
			if (id_getAlignment == IntPtr.Zero)
				id_getAlignment = JNIEnv.GetMethodID (class_ref, "getAlignment", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
			try {

				// With the cached ID and a virtual call, a plain wrapper reaches the Java method
				// directly. On a managed subclass a virtual call could come back through
				// n_GetAlignment to the override, so an override calling base.GetAlignment() would
				// recurse; the nonvirtual call on ThresholdClass runs the Java implementation
				// instead, looking its method ID up on every call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (JNIEnv.CallObjectMethod  (Handle, id_getAlignment), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAlignment", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for Java calls into getScale, held in a static field for the same reason as
		/// cb_getAlignment.
		/// </summary>
		static Delegate cb_getScale;
#pragma warning disable 0169
		static Delegate GetGetScaleHandler ()
		{
			if (cb_getScale == null)
				cb_getScale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScale);
			return cb_getScale;
		}

		/// <summary>
		/// Java-to-managed entry for getScale, working like n_GetAlignment: it borrows native__this
		/// without owning it and returns a new local reference to the managed result.
		/// </summary>
		static IntPtr n_GetScale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Callenia.Androidsvg.PreserveAspectRatio __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetScale ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getScale on the virtual-call path.
		/// </summary>
		static IntPtr id_getScale;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio']/method[@name='getScale' and count(parameter)=0]"
		[Register ("getScale", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;", "GetGetScaleHandler")]
		public virtual unsafe global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale GetScale ()
		{
			if (id_getScale == IntPtr.Zero)
				id_getScale = JNIEnv.GetMethodID (class_ref, "getScale", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;");
			try {

				// Same split as in GetAlignment: a direct virtual call for a plain wrapper, a
				// nonvirtual call to the Java getScale for a managed subclass so base.GetScale()
				// in an override does not recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale> (JNIEnv.CallObjectMethod  (Handle, id_getScale), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScale", "()Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']"
		[Register ("com/callenia/androidsvg/PreserveAspectRatio$Alignment", DoNotGenerateAcw=true)]
		public sealed class Alignment : global::Java.Lang.Enum {
			/// <summary>
			/// Alignment is sealed and wraps a Java enum, so it has no managed subclasses and needs
			/// no handler or nonvirtual path. Its ten constants, None and the nine XxxYyy names,
			/// are read from Java static fields like the presets above; this is the ID for None.
			/// </summary>
			static IntPtr None_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='None']"
			[Register ("None")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment None {
				get {
					if (None_jfieldId == IntPtr.Zero)
						None_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "None", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, None_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr XMaxYMax_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMaxYMax']"
			[Register ("XMaxYMax")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMaxYMax {
				get {
					if (XMaxYMax_jfieldId == IntPtr.Zero)
						XMaxYMax_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMaxYMax", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMaxYMax_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for XMaxYMid, resolved against the Alignment class_ref, not the outer
			/// class's handle.
			/// </summary>
			static IntPtr XMaxYMid_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMaxYMid']"
			[Register ("XMaxYMid")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMaxYMid {
				get {
					if (XMaxYMid_jfieldId == IntPtr.Zero)
						XMaxYMid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMaxYMid", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMaxYMid_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for XMaxYMin, lazily filled like its neighbours.
			/// </summary>
			static IntPtr XMaxYMin_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMaxYMin']"
			[Register ("XMaxYMin")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMaxYMin {
				get {
					if (XMaxYMin_jfieldId == IntPtr.Zero)
						XMaxYMin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMaxYMin", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMaxYMin_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr XMidYMax_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMidYMax']"
			[Register ("XMidYMax")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMidYMax {
				get {
					// The descriptor ends in $Alignment;, the JNI form of the nested Java class,
					// so a field of the outer class type would not match.
					if (XMidYMax_jfieldId == IntPtr.Zero)
						XMidYMax_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMidYMax", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMidYMax_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for XMidYMid, zero until XMidYMid is first read.
			/// </summary>
			static IntPtr XMidYMid_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMidYMid']"
			[Register ("XMidYMid")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMidYMid {
				get {
					if (XMidYMid_jfieldId == IntPtr.Zero)
						XMidYMid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMidYMid", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMidYMid_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr XMidYMin_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMidYMin']"
			[Register ("XMidYMin")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMidYMin {
				get {
					if (XMidYMin_jfieldId == IntPtr.Zero)
						XMidYMin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMidYMin", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMidYMin_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr XMinYMax_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMinYMax']"
			[Register ("XMinYMax")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMinYMax {
				get {
					if (XMinYMax_jfieldId == IntPtr.Zero)
						XMinYMax_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMinYMax", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMinYMax_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr XMinYMid_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMinYMid']"
			[Register ("XMinYMid")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMinYMid {
				get {
					if (XMinYMid_jfieldId == IntPtr.Zero)
						XMinYMid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMinYMid", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMinYMid_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for XMinYMin, the last Alignment constant exposed here.
			/// </summary>
			static IntPtr XMinYMin_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/field[@name='XMinYMin']"
			[Register ("XMinYMin")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment XMinYMin {
				get {
					if (XMinYMin_jfieldId == IntPtr.Zero)
						XMinYMin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "XMinYMin", "Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, XMinYMin_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Global reference to the Java Alignment class, kept apart from the outer class's
			/// handle; new hides the inherited member of the same name.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The $ in the name is the JNI spelling of the nested Java class Alignment
					// inside PreserveAspectRatio.
					return JNIEnv.FindClass ("com/callenia/androidsvg/PreserveAspectRatio$Alignment", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Alignment); }
			}

			/// <summary>
			/// internal, so Alignment objects come only from Java, through the constants, Values()
			/// or GetAlignment, and not from code outside this assembly.
			/// </summary>
			internal Alignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Alignment']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;", "")]
			public static unsafe global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment[] Values ()
			{
				// values() is static, so its ID is looked up with GetStaticMethodID and called on
				// class_ref with no instance.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/PreserveAspectRatio$Alignment;");
				try {
					// GetArray converts the Java array returned by values() into an Alignment[]
					// and, with TransferLocalRef, takes over the array's local reference; the
					// element order is the order Java's values() gives.
					return (global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Callenia.Androidsvg.PreserveAspectRatio.Alignment));
				} finally {
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Scale']"
		[Register ("com/callenia/androidsvg/PreserveAspectRatio$Scale", DoNotGenerateAcw=true)]
		public sealed class Scale : global::Java.Lang.Enum {
			/// <summary>
			/// Scale is a sealed wrapper of a Java enum with two constants, Meet and Slice, read
			/// the same way as the Alignment constants; this is the ID for Meet.
			/// </summary>
			static IntPtr Meet_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Scale']/field[@name='Meet']"
			[Register ("Meet")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale Meet {
				get {
					if (Meet_jfieldId == IntPtr.Zero)
						Meet_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Meet", "Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Meet_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for Slice, looked up against Scale's own class_ref.
			/// </summary>
			static IntPtr Slice_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Scale']/field[@name='Slice']"
			[Register ("Slice")]
			public static global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale Slice {
				get {
					if (Slice_jfieldId == IntPtr.Zero)
						Slice_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Slice", "Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Slice_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Global reference to the Java Scale class, filled by FindClass on first use.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// $Scale names the nested Java class Scale of PreserveAspectRatio.
					return JNIEnv.FindClass ("com/callenia/androidsvg/PreserveAspectRatio$Scale", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Scale); }
			}

			/// <summary>
			/// internal: Scale objects are obtained from Java only, through Meet, Slice, Values()
			/// or GetScale.
			/// </summary>
			internal Scale (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='PreserveAspectRatio.Scale']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;", "")]
			public static unsafe global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale[] Values ()
			{
				// Static method ID for values(), looked up once and reused by later calls.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/PreserveAspectRatio$Scale;");
				try {
					// The returned Java array becomes a managed Scale[] of wrappers, and the
					// array's local reference is taken over so it is not left open.
					return (global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Callenia.Androidsvg.PreserveAspectRatio.Scale));
				} finally {
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
		}
	}
}
