/*
 * Exposes nested classes of a Java SVG library to C# through JNI: each wrapper holds a handle to a
 * Java object and reads its fields or calls its methods by IDs that are looked up on first use and
 * kept in static fields. Class references come from JNIEnv.FindClass with a cached handle.
 * ThresholdClass and ThresholdType let a wrapper tell whether it is exactly the bound type or a
 * managed subclass, and the call path changes accordingly. The static n_ callbacks and their
 * Get...Handler factories run the other way, letting Java call into managed overrides. Local
 * references made for arguments are deleted in finally blocks, and returned local references are
 * handed over with TransferLocalRef.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;
using Android.Webkit;
using Android.Content.Res;
using System.Collections;

namespace Com.Callenia.Androidsvg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']"
	public partial class SVG : global::Java.Lang.Object
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextPositionedContainer']"
		protected internal partial class TextPositionedContainer : global::Com.Callenia.Androidsvg.SVG.TextContainer
		{

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextPositionedContainer']/field[@name='x']"
			[Register ("x")]
			public global::System.Collections.IList X {
				// The field ID is looked up once and cached for later reads. The local reference
				// to the Java List is wrapped as an IList with TransferLocalRef, so the wrapper
				// layer takes ownership of that reference and the caller frees nothing.
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Converts the managed list into a Java list as a local reference and stores it in
				// the field. The finally deletes that local reference even if SetField throws, so
				// repeated sets do not pile up entries in the JNI local reference table.
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Ljava/util/List;");
					// The Java field keeps its own reference to the stored list, so deleting this
					// local reference later does not clear the field.
					IntPtr native_value = JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, x_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextPositionedContainer']/field[@name='y']"
			[Register ("y")]
			public global::System.Collections.IList Y {
				// Same read path as X, but against the separate Java field y, with its own cached
				// field ID.
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Same write path as X: convert, store, then always delete the temporary local
				// reference.
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Ljava/util/List;");
					IntPtr native_value = JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, y_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Resolves the nested Java class by its JNI name, where '$' separates outer and inner
			/// class. FindClass keeps the result in java_class_handle, so the lookup runs only on
			/// the first call.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextPositionedContainer", ref java_class_handle);
				}
			}

			/// <summary>
			/// The field lookups and the type checks in this wrapper use this class, which is
			/// always the Java class of this exact type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared against GetType() to tell whether the instance is exactly this wrapper or a
			/// managed subclass of it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.TextPositionedContainer); }
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='TextRoot']"
		[Register ("com/callenia/androidsvg/SVG$TextRoot", DoNotGenerateAcw=true)]
		internal partial class ITextRootInvoker : global::Java.Lang.Object, global::Com.Callenia.Androidsvg.SVG.ITextRoot {

			/// <summary>
			/// Resolved once when the type is first used. Only Validate uses it, to check that a
			/// handle really implements the Java TextRoot interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextRoot");

			/// <summary>
			/// Holds a global reference to the runtime Java class of the wrapped object. This
			/// invoker owns the reference and releases it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs before the base constructor receives the handle, so a handle that is
			/// not a TextRoot throws InvalidCastException before any wrapper state exists.
			/// </summary>
			public ITextRootInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so it can be kept in the field, and
				// the local copy is deleted at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the object's concrete Java class rather than the interface, since an
			/// interface cannot serve as the class for method lookups.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ITextRootInvoker); }
			}

			/// <summary>
			/// Returns the managed peer for the handle, typed as ITextRoot. The transfer argument
			/// decides whether the peer takes over the caller's reference.
			/// </summary>
			public static new ITextRoot GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.ITextRoot> (handle, transfer);
			}

			/// <summary>
			/// Returns the handle unchanged when it is an instance of TextRoot. Otherwise it
			/// throws, and the message names the actual Java class of the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.callenia.androidsvg.SVG.TextRoot"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only while it is nonzero and then zeroes it, so a
			/// second Dispose skips the delete. Base disposal then releases the object handle
			/// itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextSequence']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextSequence", DoNotGenerateAcw=true)]
		protected internal partial class TextSequence : global::Com.Callenia.Androidsvg.SVG.SvgObject, global::Com.Callenia.Androidsvg.SVG.ITextChild {
			/// <summary>
			/// Cached ID of the Java field text. It is shared by all instances and filled in on the
			/// first get or set.
			/// </summary>
			static IntPtr text_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextSequence']/field[@name='text']"
			[Register ("text")]
			public string Text {
				// The local reference to the Java String is converted into a .NET string.
				// TransferLocalRef releases that reference after the copy is made.
				get {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, text_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// NewString makes a temporary local Java string. It is deleted in the finally
				// after SetField, and the field keeps its own reference to the string.
				set {
					if (text_jfieldId == IntPtr.Zero)
						text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, text_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Declared with new so this class keeps its own class cache instead of sharing the
			/// base class's field.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Looks up the TextSequence Java class and caches it in the java_class_handle declared
			/// just above.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextSequence", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.TextSequence); }
			}

			/// <summary>
			/// Wraps an existing Java object. Whether this wrapper owns the reference depends on
			/// transfer.
			/// </summary>
			protected TextSequence (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Ljava_lang_String_;

			/// <summary>
			/// Delegate for the getTextRoot callback. It is built lazily once and then reused for
			/// every registration.
			/// </summary>
			static Delegate cb_getTextRoot;
			#pragma warning disable 0169
			/// <summary>
			/// This is the handler named in the Register attribute of the TextRoot getter. It
			/// returns the delegate that Java invokes when a managed subclass overrides the getter.
			/// </summary>
			static Delegate GetGetTextRootHandler ()
			{
				if (cb_getTextRoot == null)
					cb_getTextRoot = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextRoot);
				return cb_getTextRoot;
			}

			/// <summary>
			/// Called from Java. It finds the managed peer with DoNotTransfer because Java still
			/// owns native__this, reads the possibly overridden TextRoot, and returns a new local
			/// reference for Java to consume.
			/// </summary>
			static IntPtr n_GetTextRoot (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.TextSequence __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextSequence> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TextRoot);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the setTextRoot callback, built on first request.
			/// </summary>
			static Delegate cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			#pragma warning disable 0169
			/// <summary>
			/// Handler named in the Register attribute of the TextRoot setter. It creates the
			/// delegate once and then returns the same instance.
			/// </summary>
			static Delegate GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler ()
			{
				if (cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == null)
					cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_);
				return cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			}

			/// <summary>
			/// Called from Java. Both the receiver and the argument are wrapped without taking
			/// ownership, because Java keeps those references. The value then goes through the
			/// managed setter, which may be overridden.
			/// </summary>
			static void n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.TextSequence __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextSequence> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.ITextRoot p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TextRoot = p0;
			}

			#pragma warning restore 0169
			/// <summary>
			/// Cached delegate for the toString callback.
			/// </summary>
			static Delegate cb_toString;
			#pragma warning disable 0169
			/// <summary>
			/// Handler named in the Register attribute of ToString. It is created once and reused.
			/// </summary>
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			/// <summary>
			/// Calls the managed ToString, which may be overridden, and returns the result to Java
			/// as a newly created Java string.
			/// </summary>
			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.TextSequence __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextSequence> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.ToString ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for getTextRoot, used only on the exact-type path of the getter.
			/// </summary>
			static IntPtr id_getTextRoot;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextSequence']/method[@name='getTextRoot' and count(parameter)=0]"
			public virtual unsafe global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				// When the instance is exactly TextSequence, a virtual JNI call runs Java's
				// getTextRoot. For a managed subclass, the call is non-virtual on ThresholdClass,
				// so Java's own implementation runs. A virtual call there would re-enter the
				// managed override through n_GetTextRoot. For example, an override that calls
				// base.TextRoot would recurse without end.
				[Register ("getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;", "GetGetTextRootHandler")]
				get {
					if (id_getTextRoot == IntPtr.Zero)
						id_getTextRoot = JNIEnv.GetMethodID (class_ref, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;");
					try {
						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallObjectMethod (Handle, id_getTextRoot), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// Same dispatch rule as the getter, so a managed override of the setter can call
				// the base setter without looping back through Java.
				[Register ("setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V", "GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler")]
				set {
					if (id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == IntPtr.Zero)
						id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNIEnv.GetMethodID (class_ref, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V");
					// Converts the value into a local reference that is passed as the single
					// argument. The finally deletes it after the call, whether the call returns or
					// throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_, new JValue (native_value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V"), new JValue (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

            /// <summary>
            /// Cached method ID for setTextRoot. Declaring it after the property is fine, since
            /// static field order does not affect its use here.
            /// </summary>
            static IntPtr id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			/// <summary>
			/// Cached method ID for toString, used on the exact-type path.
			/// </summary>
			static IntPtr id_toString;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='TextSequence']/method[@name='toString' and count(parameter)=0]"
			[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
			public override unsafe string ToString ()
			{
				// Uses the same virtual or non-virtual choice as TextRoot. The returned Java
				// string is copied into a .NET string, and its local reference is released.
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Unit", DoNotGenerateAcw=true)]
		public sealed partial class Unit : global::Java.Lang.Enum {

			/// <summary>
			/// Each Unit constant is read from a static field of the Java enum class, so the reads
			/// go through class_ref rather than an instance Handle.
			/// </summary>
			static IntPtr cm_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='cm']"
			[Register ("cm")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Cm {
				// Looks up the static field ID on first use. The returned constant is wrapped as
				// its managed peer, and the local reference is handed over.
				get {
					if (cm_jfieldId == IntPtr.Zero)
						cm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "cm", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, cm_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the em constant.
			/// </summary>
			static IntPtr em_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='em']"
			[Register ("em")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Em {
				get {
					if (em_jfieldId == IntPtr.Zero)
						em_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "em", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, em_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the ex constant.
			/// </summary>
			static IntPtr ex_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='ex']"
			[Register ("ex")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Ex {
				get {
					if (ex_jfieldId == IntPtr.Zero)
						ex_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ex", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ex_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the in constant. The C# property is spelled In because in
			/// is a keyword.
			/// </summary>
			static IntPtr in_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='in']"
			[Register ("in")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit In {
				get {
					if (in_jfieldId == IntPtr.Zero)
						in_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "in", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, in_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the mm constant.
			/// </summary>
			static IntPtr mm_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='mm']"
			[Register ("mm")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Mm {
				get {
					if (mm_jfieldId == IntPtr.Zero)
						mm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mm", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, mm_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the pc constant.
			/// </summary>
			static IntPtr pc_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='pc']"
			[Register ("pc")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Pc {
				get {
					if (pc_jfieldId == IntPtr.Zero)
						pc_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pc", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, pc_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the percent constant.
			/// </summary>
			static IntPtr percent_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='percent']"
			[Register ("percent")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Percent {
				get {
					if (percent_jfieldId == IntPtr.Zero)
						percent_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "percent", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, percent_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the pt constant.
			/// </summary>
			static IntPtr pt_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='pt']"
			[Register ("pt")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Pt {
				get {
					if (pt_jfieldId == IntPtr.Zero)
						pt_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pt", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, pt_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Cached static field ID for the px constant.
			/// </summary>
			static IntPtr px_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/field[@name='px']"
			[Register ("px")]
			public static global::Com.Callenia.Androidsvg.SVG.Unit Px {
				get {
					if (px_jfieldId == IntPtr.Zero)
						px_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "px", "Lcom/callenia/androidsvg/SVG$Unit;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, px_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Unit> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Internal, and the class is sealed, so outside code cannot create new Unit values.
			/// Instances come only from wrapping handles that Java returns.
			/// </summary>
			internal Unit (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java enum class once. The cached handle is reused by every static field
			/// and method lookup above.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Unit", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Unit); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			/// <summary>
			/// Cached static method ID for values().
			/// </summary>
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Unit']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/callenia/androidsvg/SVG$Unit;", "")]
			public static unsafe global::Com.Callenia.Androidsvg.SVG.Unit[] Values ()
			{
				// Calls the Java enum's static values() method, which returns its constants in
				// declaration order as a Java array. GetArray copies that array into a managed
				// Unit[], and TransferLocalRef frees the Java array reference.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/SVG$Unit;");
				try {
					return (global::Com.Callenia.Androidsvg.SVG.Unit[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Callenia.Androidsvg.SVG.Unit));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Use", DoNotGenerateAcw=true)]
		protected internal partial class Use : global::Com.Callenia.Androidsvg.SVG.Group {
			/// <summary>
			/// Each Java field of Use has its own cached ID. Each one is filled in independently on
			/// its first get or set.
			/// </summary>
			static IntPtr height_jfieldId;
			static IntPtr href_jfieldId;
			static IntPtr width_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/field[@name='height']"
			[Register ("height")]
			public global::Com.Callenia.Androidsvg.SVG.Length Height {
				// Wraps the Java Length object held in height as its managed peer, taking over the
				// returned local reference.
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, height_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					// ToLocalJniHandle gives a fresh local reference to the value's Java object.
					// The finally deletes it once the field holds its own reference.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, height_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/field[@name='href']"
			[Register ("href")]
			public string Href {
				// The href string is copied out of Java. The local reference is released as part
				// of that copy.
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, href_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// A temporary Java string is created for the assignment and deleted afterwards.
				// The field keeps the stored string alive.
				set {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, href_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/field[@name='width']"
			[Register ("width")]
			public global::Com.Callenia.Androidsvg.SVG.Length Width {
				// Same Length read pattern as Height, against the width field.
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, width_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/field[@name='x']"
			[Register ("x")]
			public global::Com.Callenia.Androidsvg.SVG.Length X {
				// x here is a single Length, unlike the list-valued x of TextPositionedContainer.
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, x_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/field[@name='y']"
			[Register ("y")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y {
				// Same Length read pattern against the y field.
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, y_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves and caches the Java class for Use. All five field IDs above are looked up
			/// on this class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Use", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.Use); }
			}

			/// <summary>
			/// Wraps an existing Java Use object without creating a new one.
			/// </summary>
			protected Use (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='Use']/constructor[@name='SVG.Use' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected unsafe Use () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means the peer was already attached, for example when Java
				// created the object first. No second Java instance is made in that case.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the Java instance is created from the subclass type
					// with the "()V" signature, so Java sees the subclass's own class. The handle
					// is attached between allocation and the constructor call.
					if (GetType () != typeof (Use)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Exact Use type: the constructor ID is cached once. The instance is then
					// allocated and initialized in two steps on the Use class itself.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='View']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$View", DoNotGenerateAcw=true)]
		protected internal partial class View : global::Com.Callenia.Androidsvg.SVG.SvgViewBoxContainer, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered {

			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves and caches the Java class for View. Its new modifier keeps this cache
			/// separate from the base class's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$View", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used together with ThresholdType to decide whether this is exactly View or a managed
			/// subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.View); }
			}

			/// <summary>
			/// Wraps an existing Java View object. Ownership of the reference follows transfer.
			/// </summary>
			protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/class[@name='View']/constructor[@name='SVG.View' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected unsafe View () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Compared with typeof(View) so that subclasses get a Java instance of their
					// own class and not of plain View.
					if (GetType () != typeof (View)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='HasTransform']"
		[Register ("com/callenia/androidsvg/SVG$HasTransform", "", "Com.Callenia.Androidsvg.SVG/IHasTransformInvoker")]
		protected internal partial interface IHasTransform : IJavaObject
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='HasTransform']/method[@name='setTransform' and count(parameter)=1 and parameter[1][@type='android.graphics.Matrix']]"
			[Register ("setTransform", "(Landroid/graphics/Matrix;)V", "GetSetTransform_Landroid_graphics_Matrix_Handler:Com.Callenia.Androidsvg.SVG/IHasTransformInvoker, AndroidSVG")]
			void SetTransform (global::Android.Graphics.Matrix p0);
		}

	}
}
