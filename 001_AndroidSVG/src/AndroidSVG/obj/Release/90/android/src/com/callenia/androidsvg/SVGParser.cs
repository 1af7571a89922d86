/*
 * Exposes a Java SVG parser class and its two nested types, SVGAttr and TextScanner, to C# through
 * JNI, so managed code can read and write their fields and call their methods. Each member looks
 * up a class handle, field ID or method ID on first use, keeps it in a static IntPtr, and reuses
 * it afterwards. Calls from C# go out through JNIEnv. Calls from Java come back through static n_
 * callbacks, whose delegates are built on request by the Get...Handler methods named in Register
 * attributes; each callback finds the managed peer and forwards to it. Virtual wrappers compare
 * the runtime type with ThresholdType to choose between a virtual and a nonvirtual Java call.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	[Register ("com/callenia/androidsvg/SVGParser", DoNotGenerateAcw=true)]
	public partial class SVGParser : global::Org.Xml.Sax.Ext.DefaultHandler2 {

		/// <summary>
		/// Field ID of the Java static field supportedFeatures. It stays IntPtr.Zero until the
		/// first get or set of SupportedFeatures fills it, and both accessors share it, so normally
		/// only the first access pays for the lookup.
		/// </summary>
		static IntPtr supportedFeatures_jfieldId;

		/// <summary>
		/// Reads and writes a static Java field of type java.util.HashSet held by the class rather
		/// than by an instance, so every SVGParser in the Java runtime shares one set. The property
		/// is protected, so from C# only this class and its subclasses reach it.
		/// </summary>
		[Register ("supportedFeatures")]
		protected static Java.Util.HashSet SupportedFeatures {
			get {
				// The name and the JNI descriptor must match the Java declaration exactly; a wrong
				// spelling makes the lookup fail on first access rather than when the assembly
				// loads.
				if (supportedFeatures_jfieldId == IntPtr.Zero)
					supportedFeatures_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "supportedFeatures", "Ljava/util/HashSet;");
				// GetStaticObjectField returns a new local reference. TransferLocalRef on the next
				// line hands it to the wrapper, which releases it, so no DeleteLocalRef is needed
				// here. When the Java field holds null the handle is zero and the getter returns
				// null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, supportedFeatures_jfieldId);
				return global::Java.Lang.Object.GetObject<Java.Util.HashSet> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Same lazy lookup as in the getter; the setter may be the first accessor ever
				// called, so it cannot count on the getter having filled the ID.
				if (supportedFeatures_jfieldId == IntPtr.Zero)
					supportedFeatures_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "supportedFeatures", "Ljava/util/HashSet;");
				// ToLocalJniHandle makes a fresh local reference to the Java object behind the
				// managed HashSet, or zero for a null value, which stores Java null in the field.
				IntPtr native_value =  JNIEnv.ToLocalJniHandle (value);
				try {
					// The finally block deletes the local reference even if SetStaticField throws.
					// The Java field keeps its own reference, so deleting the local one does not
					// clear the stored set; without the delete, each set would use up a slot in
					// the thread's local reference table.
					JNIEnv.SetStaticField (class_ref, supportedFeatures_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Class reference for SVGParser, filled by FindClass the first time class_ref is read and
		/// reused after that; it starts as zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every ID lookup and static access in SVGParser goes through this property, so they all
		/// resolve against the same class object.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Because java_class_handle is passed by ref, FindClass can store the class
				// reference in that field on the first call and hand back the stored value on
				// later calls.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVGParser", ref  java_class_handle);
			}
		}

		/// <summary>
		/// Names the Java class this wrapper binds; a nonvirtual call made from a wrapper runs this
		/// class's own Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type this wrapper was written for. A runtime type other than this one means
		/// the object is a managed subclass, which changes how virtual calls are made.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SVGParser); }
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up only on the path where
		/// the object being built is exactly SVGParser, not a subclass.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Lets the runtime wrap a Java object that already exists. javaReference is its JNI
		/// handle, and transfer says whether this wrapper takes over that reference or leaves it
		/// with the caller.
		/// </summary>
		protected SVGParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java SVGParser and binds this managed object to it. The base call passes
		/// IntPtr.Zero, so no Java object is attached yet and the body decides how to create one.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public SVGParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already attached to this peer, as happens
			// when Java code constructs the object and activates its managed peer. Creating
			// another here would leave two Java objects for one managed peer, so the constructor
			// returns at once.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be of the subclass's own Java type
				// so that Java can reach its overrides. StartCreateInstance therefore gets the
				// managed type instead of class_ref, and id_ctor is not used on this path.
				if (GetType () != typeof (SVGParser)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					// SetHandle runs before FinishCreateInstance, so the peer is already
					// registered when the Java constructor executes, and any callback the
					// constructor makes into C# finds this managed object.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// For an exact SVGParser, the constructor is resolved once against class_ref and
				// kept in id_ctor for later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance only allocated the Java object; this call runs its
				// constructor, so the Java object is fully built only after this line.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Method IDs are named after the Java method plus its JNI parameter descriptor, with the
		/// descriptor characters changed into identifier-safe ones: parse(java.io.InputStream)
		/// becomes id_parse_Ljava_io_InputStream_. Overloads therefore get different slots.
		/// </summary>
		static IntPtr id_parse_Ljava_io_InputStream_;
		static IntPtr id_parseLength_Ljava_lang_String_;
		static IntPtr id_processStyleProperty_Lcom_callenia_androidsvg_SVG_Style_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setSupportedFormats_arrayLjava_lang_String_;
		/// <summary>
		/// Cached delegate for Java calls to parse. The static field keeps the delegate reachable,
		/// because the native side holds only a function pointer, which would dangle if the garbage
		/// collector reclaimed the delegate.
		/// </summary>
		static Delegate cb_parse_Ljava_io_InputStream_;
		/// <summary>
		/// Returns the delegate that Java invokes for parse. It is built on the first request, and
		/// the same instance is returned after that.
		/// </summary>
		static Delegate GetParse_Ljava_io_InputStream_Handler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the callback so that a managed exception is
			// turned into a Java-side exception instead of crossing the native frame unhandled.
			if (cb_parse_Ljava_io_InputStream_ == null)
				cb_parse_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_io_InputStream_);
			return cb_parse_Ljava_io_InputStream_;
		}

		/// <summary>
		/// Entry point for Java calls to parse. jnienv is the calling thread's JNI environment,
		/// native__this is the Java object and native_p0 is the java.io.InputStream argument. All
		/// of these belong to the Java caller, so each is wrapped with DoNotTransfer and never
		/// deleted here.
		/// </summary>
		static IntPtr n_Parse_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// GetObject finds the managed peer for native__this, or makes one, so the call lands
			// on the right C# instance and any override in a subclass runs.
			global::Com.Callenia.Androidsvg.SVGParser __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// InputStreamInvoker presents the Java InputStream as a System.IO.Stream, so reads on
			// p0 pull bytes from the Java stream through JNI instead of copying the whole stream
			// first.
			global::System.IO.Stream p0 = (global::System.IO.Stream) global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference that Java receives as the return
			// value; a null result reaches Java as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the setSupportedFormats callback, kept in a static field for the same
		/// reason as cb_parse_Ljava_io_InputStream_.
		/// </summary>
		static Delegate cb_setSupportedFormats_arrayLjava_lang_String_;
		/// <summary>
		/// Same build-once pattern as GetParse_Ljava_io_InputStream_Handler, but the delegate type
		/// is an Action, since the Java method returns void.
		/// </summary>
		static Delegate GetSetSupportedFormats_arrayLjava_lang_String_Handler ()
		{
			if (cb_setSupportedFormats_arrayLjava_lang_String_ == null)
				cb_setSupportedFormats_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSupportedFormats_arrayLjava_lang_String_);
			return cb_setSupportedFormats_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for setSupportedFormats(String[]). The Java array is first copied
		/// into a managed string[], so the managed method works on a copy, not on the Java array
		/// itself.
		/// </summary>
		static void n_SetSupportedFormats_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Callenia.Androidsvg.SVGParser __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray reads each element of the Java String[] into a new managed array of
			// strings, which is why the element type is passed as typeof(string).
			global::System.String[] p0 = (global::System.String[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			// Any element the managed method changes exists only in the managed copy at this
			// point.
			__this.SetSupportedFormats (p0);
			// CopyArray writes the managed elements back into native_p0, so a Java caller that
			// looks at its array afterwards sees the changes. The check skips the write-back when
			// the conversion produced no managed array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGParser$SVGAttr", DoNotGenerateAcw=true)]
		public sealed class SVGAttr : global::Java.Lang.Enum {

			/// <summary>
			/// SVGAttr wraps a Java enum, so each constant is a static Java field read by a getter
			/// below, and each getter has its own cached field ID like this one for UNSUPPORTED.
			/// The managed names change case only: UNSUPPORTED becomes Unsupported.
			/// </summary>
			static IntPtr UNSUPPORTED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='UNSUPPORTED']"
			[Register ("UNSUPPORTED")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Unsupported {
				// The getter has no setter, because enum constants are read-only on the Java side.
				get {
					if (UNSUPPORTED_jfieldId == IntPtr.Zero)
						UNSUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNSUPPORTED", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					// Only the field ID is cached. The static field itself is read again on every
					// access, so each read crosses JNI once.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNSUPPORTED_jfieldId);
					// TransferLocalRef makes the wrapper release the local reference from
					// GetStaticObjectField, so repeated reads do not pile up references.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant clip, behind the Clip property. Each constant needs
			/// its own ID field: if two getters shared one, whichever ran first would fix the ID,
			/// and the other would return the wrong constant.
			/// </summary>
			static IntPtr clip_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='clip']"
			[Register ("clip")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Clip {
				get {
					if (clip_jfieldId == IntPtr.Zero)
						clip_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "clip", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, clip_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for clipPathUnits. CamelCase Java names only gain a capital first letter in
			/// C#, here ClipPathUnits.
			/// </summary>
			static IntPtr clipPathUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='clipPathUnits']"
			[Register ("clipPathUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ClipPathUnits {
				get {
					if (clipPathUnits_jfieldId == IntPtr.Zero)
						clipPathUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "clipPathUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, clipPathUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for clip_path. Snake-case Java names become PascalCase in C#, so the
			/// underscore disappears in ClipPath, but GetStaticFieldID still needs the Java
			/// spelling with the underscore.
			/// </summary>
			static IntPtr clip_path_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='clip_path']"
			[Register ("clip_path")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ClipPath {
				get {
					if (clip_path_jfieldId == IntPtr.Zero)
						clip_path_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "clip_path", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, clip_path_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for clip_rule, read by ClipRule; zero until ClipRule is first read.
			/// </summary>
			static IntPtr clip_rule_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='clip_rule']"
			[Register ("clip_rule")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ClipRule {
				get {
					if (clip_rule_jfieldId == IntPtr.Zero)
						clip_rule_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "clip_rule", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, clip_rule_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the color constant. The Color property is an SVGAttr and has nothing to
			/// do with any Android color type.
			/// </summary>
			static IntPtr color_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='color']"
			[Register ("color")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Color {
				get {
					if (color_jfieldId == IntPtr.Zero)
						color_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "color", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, color_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant cx, read by the Cx getter.
			/// </summary>
			static IntPtr cx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='cx']"
			[Register ("cx")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Cx {
				get {
					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, cx_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant cy, read by the Cy getter; it is looked up separately
			/// from cx even though the two entries are next to each other.
			/// </summary>
			static IntPtr cy_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='cy']"
			[Register ("cy")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Cy {
				get {
					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, cy_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the one-letter Java constant d, exposed as D. The JNI descriptor is the
			/// enum's own type, as it is for every constant in this class.
			/// </summary>
			static IntPtr d_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='d']"
			[Register ("d")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr D {
				get {
					if (d_jfieldId == IntPtr.Zero)
						d_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "d", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, d_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for direction, read by Direction; filled on first access and kept for the
			/// rest of the process.
			/// </summary>
			static IntPtr direction_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='direction']"
			[Register ("direction")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Direction {
				get {
					if (direction_jfieldId == IntPtr.Zero)
						direction_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "direction", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, direction_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for display, read by Display.
			/// </summary>
			static IntPtr display_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='display']"
			[Register ("display")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Display {
				get {
					if (display_jfieldId == IntPtr.Zero)
						display_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "display", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, display_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant dx, behind Dx.
			/// </summary>
			static IntPtr dx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='dx']"
			[Register ("dx")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Dx {
				get {
					if (dx_jfieldId == IntPtr.Zero)
						dx_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "dx", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, dx_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant dy, behind Dy.
			/// </summary>
			static IntPtr dy_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='dy']"
			[Register ("dy")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Dy {
				get {
					if (dy_jfieldId == IntPtr.Zero)
						dy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "dy", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, dy_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for fill, read by Fill. The related constants fill_opacity and fill_rule
			/// each keep their own separate IDs below.
			/// </summary>
			static IntPtr fill_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='fill']"
			[Register ("fill")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Fill {
				get {
					if (fill_jfieldId == IntPtr.Zero)
						fill_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fill", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fill_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for fill_opacity, exposed as FillOpacity; the Register attribute on the
			/// property keeps the Java spelling.
			/// </summary>
			static IntPtr fill_opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='fill_opacity']"
			[Register ("fill_opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FillOpacity {
				get {
					if (fill_opacity_jfieldId == IntPtr.Zero)
						fill_opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fill_opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fill_opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for fill_rule, exposed as FillRule.
			/// </summary>
			static IntPtr fill_rule_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='fill_rule']"
			[Register ("fill_rule")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FillRule {
				get {
					if (fill_rule_jfieldId == IntPtr.Zero)
						fill_rule_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fill_rule", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fill_rule_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for font, read by Font; the font_* constants that follow are separate enum
			/// values with their own IDs.
			/// </summary>
			static IntPtr font_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='font']"
			[Register ("font")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Font {
				get {
					if (font_jfieldId == IntPtr.Zero)
						font_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "font", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, font_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for font_family, read by FontFamily.
			/// </summary>
			static IntPtr font_family_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='font_family']"
			[Register ("font_family")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FontFamily {
				get {
					if (font_family_jfieldId == IntPtr.Zero)
						font_family_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "font_family", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, font_family_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for font_size, read by FontSize.
			/// </summary>
			static IntPtr font_size_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='font_size']"
			[Register ("font_size")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FontSize {
				get {
					if (font_size_jfieldId == IntPtr.Zero)
						font_size_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "font_size", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, font_size_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for font_style, read by FontStyle.
			/// </summary>
			static IntPtr font_style_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='font_style']"
			[Register ("font_style")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FontStyle {
				get {
					if (font_style_jfieldId == IntPtr.Zero)
						font_style_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "font_style", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, font_style_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for font_weight, read by FontWeight.
			/// </summary>
			static IntPtr font_weight_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='font_weight']"
			[Register ("font_weight")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr FontWeight {
				get {
					if (font_weight_jfieldId == IntPtr.Zero)
						font_weight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "font_weight", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, font_weight_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant fx, read by Fx.
			/// </summary>
			static IntPtr fx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='fx']"
			[Register ("fx")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Fx {
				get {
					if (fx_jfieldId == IntPtr.Zero)
						fx_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fx", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fx_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant fy, read by Fy.
			/// </summary>
			static IntPtr fy_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='fy']"
			[Register ("fy")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Fy {
				get {
					if (fy_jfieldId == IntPtr.Zero)
						fy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fy", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fy_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for gradientTransform, read by GradientTransform; camelCase, so only the
			/// first letter changes.
			/// </summary>
			static IntPtr gradientTransform_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='gradientTransform']"
			[Register ("gradientTransform")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr GradientTransform {
				get {
					if (gradientTransform_jfieldId == IntPtr.Zero)
						gradientTransform_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "gradientTransform", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, gradientTransform_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for gradientUnits, read by GradientUnits.
			/// </summary>
			static IntPtr gradientUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='gradientUnits']"
			[Register ("gradientUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr GradientUnits {
				get {
					if (gradientUnits_jfieldId == IntPtr.Zero)
						gradientUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "gradientUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, gradientUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for height, read by Height.
			/// </summary>
			static IntPtr height_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='height']"
			[Register ("height")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Height {
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, height_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for href, read by Href.
			/// </summary>
			static IntPtr href_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='href']"
			[Register ("href")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Href {
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "href", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, href_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the constant id, exposed as Id. It is an ordinary enum value and has no
			/// link to Java object identity or to any JNI ID held in this class.
			/// </summary>
			static IntPtr id_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='id']"
			[Register ("id")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Id {
				get {
					if (id_jfieldId == IntPtr.Zero)
						id_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "id", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, id_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for marker, read by Marker. The four camelCase and three snake-case marker
			/// constants below are separate values with separate IDs.
			/// </summary>
			static IntPtr marker_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='marker']"
			[Register ("marker")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Marker {
				get {
					if (marker_jfieldId == IntPtr.Zero)
						marker_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "marker", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, marker_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for markerHeight, read by MarkerHeight.
			/// </summary>
			static IntPtr markerHeight_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='markerHeight']"
			[Register ("markerHeight")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerHeight {
				get {
					if (markerHeight_jfieldId == IntPtr.Zero)
						markerHeight_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "markerHeight", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, markerHeight_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for markerUnits, read by MarkerUnits.
			/// </summary>
			static IntPtr markerUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='markerUnits']"
			[Register ("markerUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerUnits {
				get {
					if (markerUnits_jfieldId == IntPtr.Zero)
						markerUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "markerUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, markerUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for markerWidth, read by MarkerWidth.
			/// </summary>
			static IntPtr markerWidth_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='markerWidth']"
			[Register ("markerWidth")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerWidth {
				get {
					if (markerWidth_jfieldId == IntPtr.Zero)
						markerWidth_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "markerWidth", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, markerWidth_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for marker_end, read by MarkerEnd.
			/// </summary>
			static IntPtr marker_end_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='marker_end']"
			[Register ("marker_end")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerEnd {
				get {
					if (marker_end_jfieldId == IntPtr.Zero)
						marker_end_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "marker_end", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, marker_end_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for marker_mid, read by MarkerMid.
			/// </summary>
			static IntPtr marker_mid_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='marker_mid']"
			[Register ("marker_mid")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerMid {
				get {
					if (marker_mid_jfieldId == IntPtr.Zero)
						marker_mid_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "marker_mid", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, marker_mid_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for marker_start, read by MarkerStart.
			/// </summary>
			static IntPtr marker_start_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='marker_start']"
			[Register ("marker_start")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MarkerStart {
				get {
					if (marker_start_jfieldId == IntPtr.Zero)
						marker_start_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "marker_start", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, marker_start_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for mask, read by Mask.
			/// </summary>
			static IntPtr mask_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='mask']"
			[Register ("mask")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Mask {
				get {
					if (mask_jfieldId == IntPtr.Zero)
						mask_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mask", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mask_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for maskContentUnits, read by MaskContentUnits.
			/// </summary>
			static IntPtr maskContentUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='maskContentUnits']"
			[Register ("maskContentUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MaskContentUnits {
				get {
					if (maskContentUnits_jfieldId == IntPtr.Zero)
						maskContentUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "maskContentUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, maskContentUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for maskUnits, read by MaskUnits.
			/// </summary>
			static IntPtr maskUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='maskUnits']"
			[Register ("maskUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr MaskUnits {
				get {
					if (maskUnits_jfieldId == IntPtr.Zero)
						maskUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "maskUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, maskUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for media, read by Media.
			/// </summary>
			static IntPtr media_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='media']"
			[Register ("media")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Media {
				get {
					if (media_jfieldId == IntPtr.Zero)
						media_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "media", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, media_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for offset, read by Offset. startOffset further down is a separate
			/// constant.
			/// </summary>
			static IntPtr offset_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='offset']"
			[Register ("offset")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Offset {
				get {
					if (offset_jfieldId == IntPtr.Zero)
						offset_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "offset", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, offset_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for opacity, read by Opacity.
			/// </summary>
			static IntPtr opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='opacity']"
			[Register ("opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Opacity {
				get {
					if (opacity_jfieldId == IntPtr.Zero)
						opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for orient, read by Orient.
			/// </summary>
			static IntPtr orient_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='orient']"
			[Register ("orient")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Orient {
				get {
					if (orient_jfieldId == IntPtr.Zero)
						orient_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "orient", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, orient_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for overflow, read by Overflow.
			/// </summary>
			static IntPtr overflow_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='overflow']"
			[Register ("overflow")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Overflow {
				get {
					if (overflow_jfieldId == IntPtr.Zero)
						overflow_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "overflow", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, overflow_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for pathLength, read by PathLength.
			/// </summary>
			static IntPtr pathLength_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='pathLength']"
			[Register ("pathLength")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr PathLength {
				get {
					if (pathLength_jfieldId == IntPtr.Zero)
						pathLength_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pathLength", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, pathLength_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for patternContentUnits, read by PatternContentUnits.
			/// </summary>
			static IntPtr patternContentUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='patternContentUnits']"
			[Register ("patternContentUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr PatternContentUnits {
				get {
					if (patternContentUnits_jfieldId == IntPtr.Zero)
						patternContentUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "patternContentUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, patternContentUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for patternTransform, read by PatternTransform.
			/// </summary>
			static IntPtr patternTransform_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='patternTransform']"
			[Register ("patternTransform")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr PatternTransform {
				get {
					if (patternTransform_jfieldId == IntPtr.Zero)
						patternTransform_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "patternTransform", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, patternTransform_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for patternUnits, read by PatternUnits.
			/// </summary>
			static IntPtr patternUnits_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='patternUnits']"
			[Register ("patternUnits")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr PatternUnits {
				get {
					if (patternUnits_jfieldId == IntPtr.Zero)
						patternUnits_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "patternUnits", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, patternUnits_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for points, read by Points.
			/// </summary>
			static IntPtr points_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='points']"
			[Register ("points")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Points {
				get {
					if (points_jfieldId == IntPtr.Zero)
						points_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "points", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, points_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for preserveAspectRatio, read by PreserveAspectRatio; the longest camelCase
			/// name here, passed unchanged to the lookup.
			/// </summary>
			static IntPtr preserveAspectRatio_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='preserveAspectRatio']"
			[Register ("preserveAspectRatio")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr PreserveAspectRatio {
				get {
					if (preserveAspectRatio_jfieldId == IntPtr.Zero)
						preserveAspectRatio_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "preserveAspectRatio", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, preserveAspectRatio_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant r, read by R.
			/// </summary>
			static IntPtr r_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='r']"
			[Register ("r")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr R {
				get {
					if (r_jfieldId == IntPtr.Zero)
						r_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "r", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, r_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for refX, read by RefX.
			/// </summary>
			static IntPtr refX_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='refX']"
			[Register ("refX")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RefX {
				get {
					if (refX_jfieldId == IntPtr.Zero)
						refX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "refX", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, refX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for refY, read by RefY.
			/// </summary>
			static IntPtr refY_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='refY']"
			[Register ("refY")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RefY {
				get {
					if (refY_jfieldId == IntPtr.Zero)
						refY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "refY", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, refY_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for requiredExtensions, read by RequiredExtensions. The static field
			/// supportedFeatures on SVGParser is unrelated to these enum constants.
			/// </summary>
			static IntPtr requiredExtensions_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='requiredExtensions']"
			[Register ("requiredExtensions")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RequiredExtensions {
				get {
					if (requiredExtensions_jfieldId == IntPtr.Zero)
						requiredExtensions_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "requiredExtensions", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, requiredExtensions_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for requiredFeatures, read by RequiredFeatures.
			/// </summary>
			static IntPtr requiredFeatures_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='requiredFeatures']"
			[Register ("requiredFeatures")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RequiredFeatures {
				get {
					if (requiredFeatures_jfieldId == IntPtr.Zero)
						requiredFeatures_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "requiredFeatures", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, requiredFeatures_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for requiredFonts, read by RequiredFonts.
			/// </summary>
			static IntPtr requiredFonts_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='requiredFonts']"
			[Register ("requiredFonts")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RequiredFonts {
				get {
					if (requiredFonts_jfieldId == IntPtr.Zero)
						requiredFonts_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "requiredFonts", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, requiredFonts_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for requiredFormats, read by RequiredFormats.
			/// </summary>
			static IntPtr requiredFormats_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='requiredFormats']"
			[Register ("requiredFormats")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr RequiredFormats {
				get {
					if (requiredFormats_jfieldId == IntPtr.Zero)
						requiredFormats_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "requiredFormats", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, requiredFormats_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant rx, read by Rx.
			/// </summary>
			static IntPtr rx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='rx']"
			[Register ("rx")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Rx {
				get {
					if (rx_jfieldId == IntPtr.Zero)
						rx_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "rx", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, rx_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant ry, read by Ry.
			/// </summary>
			static IntPtr ry_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='ry']"
			[Register ("ry")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Ry {
				get {
					if (ry_jfieldId == IntPtr.Zero)
						ry_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ry", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ry_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for solid_color, read by SolidColor.
			/// </summary>
			static IntPtr solid_color_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='solid_color']"
			[Register ("solid_color")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr SolidColor {
				get {
					if (solid_color_jfieldId == IntPtr.Zero)
						solid_color_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "solid_color", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, solid_color_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for solid_opacity, read by SolidOpacity.
			/// </summary>
			static IntPtr solid_opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='solid_opacity']"
			[Register ("solid_opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr SolidOpacity {
				get {
					if (solid_opacity_jfieldId == IntPtr.Zero)
						solid_opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "solid_opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, solid_opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for spreadMethod, read by SpreadMethod.
			/// </summary>
			static IntPtr spreadMethod_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='spreadMethod']"
			[Register ("spreadMethod")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr SpreadMethod {
				get {
					if (spreadMethod_jfieldId == IntPtr.Zero)
						spreadMethod_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "spreadMethod", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, spreadMethod_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for startOffset, read by StartOffset.
			/// </summary>
			static IntPtr startOffset_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='startOffset']"
			[Register ("startOffset")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StartOffset {
				get {
					if (startOffset_jfieldId == IntPtr.Zero)
						startOffset_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "startOffset", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, startOffset_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stop_color, read by StopColor.
			/// </summary>
			static IntPtr stop_color_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stop_color']"
			[Register ("stop_color")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StopColor {
				get {
					if (stop_color_jfieldId == IntPtr.Zero)
						stop_color_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stop_color", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stop_color_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stop_opacity, read by StopOpacity.
			/// </summary>
			static IntPtr stop_opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stop_opacity']"
			[Register ("stop_opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StopOpacity {
				get {
					if (stop_opacity_jfieldId == IntPtr.Zero)
						stop_opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stop_opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stop_opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke, read by Stroke. The seven stroke_* constants that follow each
			/// have their own ID.
			/// </summary>
			static IntPtr stroke_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke']"
			[Register ("stroke")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Stroke {
				get {
					if (stroke_jfieldId == IntPtr.Zero)
						stroke_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_dasharray, read by StrokeDasharray. Only the letter after each
			/// underscore is capitalised, so dasharray stays in lower case.
			/// </summary>
			static IntPtr stroke_dasharray_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_dasharray']"
			[Register ("stroke_dasharray")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeDasharray {
				get {
					if (stroke_dasharray_jfieldId == IntPtr.Zero)
						stroke_dasharray_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_dasharray", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_dasharray_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_dashoffset, read by StrokeDashoffset.
			/// </summary>
			static IntPtr stroke_dashoffset_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_dashoffset']"
			[Register ("stroke_dashoffset")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeDashoffset {
				get {
					if (stroke_dashoffset_jfieldId == IntPtr.Zero)
						stroke_dashoffset_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_dashoffset", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_dashoffset_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_linecap, read by StrokeLinecap.
			/// </summary>
			static IntPtr stroke_linecap_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_linecap']"
			[Register ("stroke_linecap")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeLinecap {
				get {
					if (stroke_linecap_jfieldId == IntPtr.Zero)
						stroke_linecap_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_linecap", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_linecap_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_linejoin, read by StrokeLinejoin.
			/// </summary>
			static IntPtr stroke_linejoin_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_linejoin']"
			[Register ("stroke_linejoin")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeLinejoin {
				get {
					if (stroke_linejoin_jfieldId == IntPtr.Zero)
						stroke_linejoin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_linejoin", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_linejoin_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_miterlimit, read by StrokeMiterlimit.
			/// </summary>
			static IntPtr stroke_miterlimit_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_miterlimit']"
			[Register ("stroke_miterlimit")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeMiterlimit {
				get {
					if (stroke_miterlimit_jfieldId == IntPtr.Zero)
						stroke_miterlimit_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_miterlimit", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_miterlimit_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_opacity, read by StrokeOpacity.
			/// </summary>
			static IntPtr stroke_opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_opacity']"
			[Register ("stroke_opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeOpacity {
				get {
					if (stroke_opacity_jfieldId == IntPtr.Zero)
						stroke_opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for stroke_width, read by StrokeWidth.
			/// </summary>
			static IntPtr stroke_width_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='stroke_width']"
			[Register ("stroke_width")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr StrokeWidth {
				get {
					if (stroke_width_jfieldId == IntPtr.Zero)
						stroke_width_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "stroke_width", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, stroke_width_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for style, read by Style. The SVG.Style type used elsewhere in the library
			/// is a different thing from this enum value.
			/// </summary>
			static IntPtr style_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='style']"
			[Register ("style")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Style {
				get {
					if (style_jfieldId == IntPtr.Zero)
						style_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, style_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for systemLanguage, read by SystemLanguage.
			/// </summary>
			static IntPtr systemLanguage_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='systemLanguage']"
			[Register ("systemLanguage")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr SystemLanguage {
				get {
					if (systemLanguage_jfieldId == IntPtr.Zero)
						systemLanguage_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "systemLanguage", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, systemLanguage_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for text_anchor, read by TextAnchor.
			/// </summary>
			static IntPtr text_anchor_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='text_anchor']"
			[Register ("text_anchor")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr TextAnchor {
				get {
					if (text_anchor_jfieldId == IntPtr.Zero)
						text_anchor_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "text_anchor", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, text_anchor_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for text_decoration, read by TextDecoration.
			/// </summary>
			static IntPtr text_decoration_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='text_decoration']"
			[Register ("text_decoration")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr TextDecoration {
				get {
					if (text_decoration_jfieldId == IntPtr.Zero)
						text_decoration_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "text_decoration", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, text_decoration_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for transform, read by Transform.
			/// </summary>
			static IntPtr transform_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='transform']"
			[Register ("transform")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Transform {
				get {
					if (transform_jfieldId == IntPtr.Zero)
						transform_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "transform", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, transform_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for type, read by the property named Type. Because of that property,
			/// System.Type has to be written out in full inside this class.
			/// </summary>
			static IntPtr type_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='type']"
			[Register ("type")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Type {
				get {
					if (type_jfieldId == IntPtr.Zero)
						type_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "type", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, type_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for vector_effect, read by VectorEffect.
			/// </summary>
			static IntPtr vector_effect_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='vector_effect']"
			[Register ("vector_effect")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr VectorEffect {
				get {
					if (vector_effect_jfieldId == IntPtr.Zero)
						vector_effect_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "vector_effect", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, vector_effect_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for version, read by Version. Inside SVGAttr this name hides
			/// System.Version, as Type hides System.Type.
			/// </summary>
			static IntPtr version_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='version']"
			[Register ("version")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Version {
				get {
					if (version_jfieldId == IntPtr.Zero)
						version_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "version", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, version_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for viewBox, read by ViewBox.
			/// </summary>
			static IntPtr viewBox_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='viewBox']"
			[Register ("viewBox")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ViewBox {
				get {
					if (viewBox_jfieldId == IntPtr.Zero)
						viewBox_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewBox", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, viewBox_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for viewport_fill, read by ViewportFill.
			/// </summary>
			static IntPtr viewport_fill_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='viewport_fill']"
			[Register ("viewport_fill")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ViewportFill {
				get {
					if (viewport_fill_jfieldId == IntPtr.Zero)
						viewport_fill_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewport_fill", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, viewport_fill_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for viewport_fill_opacity, read by ViewportFillOpacity; both underscores
			/// are dropped in the managed name.
			/// </summary>
			static IntPtr viewport_fill_opacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='viewport_fill_opacity']"
			[Register ("viewport_fill_opacity")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr ViewportFillOpacity {
				get {
					if (viewport_fill_opacity_jfieldId == IntPtr.Zero)
						viewport_fill_opacity_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "viewport_fill_opacity", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, viewport_fill_opacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for visibility, read by Visibility.
			/// </summary>
			static IntPtr visibility_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='visibility']"
			[Register ("visibility")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Visibility {
				get {
					if (visibility_jfieldId == IntPtr.Zero)
						visibility_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "visibility", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, visibility_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for width, read by Width.
			/// </summary>
			static IntPtr width_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='width']"
			[Register ("width")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Width {
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, width_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant x, read by X.
			/// </summary>
			static IntPtr x_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='x']"
			[Register ("x")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, x_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant x1, read by X1.
			/// </summary>
			static IntPtr x1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='x1']"
			[Register ("x1")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr X1 {
				get {
					if (x1_jfieldId == IntPtr.Zero)
						x1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "x1", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, x1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant x2, read by X2.
			/// </summary>
			static IntPtr x2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='x2']"
			[Register ("x2")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr X2 {
				get {
					if (x2_jfieldId == IntPtr.Zero)
						x2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "x2", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, x2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant y, read by Y.
			/// </summary>
			static IntPtr y_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='y']"
			[Register ("y")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, y_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant y1, read by Y1.
			/// </summary>
			static IntPtr y1_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='y1']"
			[Register ("y1")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Y1 {
				get {
					if (y1_jfieldId == IntPtr.Zero)
						y1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "y1", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, y1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Field ID for the Java constant y2, read by Y2; this is the last constant getter in
			/// the class.
			/// </summary>
			static IntPtr y2_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='SVGAttr']/field[@name='y2']"
			[Register ("y2")]
			public static global::Com.Callenia.Androidsvg.SVGParser.SVGAttr Y2 {
				get {
					if (y2_jfieldId == IntPtr.Zero)
						y2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "y2", "Lcom/callenia/androidsvg/SVGParser$SVGAttr;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, y2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.SVGAttr> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// SVGAttr's own class reference. It is separate from SVGParser.java_class_handle
			/// because the two are different Java classes.
			/// </summary>
			internal static IntPtr java_class_handle;

			/// <summary>
			/// Every constant getter above resolves through this property, so all the field IDs
			/// belong to SVGParser$SVGAttr. The $ in the name is how JNI spells a nested class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGParser$SVGAttr", ref  java_class_handle);
				}
			}

			/// <summary>
			/// Points the runtime at the enum class; SVGAttr is sealed, so no managed subclass can
			/// make the runtime type differ from ThresholdType.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// global::System.Type is written out because the Type constant property declared in
			/// this class would otherwise be found first.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (SVGAttr); }
			}
			/// <summary>
			/// Internal, so code outside this assembly cannot wrap raw handles as SVGAttr; the
			/// runtime uses it when a Java SVGAttr reference reaches C#, for example through
			/// GetObject in the getters.
			/// </summary>
			internal SVGAttr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGParser$TextScanner", DoNotGenerateAcw=true)]
		public partial class TextScanner : global::Java.Lang.Object {

			/// <summary>
			/// TextScanner wraps a Java object with two instance fields, input and position,
			/// exposed as protected properties, plus a set of methods reached in both directions
			/// through JNI. Unlike the static IDs above, this one is used with the instance's
			/// Handle, so each TextScanner reads its own input.
			/// </summary>
			static IntPtr input_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/field[@name='input']"
			[Register ("input")]
			protected string Input {
				// GetObjectField gives a local reference to the Java String. GetString copies its
				// characters into a managed string and, with TransferLocalRef, frees that
				// reference. A null Java field yields a null string.
				get {
					if (input_jfieldId == IntPtr.Zero)
						input_jfieldId = JNIEnv.GetFieldID (class_ref, "input", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, input_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writing Input replaces the whole Java string; there is no in-place edit, because
				// Java strings are immutable.
				set {
					if (input_jfieldId == IntPtr.Zero)
						input_jfieldId = JNIEnv.GetFieldID (class_ref, "input", "Ljava/lang/String;");
					// NewString allocates a new Java string holding a copy of value. The finally
					// block deletes only this local reference, while the field keeps the string
					// alive.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, input_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr position_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/field[@name='position']"
			[Register ("position")]
			protected int Position {
				// position is declared in Java as an int (descriptor I), so this getter creates no
				// reference and has nothing to release, unlike Input.
				get {
					if (position_jfieldId == IntPtr.Zero)
						position_jfieldId = JNIEnv.GetFieldID (class_ref, "position", "I");
					// Each read goes to the Java object, so a change made by a Java method is seen
					// here at once; nothing is cached on the managed side.
					return JNIEnv.GetIntField (Handle, position_jfieldId);
				}
				set {
					if (position_jfieldId == IntPtr.Zero)
						position_jfieldId = JNIEnv.GetFieldID (class_ref, "position", "I");
					JNIEnv.SetField (Handle, position_jfieldId, value);
				}
			}

			/// <summary>
			/// TextScanner keeps its own class handle, separate from SVGParser's and SVGAttr's.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Inside TextScanner this class_ref hides the outer one, so every field and method ID
			/// below is looked up on SVGParser$TextScanner.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGParser$TextScanner", ref java_class_handle);
				}
			}

			/// <summary>
			/// The Java class that nonvirtual calls from this wrapper target.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// A managed subclass of TextScanner has a different GetType() from this value, and
			/// that sends every wrapper below onto its nonvirtual branch.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (TextScanner); }
			}

			/// <summary>
			/// Wraps an existing Java TextScanner reference; transfer decides whether this wrapper
			/// takes over that reference.
			/// </summary>
			protected TextScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// One method ID per Java method, named from the Java name plus an encoding of its
			/// parameter types. consume(char) and consume(String) get id_consume_C and
			/// id_consume_Ljava_lang_String_, so the two overloads never share a slot.
			/// </summary>
			static IntPtr id_ctor_Ljava_lang_String_;
			static IntPtr id_hasLetter;
			static IntPtr id_advanceChar;
			static IntPtr id_ahead;
			static IntPtr id_checkedNextFlag_Ljava_lang_Object_;
			static IntPtr id_checkedNextFloat_Ljava_lang_Object_;
			static IntPtr id_consume_C;
			static IntPtr id_consume_Ljava_lang_String_;
			static IntPtr id_empty;
			static IntPtr id_isEOL_I;
			static IntPtr id_isWhitespace_I;
			static IntPtr id_nextChar;
			static IntPtr id_nextFlag;
			static IntPtr id_nextFloat;
			static IntPtr id_nextFunction;
			static IntPtr id_nextInteger;
			static IntPtr id_nextLength;
			static IntPtr id_nextQuotedString;
			static IntPtr id_nextToken;
			static IntPtr id_nextToken_C;
			static IntPtr id_nextUnit;
			static IntPtr id_possibleNextFloat;
			static IntPtr id_restOfText;
			static IntPtr id_skipCommaWhitespace;
			static IntPtr id_skipWhitespace;
			/// <summary>
			/// Delegate cache for Java calls to hasLetter. It is filled once by GetHasLetterHandler
			/// and then reused, which also keeps the delegate alive while Java holds its function
			/// pointer.
			/// </summary>
			static Delegate cb_hasLetter;
			/// <summary>
			/// The hasLetter getter's Register attribute names this method, so the runtime calls it
			/// when it binds the Java native method to managed code.
			/// </summary>
			static Delegate GetHasLetterHandler ()
			{
				if (cb_hasLetter == null)
					cb_hasLetter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasLetter);
				return cb_hasLetter;
			}

			/// <summary>
			/// Java calls to hasLetter on a managed subclass arrive here and are forwarded to the
			/// HasLetter property, so an override of that property also answers Java callers.
			/// </summary>
			static bool n_HasLetter (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HasLetter;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='hasLetter' and count(parameter)=0]"
			public virtual bool HasLetter {
				// The attribute sits on the getter because the Java method takes no arguments and
				// returns boolean (descriptor ()Z), and here it is shown as a read-only property.
				[Register ("hasLetter", "()Z", "GetHasLetterHandler")]
				get {
					// The method ID is cached only for the virtual path; the nonvirtual branch
					// looks its ID up again on every call.
					if (id_hasLetter == IntPtr.Zero)
						id_hasLetter = JNIEnv.GetMethodID (class_ref, "hasLetter", "()Z");
					try {
						// For a plain TextScanner wrapper an ordinary virtual Java call is used.
						// For a managed subclass, the Java object's hasLetter may itself be
						// overridden to call back into C#, so calling it virtually from base code
						// would loop back into the override forever. The nonvirtual call runs
						// TextScanner's own Java implementation instead.
						if (GetType () == ThresholdType)
							return JNIEnv.CallBooleanMethod (Handle, id_hasLetter);
						else
							return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasLetter", "()Z"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to advanceChar.
			/// </summary>
			static Delegate cb_advanceChar;
			static Delegate GetAdvanceCharHandler ()
			{
				if (cb_advanceChar == null)
					cb_advanceChar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_AdvanceChar);
				return cb_advanceChar;
			}

			/// <summary>
			/// AdvanceChar is protected, so this static callback is the only route by which Java
			/// code reaches a managed override of it.
			/// </summary>
			static int n_AdvanceChar (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.AdvanceChar ();
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='advanceChar' and count(parameter)=0]"
			[Register ("advanceChar", "()I", "GetAdvanceCharHandler")]
			protected virtual int AdvanceChar ()
			{
				// Returns a primitive Java int straight from CallIntMethod, so unlike the boxed
				// NextChar there is no null result to handle.
				if (id_advanceChar == IntPtr.Zero)
					id_advanceChar = JNIEnv.GetMethodID (class_ref, "advanceChar", "()I");
				try {
					// Same dispatch rule as HasLetter: a virtual call for the exact type, a
					// nonvirtual call on ThresholdClass for subclasses, so a base call from an
					// override doesn't recurse.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_advanceChar);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "advanceChar", "()I"));
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to ahead.
			/// </summary>
			static Delegate cb_ahead;
			static Delegate GetAheadHandler ()
			{
				if (cb_ahead == null)
					cb_ahead = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Ahead);
				return cb_ahead;
			}

			/// <summary>
			/// Converts the managed string returned by Ahead into a new Java string for the caller;
			/// a null result gives a zero handle, which Java sees as null.
			/// </summary>
			static IntPtr n_Ahead (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.Ahead ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='ahead' and count(parameter)=0]"
			[Register ("ahead", "()Ljava/lang/String;", "GetAheadHandler")]
			public virtual string Ahead ()
			{
				// The Java method returns a String local reference, which GetString below copies
				// into a managed string and then releases because of TransferLocalRef.
				if (id_ahead == IntPtr.Zero)
					id_ahead = JNIEnv.GetMethodID (class_ref, "ahead", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_ahead), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ahead", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for checkedNextFlag(Object); the parameter is typed as
			/// java.lang.Object in both the Java signature and this field's name.
			/// </summary>
			static Delegate cb_checkedNextFlag_Ljava_lang_Object_;
			static Delegate GetCheckedNextFlag_Ljava_lang_Object_Handler ()
			{
				if (cb_checkedNextFlag_Ljava_lang_Object_ == null)
					cb_checkedNextFlag_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CheckedNextFlag_Ljava_lang_Object_);
				return cb_checkedNextFlag_Ljava_lang_Object_;
			}

			/// <summary>
			/// Entry for Java calls to checkedNextFlag. The argument and the Java object are both
			/// wrapped without taking ownership, and the managed result goes back as a new local
			/// reference.
			/// </summary>
			static IntPtr n_CheckedNextFlag_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetObject<Java.Lang.Object> gives the most general wrapper, so any Java object,
				// or null, reaches the managed method without a cast.
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CheckedNextFlag (p0));
				return __ret;
			}

			/// <summary>
			/// Cached delegate for checkedNextFloat(Object), kept separately from checkedNextFlag's
			/// even though both have the same delegate shape.
			/// </summary>
			static Delegate cb_checkedNextFloat_Ljava_lang_Object_;
			static Delegate GetCheckedNextFloat_Ljava_lang_Object_Handler ()
			{
				if (cb_checkedNextFloat_Ljava_lang_Object_ == null)
					cb_checkedNextFloat_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CheckedNextFloat_Ljava_lang_Object_);
				return cb_checkedNextFloat_Ljava_lang_Object_;
			}

			/// <summary>
			/// Entry for Java calls to checkedNextFloat. It mirrors
			/// n_CheckedNextFlag_Ljava_lang_Object_, differing only in the managed method it calls.
			/// </summary>
			static IntPtr n_CheckedNextFloat_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CheckedNextFloat (p0));
				return __ret;
			}

			/// <summary>
			/// Delegate cache for the consume(char) overload. The JNI char is a 16-bit UTF-16 unit,
			/// the same size as C# char, so it is passed as it comes with no conversion.
			/// </summary>
			static Delegate cb_consume_C;
			static Delegate GetConsume_CHandler ()
			{
				if (cb_consume_C == null)
					cb_consume_C = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char, bool>) n_Consume_C);
				return cb_consume_C;
			}

			/// <summary>
			/// Only the peer lookup is needed here, since both the char argument and the boolean
			/// result map straight onto C# types.
			/// </summary>
			static bool n_Consume_C (IntPtr jnienv, IntPtr native__this, char p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Consume (p0);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for the consume(String) overload. The two overloads need different
			/// callbacks because their JNI signatures differ.
			/// </summary>
			static Delegate cb_consume_Ljava_lang_String_;
			static Delegate GetConsume_Ljava_lang_String_Handler ()
			{
				if (cb_consume_Ljava_lang_String_ == null)
					cb_consume_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Consume_Ljava_lang_String_);
				return cb_consume_Ljava_lang_String_;
			}

			/// <summary>
			/// The Java string is copied into a managed string with DoNotTransfer, so the caller's
			/// reference is left for the JNI frame to release.
			/// </summary>
			static bool n_Consume_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Consume (p0);
				return __ret;
			}

			/// <summary>
			/// Cached delegate for Java calls to empty.
			/// </summary>
			static Delegate cb_empty;
			static Delegate GetEmptyHandler ()
			{
				if (cb_empty == null)
					cb_empty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Empty);
				return cb_empty;
			}

			/// <summary>
			/// Forwards Java calls to empty to the managed Empty, so a subclass override is what
			/// Java sees.
			/// </summary>
			static bool n_Empty (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Empty ();
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='empty' and count(parameter)=0]"
			[Register ("empty", "()Z", "GetEmptyHandler")]
			public virtual bool Empty ()
			{
				// Same lazy ID lookup and virtual-versus-nonvirtual dispatch as HasLetter, here
				// for the ()Z method empty.
				if (id_empty == IntPtr.Zero)
					id_empty = JNIEnv.GetMethodID (class_ref, "empty", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_empty);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "empty", "()Z"));
				} finally {
				}
			}

			static Delegate cb_isEOL_I;
			static Delegate GetIsEOL_IHandler ()
			{
				if (cb_isEOL_I == null)
					cb_isEOL_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsEOL_I);
				return cb_isEOL_I;
			}

			/// <summary>
			/// The int argument and the boolean result both cross JNI as primitives, so the
			/// callback only has to find the peer.
			/// </summary>
			static bool n_IsEOL_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.IsEOL (p0);
				return __ret;
			}

			/// <summary>
			/// Delegate cache for isWhitespace(int), built separately from isEOL's even though the
			/// shapes match.
			/// </summary>
			static Delegate cb_isWhitespace_I;
			static Delegate GetIsWhitespace_IHandler ()
			{
				if (cb_isWhitespace_I == null)
					cb_isWhitespace_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_IsWhitespace_I);
				return cb_isWhitespace_I;
			}

			/// <summary>
			/// Java calls to isWhitespace land here and are forwarded to the managed IsWhitespace
			/// with the int argument unchanged.
			/// </summary>
			static bool n_IsWhitespace_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.IsWhitespace (p0);
				return __ret;
			}

			/// <summary>
			/// Cached delegate for Java calls to nextChar.
			/// </summary>
			static Delegate cb_nextChar;
			static Delegate GetNextCharHandler ()
			{
				if (cb_nextChar == null)
					cb_nextChar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextChar);
				return cb_nextChar;
			}

			/// <summary>
			/// ToLocalJniHandle gives Java a new reference to the same java.lang.Integer object
			/// that NextChar returned, not a copy of its value.
			/// </summary>
			static IntPtr n_NextChar (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextChar ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextChar' and count(parameter)=0]"
			[Register ("nextChar", "()Ljava/lang/Integer;", "GetNextCharHandler")]
			public virtual global::Java.Lang.Integer NextChar ()
			{
				// nextChar returns a boxed Integer, not a primitive int, so a null from Java comes
				// back as null here and callers must check before reading the value.
				if (id_nextChar == IntPtr.Zero)
					id_nextChar = JNIEnv.GetMethodID (class_ref, "nextChar", "()Ljava/lang/Integer;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_nextChar), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextChar", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextFlag.
			/// </summary>
			static Delegate cb_nextFlag;
			static Delegate GetNextFlagHandler ()
			{
				if (cb_nextFlag == null)
					cb_nextFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextFlag);
				return cb_nextFlag;
			}

			/// <summary>
			/// The managed Boolean result goes back to Java as a reference; a null stays null, so a
			/// Java caller can tell "no value" apart from false.
			/// </summary>
			static IntPtr n_NextFlag (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextFlag ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextFlag' and count(parameter)=0]"
			[Register ("nextFlag", "()Ljava/lang/Boolean;", "GetNextFlagHandler")]
			public virtual global::Java.Lang.Boolean NextFlag ()
			{
				// Descriptor ()Ljava/lang/Boolean; means the Java method returns a boxed Boolean,
				// which GetObject wraps as Java.Lang.Boolean, or as null.
				if (id_nextFlag == IntPtr.Zero)
					id_nextFlag = JNIEnv.GetMethodID (class_ref, "nextFlag", "()Ljava/lang/Boolean;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallObjectMethod  (Handle, id_nextFlag), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextFlag", "()Ljava/lang/Boolean;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextFloat.
			/// </summary>
			static Delegate cb_nextFloat;
			static Delegate GetNextFloatHandler ()
			{
				if (cb_nextFloat == null)
					cb_nextFloat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextFloat);
				return cb_nextFloat;
			}

			/// <summary>
			/// Hands the boxed Float from NextFloat back to Java as a fresh local reference.
			/// </summary>
			static IntPtr n_NextFloat (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextFloat ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextFloat' and count(parameter)=0]"
			[Register ("nextFloat", "()Ljava/lang/Float;", "GetNextFloatHandler")]
			public virtual global::Java.Lang.Float NextFloat ()
			{
				// The result is a boxed java.lang.Float, so a null return stays null instead of
				// turning into 0.
				if (id_nextFloat == IntPtr.Zero)
					id_nextFloat = JNIEnv.GetMethodID (class_ref, "nextFloat", "()Ljava/lang/Float;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallObjectMethod  (Handle, id_nextFloat), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextFloat", "()Ljava/lang/Float;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextFunction.
			/// </summary>
			static Delegate cb_nextFunction;
			static Delegate GetNextFunctionHandler ()
			{
				if (cb_nextFunction == null)
					cb_nextFunction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextFunction);
				return cb_nextFunction;
			}

			/// <summary>
			/// Returns the managed string as a new Java string. Callers on the Java side get a
			/// distinct String object each time, even for equal text.
			/// </summary>
			static IntPtr n_NextFunction (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.NextFunction ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextFunction' and count(parameter)=0]"
			[Register ("nextFunction", "()Ljava/lang/String;", "GetNextFunctionHandler")]
			public virtual string NextFunction ()
			{
				// Same string handling as Ahead: the Java result is copied into managed memory and
				// its local reference freed.
				if (id_nextFunction == IntPtr.Zero)
					id_nextFunction = JNIEnv.GetMethodID (class_ref, "nextFunction", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_nextFunction), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextFunction", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextInteger.
			/// </summary>
			static Delegate cb_nextInteger;
			static Delegate GetNextIntegerHandler ()
			{
				if (cb_nextInteger == null)
					cb_nextInteger = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextInteger);
				return cb_nextInteger;
			}

			/// <summary>
			/// Returns NextInteger's boxed result to Java by reference, keeping a possible null.
			/// </summary>
			static IntPtr n_NextInteger (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextInteger ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextInteger' and count(parameter)=0]"
			[Register ("nextInteger", "()Ljava/lang/Integer;", "GetNextIntegerHandler")]
			public virtual global::Java.Lang.Integer NextInteger ()
			{
				// nextInteger and nextChar both return java.lang.Integer, and each keeps its own
				// method ID because the Java names differ.
				if (id_nextInteger == IntPtr.Zero)
					id_nextInteger = JNIEnv.GetMethodID (class_ref, "nextInteger", "()Ljava/lang/Integer;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_nextInteger), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextInteger", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextLength.
			/// </summary>
			static Delegate cb_nextLength;
			static Delegate GetNextLengthHandler ()
			{
				if (cb_nextLength == null)
					cb_nextLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextLength);
				return cb_nextLength;
			}

			/// <summary>
			/// The result is an SVG.Length wrapper, and Java gets a local reference to the same
			/// underlying Java object.
			/// </summary>
			static IntPtr n_NextLength (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextLength ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextLength' and count(parameter)=0]"
			[Register ("nextLength", "()Lcom/callenia/androidsvg/SVG$Length;", "GetNextLengthHandler")]
			public virtual global::Com.Callenia.Androidsvg.SVG.Length NextLength ()
			{
				// The descriptor names SVG$Length, the nested Length class of SVG, and the result
				// is wrapped as Com.Callenia.Androidsvg.SVG.Length, or null.
				if (id_nextLength == IntPtr.Zero)
					id_nextLength = JNIEnv.GetMethodID (class_ref, "nextLength", "()Lcom/callenia/androidsvg/SVG$Length;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (JNIEnv.CallObjectMethod  (Handle, id_nextLength), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextLength", "()Lcom/callenia/androidsvg/SVG$Length;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to nextQuotedString.
			/// </summary>
			static Delegate cb_nextQuotedString;
			static Delegate GetNextQuotedStringHandler ()
			{
				if (cb_nextQuotedString == null)
					cb_nextQuotedString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextQuotedString);
				return cb_nextQuotedString;
			}

			/// <summary>
			/// Converts NextQuotedString's managed result into a new Java string; null becomes a
			/// zero handle.
			/// </summary>
			static IntPtr n_NextQuotedString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.NextQuotedString ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextQuotedString' and count(parameter)=0]"
			[Register ("nextQuotedString", "()Ljava/lang/String;", "GetNextQuotedStringHandler")]
			public virtual string NextQuotedString ()
			{
				// Returns text copied from the Java String result; the quoting rules themselves
				// live entirely in the Java method.
				if (id_nextQuotedString == IntPtr.Zero)
					id_nextQuotedString = JNIEnv.GetMethodID (class_ref, "nextQuotedString", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_nextQuotedString), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextQuotedString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the no-argument nextToken.
			/// </summary>
			static Delegate cb_nextToken;
			static Delegate GetNextTokenHandler ()
			{
				if (cb_nextToken == null)
					cb_nextToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextToken);
				return cb_nextToken;
			}

			/// <summary>
			/// Entry for the no-argument nextToken. The char overload has its own callback below,
			/// so a managed override of one doesn't capture Java calls to the other.
			/// </summary>
			static IntPtr n_NextToken (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.NextToken ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextToken' and count(parameter)=0]"
			[Register ("nextToken", "()Ljava/lang/String;", "GetNextTokenHandler")]
			public virtual string NextToken ()
			{
				// Dispatches the parameterless nextToken by the same virtual-versus-nonvirtual
				// rule as the other wrappers.
				if (id_nextToken == IntPtr.Zero)
					id_nextToken = JNIEnv.GetMethodID (class_ref, "nextToken", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_nextToken), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextToken", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for nextToken(char), separate from the parameterless overload's
			/// cb_nextToken.
			/// </summary>
			static Delegate cb_nextToken_C;
			static Delegate GetNextToken_CHandler ()
			{
				if (cb_nextToken_C == null)
					cb_nextToken_C = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char, IntPtr>) n_NextToken_C);
				return cb_nextToken_C;
			}

			/// <summary>
			/// Passes the Java char straight to the managed NextToken(char) overload and returns
			/// its string as a new Java string.
			/// </summary>
			static IntPtr n_NextToken_C (IntPtr jnienv, IntPtr native__this, char p0)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.NextToken (p0));
			}

			/// <summary>
			/// Cached delegate for Java calls to nextUnit.
			/// </summary>
			static Delegate cb_nextUnit;
			static Delegate GetNextUnitHandler ()
			{
				if (cb_nextUnit == null)
					cb_nextUnit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextUnit);
				return cb_nextUnit;
			}

			/// <summary>
			/// Returns the managed SVG.Unit result to Java as a local reference to the same Java
			/// object.
			/// </summary>
			static IntPtr n_NextUnit (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.NextUnit ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='nextUnit' and count(parameter)=0]"
			[Register ("nextUnit", "()Lcom/callenia/androidsvg/SVG$Unit;", "GetNextUnitHandler")]
			public virtual global::Com.Callenia.Androidsvg.SVG.Unit NextUnit ()
			{
				// The descriptor names SVG$Unit, the nested Unit class of SVG. Unit values arrive
				// as wrapper objects, not as C# enum values, and may be null.
				if (id_nextUnit == IntPtr.Zero)
					id_nextUnit = JNIEnv.GetMethodID (class_ref, "nextUnit", "()Lcom/callenia/androidsvg/SVG$Unit;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (JNIEnv.CallObjectMethod  (Handle, id_nextUnit), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextUnit", "()Lcom/callenia/androidsvg/SVG$Unit;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to possibleNextFloat.
			/// </summary>
			static Delegate cb_possibleNextFloat;
			static Delegate GetPossibleNextFloatHandler ()
			{
				if (cb_possibleNextFloat == null)
					cb_possibleNextFloat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_PossibleNextFloat);
				return cb_possibleNextFloat;
			}

			/// <summary>
			/// Same return handling as n_NextFloat, with a separate delegate and method ID because
			/// the Java method is a different one.
			/// </summary>
			static IntPtr n_PossibleNextFloat (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.PossibleNextFloat ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='possibleNextFloat' and count(parameter)=0]"
			[Register ("possibleNextFloat", "()Ljava/lang/Float;", "GetPossibleNextFloatHandler")]
			public virtual global::Java.Lang.Float PossibleNextFloat ()
			{
				// Returns a boxed Float that can be null, the same result type as NextFloat; what
				// sets the two apart is decided in Java.
				if (id_possibleNextFloat == IntPtr.Zero)
					id_possibleNextFloat = JNIEnv.GetMethodID (class_ref, "possibleNextFloat", "()Ljava/lang/Float;");
				try {
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallObjectMethod  (Handle, id_possibleNextFloat), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "possibleNextFloat", "()Ljava/lang/Float;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to restOfText.
			/// </summary>
			static Delegate cb_restOfText;
			static Delegate GetRestOfTextHandler ()
			{
				if (cb_restOfText == null)
					cb_restOfText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RestOfText);
				return cb_restOfText;
			}

			/// <summary>
			/// Turns RestOfText's managed string into a new Java string for the caller.
			/// </summary>
			static IntPtr n_RestOfText (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.RestOfText ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='restOfText' and count(parameter)=0]"
			[Register ("restOfText", "()Ljava/lang/String;", "GetRestOfTextHandler")]
			public virtual string RestOfText ()
			{
				// Copies the Java String result into managed memory; a long remaining text is
				// copied in full on every call.
				if (id_restOfText == IntPtr.Zero)
					id_restOfText = JNIEnv.GetMethodID (class_ref, "restOfText", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_restOfText), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "restOfText", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to skipCommaWhitespace.
			/// </summary>
			static Delegate cb_skipCommaWhitespace;
			static Delegate GetSkipCommaWhitespaceHandler ()
			{
				if (cb_skipCommaWhitespace == null)
					cb_skipCommaWhitespace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SkipCommaWhitespace);
				return cb_skipCommaWhitespace;
			}

			/// <summary>
			/// Forwards to the managed SkipCommaWhitespace and returns its boolean result
			/// unchanged.
			/// </summary>
			static bool n_SkipCommaWhitespace (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SkipCommaWhitespace ();
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='skipCommaWhitespace' and count(parameter)=0]"
			[Register ("skipCommaWhitespace", "()Z", "GetSkipCommaWhitespaceHandler")]
			public virtual bool SkipCommaWhitespace ()
			{
				// Unlike SkipWhitespace, this Java method returns a boolean (descriptor ()Z), so
				// the wrapper uses the boolean call variants.
				if (id_skipCommaWhitespace == IntPtr.Zero)
					id_skipCommaWhitespace = JNIEnv.GetMethodID (class_ref, "skipCommaWhitespace", "()Z");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_skipCommaWhitespace);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "skipCommaWhitespace", "()Z"));
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for skipWhitespace; the delegate is an Action because the Java method
			/// returns void.
			/// </summary>
			static Delegate cb_skipWhitespace;
			static Delegate GetSkipWhitespaceHandler ()
			{
				if (cb_skipWhitespace == null)
					cb_skipWhitespace = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SkipWhitespace);
				return cb_skipWhitespace;
			}

			/// <summary>
			/// Java calls to skipWhitespace run the managed SkipWhitespace here; there is no result
			/// to send back.
			/// </summary>
			static void n_SkipWhitespace (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVGParser.TextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGParser.TextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SkipWhitespace ();
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGParser']/nested-class[@name='TextScanner']/method[@name='skipWhitespace' and count(parameter)=0]"
			[Register ("skipWhitespace", "()V", "GetSkipWhitespaceHandler")]
			public virtual void SkipWhitespace ()
			{
				// Calls the ()V Java method, so the wrapper uses the void call variants and has no
				// result to convert or release.
				if (id_skipWhitespace == IntPtr.Zero)
					id_skipWhitespace = JNIEnv.GetMethodID (class_ref, "skipWhitespace", "()V");
				try {
					// A managed subclass again takes the nonvirtual branch, so a base call from
					// its override runs TextScanner's own Java skipWhitespace.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_skipWhitespace);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "skipWhitespace", "()V"));
				} finally {
				}
			}

		}
	}
}
