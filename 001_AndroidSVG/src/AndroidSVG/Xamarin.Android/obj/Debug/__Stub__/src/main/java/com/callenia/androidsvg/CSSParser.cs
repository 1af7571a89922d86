/*
 * Wraps a Java CSS parser class and its nested classes so that C# code can use them through JNI.
 * Each wrapper holds a handle to a Java object. Its properties and methods look up a Java field or
 * method ID on first use, cache it in a static field, and then read, write or invoke through
 * JNIEnv. Calls from Java into C# take the opposite path: static n_ methods, turned into delegates
 * by the Get...Handler methods, map raw JNI pointers back to wrapper objects and call the managed
 * members.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
namespace Com.Callenia.Androidsvg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']"
	[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser", DoNotGenerateAcw=true)]
	public partial class CSSParser : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI reference to the Java class, filled in by JNIEnv.FindClass through the ref
		/// argument. IntPtr.Zero means the class has not been looked up yet, and each nested class
		/// below keeps its own copy for its own Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Every read goes through FindClass, which looks the class up only while java_class_handle
		/// is still zero and otherwise hands back the cached reference. The class name string must
		/// match the Java class exactly, or every field and method ID lookup that depends on
		/// class_ref fails.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the dispatch code which Java class and which
		/// managed type this wrapper binds. Comparing GetType() with ThresholdType decides whether
		/// a call is made virtually or pinned to this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CSSParser); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer argument
		/// states whether the wrapper takes over the given JNI reference or leaves it with the
		/// caller.
		/// </summary>
		protected CSSParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID caches; each field name spells out the Java parameter types, which keeps
		/// overloads with the same Java method name apart.
		/// </summary>
		static IntPtr id_ctor_Lcom_callenia_androidsvg_CSSParser_MediaType_;

		static IntPtr id_mediaMatches_Ljava_lang_String_Lcom_callenia_androidsvg_CSSParser_MediaType_;

		/// <summary>
		/// Holds the delegate that Java's native binding calls for parse. Keeping it in a static
		/// field means it is created once and stays reachable for as long as the native side may
		/// call it.
		/// </summary>
		static Delegate cb_parse_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns the cached one afterwards.
		/// JNINativeWrapper.CreateDelegate wraps n_Parse_Ljava_lang_String_ so that a managed
		/// exception thrown inside it is reported through the runtime rather than unwinding across
		/// the JNI boundary.
		/// </summary>
		static Delegate GetParse_Ljava_lang_String_Handler ()
		{
			if (cb_parse_Ljava_lang_String_ == null)
				cb_parse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Parse_Ljava_lang_String_);
			return cb_parse_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for a Java call to parse on an object bound to this wrapper: jnienv is the
		/// JNI environment, native__this the receiving Java object, and native_p0 the CSS text to
		/// parse.
		/// </summary>
		static IntPtr n_Parse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because both incoming references belong to the Java caller's frame;
			// the wrapper found or created for native__this must not release them.
			global::Com.Callenia.Androidsvg.CSSParser __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string into a .NET string; a null Java reference arrives as
			// IntPtr.Zero and becomes a null string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference that is returned to Java as the
			// method result. A null result becomes IntPtr.Zero, which Java sees as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Parse (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_parse_Ljava_lang_String_;

		static IntPtr id_parseClassAttribute_Ljava_lang_String_;

		static IntPtr id_ruleMatch_Lcom_callenia_androidsvg_CSSParser_Selector_Lcom_callenia_androidsvg_SVG_SvgElementBase_;

		/// <summary>
		/// Wraps a Java object describing one attribute test, with a name, an operator taken from
		/// AttribOp and a value. All three properties map straight onto Java fields rather than
		/// onto Java methods.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$Attrib", DoNotGenerateAcw=true)]
		public class Attrib : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for the Java name field, resolved against this nested class's class_ref the
			/// first time Name is read or written, and reused after that.
			/// </summary>
			static IntPtr name_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Attrib']/field[@name='name']"
			[Register ("name")]
			public string Name {
				// GetObjectField returns a new local reference. TransferLocalRef lets GetString
				// delete it after building the .NET string, so repeated reads in a loop do not
				// fill the local reference table.
				get {
					if (name_jfieldId == IntPtr.Zero)
						name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, name_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// The setter builds a Java string from value with NewString, stores it in the
				// field, and then deletes its own local reference in finally. The Java field keeps
				// the string reachable, and the local slot is released even if SetField throws.
				set {
					if (name_jfieldId == IntPtr.Zero)
						name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, name_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for operation. The signature string names the AttribOp class, and a
			/// mismatch with the Java field's declared type makes GetFieldID fail at the first
			/// access.
			/// </summary>
			static IntPtr operation_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Attrib']/field[@name='operation']"
			[Register ("operation")]
			public global::Com.Callenia.Androidsvg.CSSParser.AttribOp Operation {
				get {
					if (operation_jfieldId == IntPtr.Zero)
						operation_jfieldId = JNIEnv.GetFieldID (class_ref, "operation", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, operation_jfieldId);
					// Returns the managed wrapper for the enum constant stored in the field, or
					// null when the Java field is null. The local reference is handed to the
					// wrapper machinery through TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.AttribOp> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (operation_jfieldId == IntPtr.Zero)
						operation_jfieldId = JNIEnv.GetFieldID (class_ref, "operation", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					// ToLocalJniHandle yields a local reference to value's Java object, or
					// IntPtr.Zero for null, which clears the Java field. The local reference is
					// deleted once SetField has stored it.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, operation_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same arrangement as Name, reading and writing the Java value field that holds the
			/// text the attribute is tested against.
			/// </summary>
			static IntPtr value_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Attrib']/field[@name='value']"
			[Register ("value")]
			public string Value {
				get {
					if (value_jfieldId == IntPtr.Zero)
						value_jfieldId = JNIEnv.GetFieldID (class_ref, "value", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, value_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (value_jfieldId == IntPtr.Zero)
						value_jfieldId = JNIEnv.GetFieldID (class_ref, "value", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, value_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Inside Attrib, class_ref resolves to this member rather than to the outer CSSParser
			/// one, so the field IDs above are looked up on the nested Java class. Moving a member
			/// into another class changes which Java class it binds.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$Attrib", ref java_class_handle);
				}
			}

			/// <summary>
			/// Pins both virtual dispatch and ID lookups to the nested Attrib Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.Attrib); }
			}

			/// <summary>
			/// Protected, so existing Java Attrib objects are wrapped by the runtime or by
			/// subclasses; no public constructor appears in this class.
			/// </summary>
			protected Attrib (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Ljava_lang_String_Lcom_callenia_androidsvg_CSSParser_AttribOp_Ljava_lang_String_;

		}

		/// <summary>
		/// Mirrors a Java enum. Each constant is a static property that reads the matching static
		/// field of the Java class on every access instead of caching the wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$AttribOp", DoNotGenerateAcw=true)]
		public sealed class AttribOp : global::Java.Lang.Enum {

			/// <summary>
			/// Static field ID for DASHMATCH, looked up once with GetStaticFieldID. The signature
			/// must name the enum's own Java class, because the constants are fields of their own
			/// type.
			/// </summary>
			static IntPtr DASHMATCH_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='AttribOp']/field[@name='DASHMATCH']"
			[Register ("DASHMATCH")]
			public static global::Com.Callenia.Androidsvg.CSSParser.AttribOp Dashmatch {
				// Each read makes a JNI call, hands the returned local reference to GetObject with
				// TransferLocalRef, and returns the wrapper for that constant.
				get {
					if (DASHMATCH_jfieldId == IntPtr.Zero)
						DASHMATCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DASHMATCH", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DASHMATCH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.AttribOp> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// EQUALS follows the same pattern as DASHMATCH: the field ID is looked up once and the
			/// value is read on every access.
			/// </summary>
			static IntPtr EQUALS_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='AttribOp']/field[@name='EQUALS']"
			[Register ("EQUALS")]
			public static global::Com.Callenia.Androidsvg.CSSParser.AttribOp Equals {
				get {
					if (EQUALS_jfieldId == IntPtr.Zero)
						EQUALS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EQUALS", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EQUALS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.AttribOp> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// EXISTS uses the same lookup-once, read-every-time pattern.
			/// </summary>
			static IntPtr EXISTS_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='AttribOp']/field[@name='EXISTS']"
			[Register ("EXISTS")]
			public static global::Com.Callenia.Androidsvg.CSSParser.AttribOp Exists {
				get {
					if (EXISTS_jfieldId == IntPtr.Zero)
						EXISTS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EXISTS", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EXISTS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.AttribOp> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// INCLUDES uses the same pattern as the other three constants of this enum.
			/// </summary>
			static IntPtr INCLUDES_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='AttribOp']/field[@name='INCLUDES']"
			[Register ("INCLUDES")]
			public static global::Com.Callenia.Androidsvg.CSSParser.AttribOp Includes {
				get {
					if (INCLUDES_jfieldId == IntPtr.Zero)
						INCLUDES_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INCLUDES", "Lcom/callenia/androidsvg/CSSParser$AttribOp;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INCLUDES_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.AttribOp> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// AttribOp's own class reference; the static field lookups above resolve against it,
			/// not against CSSParser.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$AttribOp", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.AttribOp); }
			}

			/// <summary>
			/// Internal, because Java enum constants are created only on the Java side; managed
			/// code reaches them through the static properties.
			/// </summary>
			internal AttribOp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$CSSTextScanner", DoNotGenerateAcw=true)]
		public partial class CSSTextScanner : global::Com.Callenia.Androidsvg.SVGParser.TextScanner {

			/// <summary>
			/// Scanner for CSS text that derives from SVGParser.TextScanner. Its virtual methods
			/// call into the Java scanner, and Java can call back into managed overrides through
			/// the n_ bridge methods below.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$CSSTextScanner", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSTextScanner); }
			}

			protected CSSTextScanner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Ljava_lang_String_;

			/// <summary>
			/// Delegate cache for Java-to-managed calls of nextIdentifier.
			/// </summary>
			static Delegate cb_nextIdentifier;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on NextIdentifier; the runtime finds this factory by
			/// that name when it binds the Java native method.
			/// </summary>
			static Delegate GetNextIdentifierHandler ()
			{
				if (cb_nextIdentifier == null)
					cb_nextIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextIdentifier);
				return cb_nextIdentifier;
			}

			/// <summary>
			/// Java-to-managed bridge: it finds the wrapper for native__this and calls the virtual
			/// NextIdentifier, so a managed override runs when Java invokes the method.
			/// </summary>
			static IntPtr n_NextIdentifier (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString turns the managed result into a Java string local reference that
				// becomes the return value; a null result becomes IntPtr.Zero.
				return JNIEnv.NewString (__this.NextIdentifier ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for nextIdentifier, used on the virtual path only; the nonvirtual path
			/// looks its ID up on ThresholdClass at each call.
			/// </summary>
			static IntPtr id_nextIdentifier;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='CSSTextScanner']/method[@name='nextIdentifier' and count(parameter)=0]"
			[Register ("nextIdentifier", "()Ljava/lang/String;", "GetNextIdentifierHandler")]
			public virtual unsafe string NextIdentifier ()
			{
				// Resolved lazily against class_ref with the JNI signature of a method that takes
				// no arguments and returns a string.
				if (id_nextIdentifier == IntPtr.Zero)
					id_nextIdentifier = JNIEnv.GetMethodID (class_ref, "nextIdentifier", "()Ljava/lang/String;");
				try {

					// When this object's type is exactly CSSTextScanner, a normal virtual JNI call
					// is made. For a managed subclass, a nonvirtual call on the bound Java class
					// is made instead, so that an override calling this base method reaches the
					// Java implementation rather than bouncing back through the callback into its
					// own override.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_nextIdentifier), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextIdentifier", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for nextPropertyValue; this member and the two that follow repeat the
			/// NextIdentifier arrangement.
			/// </summary>
			static Delegate cb_nextPropertyValue;
#pragma warning disable 0169
			static Delegate GetNextPropertyValueHandler ()
			{
				if (cb_nextPropertyValue == null)
					cb_nextPropertyValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_NextPropertyValue);
				return cb_nextPropertyValue;
			}

			/// <summary>
			/// Hands the managed NextPropertyValue result back to Java as a new local string
			/// reference, or IntPtr.Zero for null.
			/// </summary>
			static IntPtr n_NextPropertyValue (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.NextPropertyValue ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for nextPropertyValue, looked up on class_ref the first time the method is
			/// called.
			/// </summary>
			static IntPtr id_nextPropertyValue;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='CSSTextScanner']/method[@name='nextPropertyValue' and count(parameter)=0]"
			[Register ("nextPropertyValue", "()Ljava/lang/String;", "GetNextPropertyValueHandler")]
			public virtual unsafe string NextPropertyValue ()
			{
				if (id_nextPropertyValue == IntPtr.Zero)
					id_nextPropertyValue = JNIEnv.GetMethodID (class_ref, "nextPropertyValue", "()Ljava/lang/String;");
				try {

					// Same choice between a virtual call and a nonvirtual call as in
					// NextIdentifier; GetString consumes the returned local reference through
					// TransferLocalRef.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_nextPropertyValue), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextPropertyValue", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for nextSimpleSelector, whose callback takes a Selector argument and
			/// returns a boolean.
			/// </summary>
			static Delegate cb_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_;
#pragma warning disable 0169
			static Delegate GetNextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_Handler ()
			{
				if (cb_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_ == null)
					cb_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_NextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_);
				return cb_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_;
			}

			/// <summary>
			/// Maps the Java Selector argument to its wrapper with DoNotTransfer, which leaves the
			/// caller's reference intact, and returns the managed result as a JNI boolean.
			/// </summary>
			static bool n_NextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.CSSTextScanner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.CSSParser.Selector p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.NextSimpleSelector (p0);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_;
		}

		/// <summary>
		/// Mirrors a Java enum with three constants, each read from the matching static field of
		/// the Java Combinator class.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$Combinator", DoNotGenerateAcw=true)]
		public sealed class Combinator : global::Java.Lang.Enum {

			/// <summary>
			/// Static field ID for CHILD, resolved once against Combinator's own class_ref.
			/// </summary>
			static IntPtr CHILD_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Combinator']/field[@name='CHILD']"
			[Register ("CHILD")]
			public static global::Com.Callenia.Androidsvg.CSSParser.Combinator Child {
				get {
					if (CHILD_jfieldId == IntPtr.Zero)
						CHILD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHILD", "Lcom/callenia/androidsvg/CSSParser$Combinator;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CHILD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Combinator> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// DESCENDANT uses the same lookup-once, read-every-time pattern.
			/// </summary>
			static IntPtr DESCENDANT_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Combinator']/field[@name='DESCENDANT']"
			[Register ("DESCENDANT")]
			public static global::Com.Callenia.Androidsvg.CSSParser.Combinator Descendant {
				get {
					if (DESCENDANT_jfieldId == IntPtr.Zero)
						DESCENDANT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DESCENDANT", "Lcom/callenia/androidsvg/CSSParser$Combinator;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DESCENDANT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Combinator> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// FOLLOWS completes the three constants of this enum.
			/// </summary>
			static IntPtr FOLLOWS_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Combinator']/field[@name='FOLLOWS']"
			[Register ("FOLLOWS")]
			public static global::Com.Callenia.Androidsvg.CSSParser.Combinator Follows {
				get {
					if (FOLLOWS_jfieldId == IntPtr.Zero)
						FOLLOWS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOLLOWS", "Lcom/callenia/androidsvg/CSSParser$Combinator;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOLLOWS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Combinator> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Combinator's class reference; SimpleSelector's combinator field signature names the
			/// same Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$Combinator", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.Combinator); }
			}

			/// <summary>
			/// Internal, as for AttribOp: instances come only from the Java enum.
			/// </summary>
			internal Combinator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}

		/// <summary>
		/// Mirrors a Java enum of media names with ten constants and the enum's static values
		/// method.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$MediaType", DoNotGenerateAcw=true)]
		public sealed class MediaType : global::Java.Lang.Enum {

			/// <summary>
			/// These field names are lower case, matching the Java constants; GetStaticFieldID is
			/// case sensitive, so the strings must stay exactly as written.
			/// </summary>
			static IntPtr all_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='all']"
			[Register ("all")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType All {
				get {
					if (all_jfieldId == IntPtr.Zero)
						all_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "all", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, all_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Aural and the constants after it repeat the pattern of All, with one cached field ID
			/// each.
			/// </summary>
			static IntPtr aural_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='aural']"
			[Register ("aural")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Aural {
				get {
					if (aural_jfieldId == IntPtr.Zero)
						aural_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "aural", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, aural_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr braille_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='braille']"
			[Register ("braille")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Braille {
				get {
					if (braille_jfieldId == IntPtr.Zero)
						braille_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "braille", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, braille_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr embossed_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='embossed']"
			[Register ("embossed")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Embossed {
				get {
					if (embossed_jfieldId == IntPtr.Zero)
						embossed_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "embossed", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, embossed_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr handheld_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='handheld']"
			[Register ("handheld")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Handheld {
				get {
					if (handheld_jfieldId == IntPtr.Zero)
						handheld_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "handheld", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, handheld_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr print_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='print']"
			[Register ("print")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Print {
				get {
					if (print_jfieldId == IntPtr.Zero)
						print_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "print", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, print_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr projection_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='projection']"
			[Register ("projection")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Projection {
				get {
					if (projection_jfieldId == IntPtr.Zero)
						projection_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "projection", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, projection_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Screen is read like the others; each read is a separate JNI call returning the
			/// wrapper for that constant.
			/// </summary>
			static IntPtr screen_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='screen']"
			[Register ("screen")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Screen {
				get {
					if (screen_jfieldId == IntPtr.Zero)
						screen_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "screen", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, screen_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr tty_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='tty']"
			[Register ("tty")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Tty {
				get {
					if (tty_jfieldId == IntPtr.Zero)
						tty_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "tty", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, tty_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr tv_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/field[@name='tv']"
			[Register ("tv")]
			public static global::Com.Callenia.Androidsvg.CSSParser.MediaType Tv {
				get {
					if (tv_jfieldId == IntPtr.Zero)
						tv_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "tv", "Lcom/callenia/androidsvg/CSSParser$MediaType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, tv_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.MediaType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// MediaType's own class reference, used by the field lookups and the values call.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$MediaType", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.MediaType); }
			}

			internal MediaType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_valueOf_Ljava_lang_String_;

			/// <summary>
			/// Method ID cache for the Java enum's static values method.
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='MediaType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/callenia/androidsvg/CSSParser$MediaType;", "")]
			public static unsafe global::Com.Callenia.Androidsvg.CSSParser.MediaType[] Values ()
			{
				// Static method ID lookup on class_ref, done on the first call only.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/CSSParser$MediaType;");
				try {
					// GetArray converts the Java array returned by values into a managed array
					// whose element type is given by typeof(MediaType), and TransferLocalRef
					// releases the Java array reference afterwards.
					return (global::Com.Callenia.Androidsvg.CSSParser.MediaType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Callenia.Androidsvg.CSSParser.MediaType));
				} finally {
				}
			}
		}

		/// <summary>
		/// Pairs a Selector with an SVG.Style through two Java fields, both exposed as read-write
		/// properties.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$Rule", DoNotGenerateAcw=true)]
		public class Rule : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for selector; its signature names the nested Selector class.
			/// </summary>
			static IntPtr selector_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Rule']/field[@name='selector']"
			[Register ("selector")]
			public global::Com.Callenia.Androidsvg.CSSParser.Selector Selector {
				get {
					if (selector_jfieldId == IntPtr.Zero)
						selector_jfieldId = JNIEnv.GetFieldID (class_ref, "selector", "Lcom/callenia/androidsvg/CSSParser$Selector;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, selector_jfieldId);
					// Returns the wrapper for the stored Selector, or null when the Java field
					// holds null.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (selector_jfieldId == IntPtr.Zero)
						selector_jfieldId = JNIEnv.GetFieldID (class_ref, "selector", "Lcom/callenia/androidsvg/CSSParser$Selector;");
					// ToLocalJniHandle gives the Java reference for the new selector, or
					// IntPtr.Zero for null; the local reference is deleted after SetField stores
					// it.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, selector_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for style; its signature names the nested Style class of SVG, so the
			/// property returns an SVG.Style wrapper.
			/// </summary>
			static IntPtr style_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Rule']/field[@name='style']"
			[Register ("style")]
			public global::Com.Callenia.Androidsvg.SVG.Style Style {
				get {
					if (style_jfieldId == IntPtr.Zero)
						style_jfieldId = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, style_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (style_jfieldId == IntPtr.Zero)
						style_jfieldId = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					// Same store-then-delete order as the selector setter, so the local reference
					// is released even when SetField throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, style_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Rule's own class reference, used by both field ID lookups above.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$Rule", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.Rule); }
			}

			protected Rule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Lcom_callenia_androidsvg_CSSParser_Selector_Lcom_callenia_androidsvg_SVG_Style_;

		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$Ruleset", DoNotGenerateAcw=true)]
		public partial class Ruleset : global::Java.Lang.Object {

			/// <summary>
			/// Ruleset wraps a Java collection of Rule objects: a public constructor, an emptiness
			/// test, the rule list and two add operations, each of them also callable from Java
			/// through a bridge method.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$Ruleset", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Ruleset); }
			}

			protected Ruleset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Method ID cache for the Java no-argument constructor, used only when the exact
			/// Ruleset type is being constructed.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Ruleset']/constructor[@name='CSSParser.Ruleset' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Ruleset () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor leaves Handle zero. A nonzero Handle here means the Java
				// object already exists and this wrapper is being attached to it, so creating a
				// second Java object must be skipped.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs an instance of its own Java counterpart class,
					// located from the managed type, rather than a plain Ruleset.
					if (GetType () != typeof (Ruleset)) {
						SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
						// Allocation and the constructor call are split so that the new handle is
						// attached to this wrapper before the Java constructor runs; the return
						// skips the Ruleset path below.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}


					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef hands the allocated local reference over to the wrapper,
					// which keeps its own reference from then on.
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the cached ID on the object that has just
					// been allocated.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for isEmpty; the same arrangement serves getRules, add and addAll
			/// below.
			/// </summary>
			static Delegate cb_isEmpty;
#pragma warning disable 0169
			static Delegate GetIsEmptyHandler ()
			{
				if (cb_isEmpty == null)
					cb_isEmpty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmpty);
				return cb_isEmpty;
			}

			/// <summary>
			/// Returns the managed IsEmpty value to Java as a JNI boolean.
			/// </summary>
			static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Ruleset __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsEmpty;
			}
#pragma warning restore 0169

			/// <summary>
			/// Java's isEmpty is exposed as a C# property; the Register attribute sits on the
			/// getter so that the Java method still binds to it.
			/// </summary>
			static IntPtr id_isEmpty;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Ruleset']/method[@name='isEmpty' and count(parameter)=0]"
			public virtual unsafe bool IsEmpty {
				[Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
				get {
					if (id_isEmpty == IntPtr.Zero)
						id_isEmpty = JNIEnv.GetMethodID (class_ref, "isEmpty", "()Z");
					try {
						// A virtual call is made for an exact Ruleset and a nonvirtual call on the
						// bound class for a managed subclass, as in CSSTextScanner.
						if (GetType () == ThresholdType)
							return JNIEnv.CallBooleanMethod (Handle, id_isEmpty);
						else
							return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEmpty", "()Z"));
					} finally {
					}
				}
			}

			static Delegate cb_getRules;
#pragma warning disable 0169
			static Delegate GetGetRulesHandler ()
			{
				if (cb_getRules == null)
					cb_getRules = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRules);
				return cb_getRules;
			}

			/// <summary>
			/// Converts the managed Rules list into a Java list local reference that becomes the
			/// value Java receives.
			/// </summary>
			static IntPtr n_GetRules (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Ruleset __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.CSSParser.Rule>.ToLocalJniHandle (__this.Rules);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for getRules.
			/// </summary>
			static IntPtr id_getRules;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Ruleset']/method[@name='getRules' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.CSSParser.Rule> Rules {
				// Exposed as a generic IList of Rule; JavaList of Rule FromJniHandle wraps the
				// java.util.List returned by getRules and takes over its local reference.
				[Register ("getRules", "()Ljava/util/List;", "GetGetRulesHandler")]
				get {
					if (id_getRules == IntPtr.Zero)
						id_getRules = JNIEnv.GetMethodID (class_ref, "getRules", "()Ljava/util/List;");
					try {

						// Same choice between a virtual and a nonvirtual call as in IsEmpty, both
						// returning a list wrapper.
						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.CSSParser.Rule>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRules), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.CSSParser.Rule>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRules", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the add callback.
			/// </summary>
			static Delegate cb_add_Lcom_callenia_androidsvg_CSSParser_Rule_;
#pragma warning disable 0169
			static Delegate GetAdd_Lcom_callenia_androidsvg_CSSParser_Rule_Handler ()
			{
				if (cb_add_Lcom_callenia_androidsvg_CSSParser_Rule_ == null)
					cb_add_Lcom_callenia_androidsvg_CSSParser_Rule_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Add_Lcom_callenia_androidsvg_CSSParser_Rule_);
				return cb_add_Lcom_callenia_androidsvg_CSSParser_Rule_;
			}

			/// <summary>
			/// Wraps the incoming Rule with DoNotTransfer and passes it to the managed Add; nothing
			/// is returned to Java.
			/// </summary>
			static void n_Add_Lcom_callenia_androidsvg_CSSParser_Rule_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Ruleset __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.CSSParser.Rule p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Rule> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Add (p0);
			}
#pragma warning restore 0169

			static IntPtr id_add_Lcom_callenia_androidsvg_CSSParser_Rule_;

			/// <summary>
			/// Delegate cache for the addAll callback.
			/// </summary>
			static Delegate cb_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
#pragma warning disable 0169
			static Delegate GetAddAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_Handler ()
			{
				if (cb_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_ == null)
					cb_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_);
				return cb_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
			}

			/// <summary>
			/// Receives another Ruleset from Java and calls the managed AddAll with its wrapper;
			/// the argument reference stays owned by the Java caller.
			/// </summary>
			static void n_AddAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Ruleset __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.CSSParser.Ruleset p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddAll (p0);
			}
#pragma warning restore 0169

			static IntPtr id_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_;
		}

		/// <summary>
		/// Selector wraps a Java object with a list field named Current and a specificity count,
		/// and exposes methods named for added parts, an emptiness test and a size.
		/// </summary>
		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$Selector", DoNotGenerateAcw=true)]
		public class Selector : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for the Java list field named Current; its capitalized name must match the
			/// Java field exactly.
			/// </summary>
			static IntPtr Current_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/field[@name='Current']"
			[Register ("Current")]
			public global::System.Collections.IList Current {
				get {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, Current_jfieldId);
					// Returns a non-generic JavaList wrapping the Java list, taking over the local
					// reference from GetObjectField.
					return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "Ljava/util/List;");
					// Converts the managed IList into a Java list reference; the local reference
					// is deleted after SetField stores it.
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, Current_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Specificity is a primitive int field, so neither accessor creates a local reference
			/// or needs a finally block.
			/// </summary>
			static IntPtr specificity_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/field[@name='specificity']"
			[Register ("specificity")]
			public int Specificity {
				get {
					if (specificity_jfieldId == IntPtr.Zero)
						specificity_jfieldId = JNIEnv.GetFieldID (class_ref, "specificity", "I");
					return JNIEnv.GetIntField (Handle, specificity_jfieldId);
				}
				set {
					if (specificity_jfieldId == IntPtr.Zero)
						specificity_jfieldId = JNIEnv.GetFieldID (class_ref, "specificity", "I");
					// SetField with an int writes the value directly into the Java int field.
					JNIEnv.SetField (Handle, specificity_jfieldId, value);
				}
			}

			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$Selector", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Selector); }
			}

			protected Selector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache for the Java no-argument constructor ID, used by the same two-path
			/// construction as Ruleset.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/constructor[@name='CSSParser.Selector' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Selector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means the Java object already exists, so construction stops
				// here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Managed subclasses are allocated as their own Java counterpart class rather
					// than as Selector.
					if (GetType () != typeof (Selector)) {
						SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}


					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for isEmpty on Selector; its bridge and property mirror the Ruleset
			/// versions.
			/// </summary>
			static Delegate cb_isEmpty;
#pragma warning disable 0169
			static Delegate GetIsEmptyHandler ()
			{
				if (cb_isEmpty == null)
					cb_isEmpty = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmpty);
				return cb_isEmpty;
			}

			static bool n_IsEmpty (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Selector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsEmpty;
			}
#pragma warning restore 0169

			static IntPtr id_isEmpty;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/method[@name='isEmpty' and count(parameter)=0]"
			public virtual unsafe bool IsEmpty {
				// Register on the getter binds Java's isEmpty to this property.
				[Register ("isEmpty", "()Z", "GetIsEmptyHandler")]
				get {
					if (id_isEmpty == IntPtr.Zero)
						id_isEmpty = JNIEnv.GetMethodID (class_ref, "isEmpty", "()Z");
					try {
						if (GetType () == ThresholdType)
							return JNIEnv.CallBooleanMethod (Handle, id_isEmpty);
						else
							return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEmpty", "()Z"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for addedAttributeOrPseudo; the callbacks for addedElement and
			/// addedIdAttribute follow the same pattern.
			/// </summary>
			static Delegate cb_addedAttributeOrPseudo;
#pragma warning disable 0169
			static Delegate GetAddedAttributeOrPseudoHandler ()
			{
				if (cb_addedAttributeOrPseudo == null)
					cb_addedAttributeOrPseudo = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddedAttributeOrPseudo);
				return cb_addedAttributeOrPseudo;
			}

			/// <summary>
			/// Void callback: nothing is returned to Java, so the bridge only resolves the wrapper
			/// and calls the managed method.
			/// </summary>
			static void n_AddedAttributeOrPseudo (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Selector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AddedAttributeOrPseudo ();
			}
#pragma warning restore 0169

			static IntPtr id_addedAttributeOrPseudo;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/method[@name='addedAttributeOrPseudo' and count(parameter)=0]"
			[Register ("addedAttributeOrPseudo", "()V", "GetAddedAttributeOrPseudoHandler")]
			public virtual unsafe void AddedAttributeOrPseudo ()
			{
				// Void call with the same choice between a virtual and a nonvirtual call; there is
				// no result to convert.
				if (id_addedAttributeOrPseudo == IntPtr.Zero)
					id_addedAttributeOrPseudo = JNIEnv.GetMethodID (class_ref, "addedAttributeOrPseudo", "()V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_addedAttributeOrPseudo);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addedAttributeOrPseudo", "()V"));
				} finally {
				}
			}

			static Delegate cb_addedElement;
#pragma warning disable 0169
			static Delegate GetAddedElementHandler ()
			{
				if (cb_addedElement == null)
					cb_addedElement = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddedElement);
				return cb_addedElement;
			}

			/// <summary>
			/// Bridge for addedElement, resolving the wrapper with DoNotTransfer before calling the
			/// managed method.
			/// </summary>
			static void n_AddedElement (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Selector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AddedElement ();
			}
#pragma warning restore 0169

			static IntPtr id_addedElement;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/method[@name='addedElement' and count(parameter)=0]"
			[Register ("addedElement", "()V", "GetAddedElementHandler")]
			public virtual unsafe void AddedElement ()
			{
				if (id_addedElement == IntPtr.Zero)
					id_addedElement = JNIEnv.GetMethodID (class_ref, "addedElement", "()V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_addedElement);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addedElement", "()V"));
				} finally {
				}
			}

			static Delegate cb_addedIdAttribute;
#pragma warning disable 0169
			static Delegate GetAddedIdAttributeHandler ()
			{
				if (cb_addedIdAttribute == null)
					cb_addedIdAttribute = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddedIdAttribute);
				return cb_addedIdAttribute;
			}

			/// <summary>
			/// Bridge for addedIdAttribute, built the same way as the two above.
			/// </summary>
			static void n_AddedIdAttribute (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Selector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.AddedIdAttribute ();
			}
#pragma warning restore 0169

			static IntPtr id_addedIdAttribute;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/method[@name='addedIdAttribute' and count(parameter)=0]"
			[Register ("addedIdAttribute", "()V", "GetAddedIdAttributeHandler")]
			public virtual unsafe void AddedIdAttribute ()
			{
				if (id_addedIdAttribute == IntPtr.Zero)
					id_addedIdAttribute = JNIEnv.GetMethodID (class_ref, "addedIdAttribute", "()V");
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_addedIdAttribute);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addedIdAttribute", "()V"));
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for size.
			/// </summary>
			static Delegate cb_size;
#pragma warning disable 0169
			static Delegate GetSizeHandler ()
			{
				if (cb_size == null)
					cb_size = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Size);
				return cb_size;
			}

			/// <summary>
			/// Returns the managed Size result to Java as a JNI int.
			/// </summary>
			static int n_Size (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.CSSParser.Selector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Size ();
			}
#pragma warning restore 0169

			static IntPtr id_size;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='Selector']/method[@name='size' and count(parameter)=0]"
			[Register ("size", "()I", "GetSizeHandler")]
			public virtual unsafe int Size ()
			{
				if (id_size == IntPtr.Zero)
					id_size = JNIEnv.GetMethodID (class_ref, "size", "()I");
				try {
					// Int-returning call with the same virtual or nonvirtual choice as the other
					// Selector methods.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_size);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "size", "()I"));
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/CSSParser$SimpleSelector", DoNotGenerateAcw=true)]
		public partial class SimpleSelector : global::Java.Lang.Object {

			/// <summary>
			/// SimpleSelector keeps the parts of one simple selector as Java fields: attribute
			/// tests, a combinator, pseudo names and a tag; attribs and pseudos are exposed as
			/// non-generic lists.
			/// </summary>
			static IntPtr attribs_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='SimpleSelector']/field[@name='attribs']"
			[Register ("attribs")]
			public global::System.Collections.IList Attribs {
				get {
					if (attribs_jfieldId == IntPtr.Zero)
						attribs_jfieldId = JNIEnv.GetFieldID (class_ref, "attribs", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, attribs_jfieldId);
					return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (attribs_jfieldId == IntPtr.Zero)
						attribs_jfieldId = JNIEnv.GetFieldID (class_ref, "attribs", "Ljava/util/List;");
					// Converts the managed list into a Java list reference and deletes that local
					// reference once the field holds it.
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, attribs_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for combinator; its signature names the nested Combinator enum class.
			/// </summary>
			static IntPtr combinator_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='SimpleSelector']/field[@name='combinator']"
			[Register ("combinator")]
			public global::Com.Callenia.Androidsvg.CSSParser.Combinator Combinator {
				get {
					if (combinator_jfieldId == IntPtr.Zero)
						combinator_jfieldId = JNIEnv.GetFieldID (class_ref, "combinator", "Lcom/callenia/androidsvg/CSSParser$Combinator;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, combinator_jfieldId);
					// Returns the Combinator wrapper, or null when the Java field is null.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Combinator> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (combinator_jfieldId == IntPtr.Zero)
						combinator_jfieldId = JNIEnv.GetFieldID (class_ref, "combinator", "Lcom/callenia/androidsvg/CSSParser$Combinator;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, combinator_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for pseudos, a java.util.List read and written like attribs.
			/// </summary>
			static IntPtr pseudos_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='SimpleSelector']/field[@name='pseudos']"
			[Register ("pseudos")]
			public global::System.Collections.IList Pseudos {
				get {
					if (pseudos_jfieldId == IntPtr.Zero)
						pseudos_jfieldId = JNIEnv.GetFieldID (class_ref, "pseudos", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, pseudos_jfieldId);
					return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (pseudos_jfieldId == IntPtr.Zero)
						pseudos_jfieldId = JNIEnv.GetFieldID (class_ref, "pseudos", "Ljava/util/List;");
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, pseudos_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for tag; a null Java tag reads as a null string.
			/// </summary>
			static IntPtr tag_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='CSSParser']/class[@name='SimpleSelector']/field[@name='tag']"
			[Register ("tag")]
			public string Tag {
				get {
					if (tag_jfieldId == IntPtr.Zero)
						tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, tag_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (tag_jfieldId == IntPtr.Zero)
						tag_jfieldId = JNIEnv.GetFieldID (class_ref, "tag", "Ljava/lang/String;");
					// NewString creates a Java string local reference for the tag, which is
					// deleted after the field stores it.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, tag_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// SimpleSelector's own class reference, used by every field ID lookup above.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/CSSParser$SimpleSelector", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CSSParser.SimpleSelector); }
			}

			protected SimpleSelector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Lcom_callenia_androidsvg_CSSParser_Combinator_Ljava_lang_String_;

			/// <summary>
			/// Delegate cache for the addPseudo callback.
			/// </summary>
			static Delegate cb_addPseudo_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetAddPseudo_Ljava_lang_String_Handler ()
			{
				if (cb_addPseudo_Ljava_lang_String_ == null)
					cb_addPseudo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddPseudo_Ljava_lang_String_);
				return cb_addPseudo_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the pseudo name from Java and passes it to the managed AddPseudo;
			/// DoNotTransfer leaves the Java string reference with the caller.
			/// </summary>
			static void n_AddPseudo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.CSSParser.SimpleSelector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.SimpleSelector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddPseudo (p0);
			}
#pragma warning restore 0169

			static IntPtr id_addPseudo_Ljava_lang_String_;
		}
	}
}
