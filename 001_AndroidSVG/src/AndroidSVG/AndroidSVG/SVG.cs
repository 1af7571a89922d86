/*
 * Exposes three nested Java classes of an Android SVG library to managed code over JNI, so that C#
 * code can read and write their fields and call their accessors as ordinary properties. The Svg
 * wrapper reads and writes three Java object fields directly by field ID. The
 * ISvgConditionalInvoker wraps any Java object implementing the conditional interface and also
 * carries static n_ callbacks that Java calls to reach a managed implementation.
 * SvgConditionalContainer wraps a concrete Java class and can also be subclassed in C#, so its
 * calls and constructor choose between virtual and nonvirtual JNI paths depending on the runtime
 * type. Every JNI field ID, method ID and delegate is cached after first use, with IntPtr.Zero or
 * null meaning not yet resolved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.OS;
using Android.Content;

/// <package name="com.callenia.androidsvg" />
namespace Com.Callenia.Androidsvg {
	public partial class SVG : Java.Lang.Object {

		protected internal partial class Svg : global::Com.Callenia.Androidsvg.SVG.SvgViewBoxContainer {
			/// <summary>
			/// Passes java_class_handle by reference so the class found on the first lookup is
			/// stored there and later calls reuse it instead of searching the class loader again.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Svg", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Object base which Java class this wrapper stands for; here it is
			/// always the nested Svg class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Svg); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Svg']/field[@name='width']"
			[Register ("width")]
			public global::Com.Callenia.Androidsvg.SVG.Length Width {
				// The descriptor string is the JNI type signature of the Java field, so it must
				// match the field's declared type exactly or GetFieldID fails; the resulting ID is
				// kept in width_jfieldId so the lookup runs only once.
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					// GetObjectField returns a new local reference to whatever Length object the
					// Java field currently holds.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
					// TransferLocalRef gives that local reference to the returned wrapper, which
					// takes over releasing it, so the getter itself deletes nothing.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					// Resolves the field ID lazily here as well, since the setter may run before
					// the getter has ever been called.
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
				// ToLocalJniHandle turns the managed Length into a local JNI reference that
				// SetField can store into the Java object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, width_jfieldId, native_value);
				} finally {
					// Local references last until the native frame returns, so each one is deleted
					// in finally; without it, setting the property many times in one frame would
					// fill the local reference table, and the finally also covers a SetField that
					// throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Svg']/field[@name='x']"
			[Register ("x")]
			public global::Com.Callenia.Androidsvg.SVG.Length X {
				// Same lazy lookup and ownership pattern as Width, applied to the Java field named
				// x.
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
				// The temporary local reference made for the new value is released in the finally
				// below, even when SetField fails.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, x_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Svg']/field[@name='y']"
			[Register ("y")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y {
				// Same pattern again for the Java field named y; the field ID stays cached once
				// found.
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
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
		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgConditional", DoNotGenerateAcw=true)]
		internal partial class ISvgConditionalInvoker : global::Java.Lang.Object, global::Com.Callenia.Androidsvg.SVG.ISvgConditional {
			/// <summary>
			/// Resolved once when the type is initialized and used only by Validate, to check that
			/// a handle really is an instance of the conditional interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgConditional");
			/// <summary>
			/// Holds the object's actual runtime class rather than the interface, so method IDs are
			/// looked up on the class that implements them; it is per instance because different
			/// implementers can be wrapped.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs as the argument to the base constructor, so a handle of the wrong type
			/// throws InvalidCastException before the base wrapper takes ownership of it.
			/// </summary>
			public ISvgConditionalInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns only a local reference, valid until the current native
				// frame ends, so it is promoted to a global reference that lasts as long as this
				// wrapper and then the local one is dropped.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ISvgConditionalInvoker); }
			}

			/// <summary>
			/// Returns the managed wrapper for the handle through the runtime's object lookup,
			/// honoring the given ownership mode.
			/// </summary>
			public static global::Com.Callenia.Androidsvg.SVG.ISvgConditional GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (handle, transfer);
			}

			/// <summary>
			/// Builds the error message from the Java class name of the offending instance and the
			/// expected interface name.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.callenia.androidsvg.SVG.SvgConditional"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference and zeroes it, so a second Dispose call skips
			/// the delete instead of freeing the reference twice; the base cleanup runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			
			/// <summary>
			/// Caching the callback delegate in a static field means the JNI wrapper is built once
			/// and stays reachable for as long as Java may call it.
			/// </summary>
			static Delegate cb_getRequiredExtensions;
#pragma warning disable 0169
			static Delegate GetGetRequiredExtensionsHandler ()
			{
				if (cb_getRequiredExtensions == null)
					cb_getRequiredExtensions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequiredExtensions);
				return cb_getRequiredExtensions;
			}

			/// <summary>
			/// Entry point Java calls to run the managed getter; the instance handle belongs to the
			/// Java caller, hence DoNotTransfer, and NewString hands back a new local reference as
			/// the Java return value.
			/// </summary>
			static IntPtr n_GetRequiredExtensions (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.RequiredExtensions);
			}
#pragma warning restore 0169

			static Delegate cb_setRequiredExtensions_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetRequiredExtensions_Ljava_lang_String_Handler ()
			{
				if (cb_setRequiredExtensions_Ljava_lang_String_ == null)
					cb_setRequiredExtensions_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequiredExtensions_Ljava_lang_String_);
				return cb_setRequiredExtensions_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed setter callback; the string handle also belongs to the caller, so it
			/// is read without taking ownership before being assigned to the managed property.
			/// </summary>
			static void n_SetRequiredExtensions_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RequiredExtensions = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// These method IDs are instance fields, not static, because they are resolved against
			/// the per-instance class_ref.
			/// </summary>
			IntPtr id_getRequiredExtensions;
			IntPtr id_setRequiredExtensions_Ljava_lang_String_;
			public unsafe string RequiredExtensions {
				get {
					if (id_getRequiredExtensions == IntPtr.Zero)
						id_getRequiredExtensions = JNIEnv.GetMethodID (class_ref, "getRequiredExtensions", "()Ljava/lang/String;");
					// CallObjectMethod yields a local reference to a Java string, and GetString
					// with TransferLocalRef converts it to a managed string and releases that
					// reference.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRequiredExtensions), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setRequiredExtensions_Ljava_lang_String_ == IntPtr.Zero)
						id_setRequiredExtensions_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRequiredExtensions", "(Ljava/lang/String;)V");
					// A local Java string is made for the argument and deleted right after the
					// call returns.
					IntPtr native_value = JNIEnv.NewString (value);
					JNIEnv.CallVoidMethod (Handle, id_setRequiredExtensions_Ljava_lang_String_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			static Delegate cb_getRequiredFeatures;
#pragma warning disable 0169
			static Delegate GetGetRequiredFeaturesHandler ()
			{
				if (cb_getRequiredFeatures == null)
					cb_getRequiredFeatures = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequiredFeatures);
				return cb_getRequiredFeatures;
			}

			/// <summary>
			/// Converts the managed feature collection into a local handle to a Java set and
			/// returns it to the Java caller.
			/// </summary>
			static IntPtr n_GetRequiredFeatures (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.RequiredFeatures);
			}
#pragma warning restore 0169

			static Delegate cb_setRequiredFeatures_Ljava_util_Set_;
#pragma warning disable 0169
			static Delegate GetSetRequiredFeatures_Ljava_util_Set_Handler ()
			{
				if (cb_setRequiredFeatures_Ljava_util_Set_ == null)
					cb_setRequiredFeatures_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequiredFeatures_Ljava_util_Set_);
				return cb_setRequiredFeatures_Ljava_util_Set_;
			}

			/// <summary>
			/// Exposes the incoming Java set as ICollection&lt;string&gt; without taking ownership
			/// of its handle, then assigns it to the managed property.
			/// </summary>
			static void n_SetRequiredFeatures_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RequiredFeatures = p0;
			}
#pragma warning restore 0169

			IntPtr id_getRequiredFeatures;
			IntPtr id_setRequiredFeatures_Ljava_util_Set_;
			public unsafe global::System.Collections.Generic.ICollection<string> RequiredFeatures {
				get {
					if (id_getRequiredFeatures == IntPtr.Zero)
						id_getRequiredFeatures = JNIEnv.GetMethodID (class_ref, "getRequiredFeatures", "()Ljava/util/Set;");
					// The getter's JNI signature returns java.util.Set, which JavaSet<string>
					// wraps as ICollection<string>; TransferLocalRef passes the returned local
					// reference to that wrapper.
					return Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRequiredFeatures), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setRequiredFeatures_Ljava_util_Set_ == IntPtr.Zero)
						id_setRequiredFeatures_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFeatures", "(Ljava/util/Set;)V");
					// The managed collection is turned into a local Java set handle for the call,
					// and that handle is deleted afterwards.
					IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
					JNIEnv.CallVoidMethod (Handle, id_setRequiredFeatures_Ljava_util_Set_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			static Delegate cb_getRequiredFonts;
#pragma warning disable 0169
			static Delegate GetGetRequiredFontsHandler ()
			{
				if (cb_getRequiredFonts == null)
					cb_getRequiredFonts = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequiredFonts);
				return cb_getRequiredFonts;
			}

			/// <summary>
			/// Same Java-to-managed callback pattern as RequiredFeatures, here for the fonts set.
			/// </summary>
			static IntPtr n_GetRequiredFonts (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.RequiredFonts);
			}
#pragma warning restore 0169

			static Delegate cb_setRequiredFonts_Ljava_util_Set_;
#pragma warning disable 0169
			static Delegate GetSetRequiredFonts_Ljava_util_Set_Handler ()
			{
				if (cb_setRequiredFonts_Ljava_util_Set_ == null)
					cb_setRequiredFonts_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequiredFonts_Ljava_util_Set_);
				return cb_setRequiredFonts_Ljava_util_Set_;
			}

			static void n_SetRequiredFonts_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RequiredFonts = p0;
			}
#pragma warning restore 0169

			IntPtr id_getRequiredFonts;
			IntPtr id_setRequiredFonts_Ljava_util_Set_;
			/// <summary>
			/// Mirrors RequiredFeatures, with the method IDs resolved on first use against this
			/// object's runtime class.
			/// </summary>
			public unsafe global::System.Collections.Generic.ICollection<string> RequiredFonts {
				get {
					if (id_getRequiredFonts == IntPtr.Zero)
						id_getRequiredFonts = JNIEnv.GetMethodID (class_ref, "getRequiredFonts", "()Ljava/util/Set;");
					return Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRequiredFonts), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setRequiredFonts_Ljava_util_Set_ == IntPtr.Zero)
						id_setRequiredFonts_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFonts", "(Ljava/util/Set;)V");
					IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
					JNIEnv.CallVoidMethod (Handle, id_setRequiredFonts_Ljava_util_Set_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			static Delegate cb_getRequiredFormats;
#pragma warning disable 0169
			static Delegate GetGetRequiredFormatsHandler ()
			{
				if (cb_getRequiredFormats == null)
					cb_getRequiredFormats = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequiredFormats);
				return cb_getRequiredFormats;
			}

			/// <summary>
			/// Callback through which Java reads the managed formats set as a Java set handle.
			/// </summary>
			static IntPtr n_GetRequiredFormats (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.RequiredFormats);
			}
#pragma warning restore 0169

			static Delegate cb_setRequiredFormats_Ljava_util_Set_;
#pragma warning disable 0169
			static Delegate GetSetRequiredFormats_Ljava_util_Set_Handler ()
			{
				if (cb_setRequiredFormats_Ljava_util_Set_ == null)
					cb_setRequiredFormats_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequiredFormats_Ljava_util_Set_);
				return cb_setRequiredFormats_Ljava_util_Set_;
			}

			static void n_SetRequiredFormats_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RequiredFormats = p0;
			}
#pragma warning restore 0169

			IntPtr id_getRequiredFormats;
			IntPtr id_setRequiredFormats_Ljava_util_Set_;
			/// <summary>
			/// Same get and set path as the other set-valued properties, for the formats set.
			/// </summary>
			public unsafe global::System.Collections.Generic.ICollection<string> RequiredFormats {
				get {
					if (id_getRequiredFormats == IntPtr.Zero)
						id_getRequiredFormats = JNIEnv.GetMethodID (class_ref, "getRequiredFormats", "()Ljava/util/Set;");
					return Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getRequiredFormats), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setRequiredFormats_Ljava_util_Set_ == IntPtr.Zero)
						id_setRequiredFormats_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFormats", "(Ljava/util/Set;)V");
					IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
					JNIEnv.CallVoidMethod (Handle, id_setRequiredFormats_Ljava_util_Set_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			static Delegate cb_getSystemLanguage;
#pragma warning disable 0169
			static Delegate GetGetSystemLanguageHandler ()
			{
				if (cb_getSystemLanguage == null)
					cb_getSystemLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSystemLanguage);
				return cb_getSystemLanguage;
			}

			/// <summary>
			/// Callback returning the managed language set to Java as a new local set handle.
			/// </summary>
			static IntPtr n_GetSystemLanguage (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.SystemLanguage);
			}
#pragma warning restore 0169

			static Delegate cb_setSystemLanguage_Ljava_util_Set_;
#pragma warning disable 0169
			static Delegate GetSetSystemLanguage_Ljava_util_Set_Handler ()
			{
				if (cb_setSystemLanguage_Ljava_util_Set_ == null)
					cb_setSystemLanguage_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSystemLanguage_Ljava_util_Set_);
				return cb_setSystemLanguage_Ljava_util_Set_;
			}

			static void n_SetSystemLanguage_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.ISvgConditional __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgConditional> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.ICollection<string> p0 = global::Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SystemLanguage = p0;
			}
#pragma warning restore 0169

			IntPtr id_getSystemLanguage;
			IntPtr id_setSystemLanguage_Ljava_util_Set_;
			/// <summary>
			/// Mirrors the other set-valued properties, for the system language set.
			/// </summary>
			public unsafe global::System.Collections.Generic.ICollection<string> SystemLanguage {
				get {
					if (id_getSystemLanguage == IntPtr.Zero)
						id_getSystemLanguage = JNIEnv.GetMethodID (class_ref, "getSystemLanguage", "()Ljava/util/Set;");
					return Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getSystemLanguage), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setSystemLanguage_Ljava_util_Set_ == IntPtr.Zero)
						id_setSystemLanguage_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setSystemLanguage", "(Ljava/util/Set;)V");
					IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
					JNIEnv.CallVoidMethod (Handle, id_setSystemLanguage_Ljava_util_Set_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

		}

		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgConditionalContainer", DoNotGenerateAcw=true)]
		public partial class SvgConditionalContainer : global::Com.Callenia.Androidsvg.SVG.SvgElement, global::Com.Callenia.Androidsvg.SVG.ISvgConditional, global::Com.Callenia.Androidsvg.SVG.ISvgContainer {
			/// <summary>
			/// Cache slot that class_ref fills on first access and reuses after that.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgConditionalContainer", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used when an existing Java object is wrapped rather than a new one created;
			/// ownership follows the transfer mode.
			/// </summary>
			protected SvgConditionalContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SvgConditionalContainer); }
			}

			static Delegate cb_getChildren;
#pragma warning disable 0169
			static Delegate GetGetChildrenHandler ()
			{
				if (cb_getChildren == null)
					cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
				return cb_getChildren;
			}

			/// <summary>
			/// Java-to-managed callback that converts the managed child list into a local handle to
			/// a Java list.
			/// </summary>
			static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.Children);
			}
#pragma warning restore 0169

			/// <summary>
			/// Static because class_ref is always the same container class, so one method ID serves
			/// every instance.
			/// </summary>
			static IntPtr id_getChildren;
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.SVG.SvgObject> Children {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgConditionalContainer']/method[@name='getChildren' and count(parameter)=0]"
				[Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler")]
				get {
					if (id_getChildren == IntPtr.Zero)
						id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
					try {

						// When the object is exactly this type, a normal virtual call is right;
						// for a managed subclass the nonvirtual call runs this class's own Java
						// getChildren, because a virtual call would dispatch to the subclass's
						// Java override, which calls back into the managed override, and a managed
						// override that calls base would then loop back into itself.
						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildren", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Method ID of the no-argument Java constructor, resolved on the first direct
			/// construction of this exact type.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgConditionalContainer']/constructor[@name='SVG.SvgConditionalContainer' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgConditionalContainer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when a Java peer is already attached to this wrapper, so no second
				// Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the instance is created from the Java type
					// registered for that subclass, so Java virtual calls on it reach the managed
					// overrides; FinishCreateInstance then runs its no-argument constructor.
					if (GetType () != typeof (SvgConditionalContainer)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// For this exact type, the Java container class itself is instantiated through
					// its looked-up <init> method ID.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate cb_getRequiredExtensions;
#pragma warning disable 0169
			static Delegate GetGetRequiredExtensionsHandler ()
			{
				if (cb_getRequiredExtensions == null)
					cb_getRequiredExtensions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequiredExtensions);
				return cb_getRequiredExtensions;
			}

			/// <summary>
			/// Java-to-managed callback for the string getter; the returned string is a new local
			/// reference owned by the Java caller.
			/// </summary>
			static IntPtr n_GetRequiredExtensions (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.RequiredExtensions);
			}
#pragma warning restore 0169

			static Delegate cb_setRequiredExtensions_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetRequiredExtensions_Ljava_lang_String_Handler ()
			{
				if (cb_setRequiredExtensions_Ljava_lang_String_ == null)
					cb_setRequiredExtensions_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequiredExtensions_Ljava_lang_String_);
				return cb_setRequiredExtensions_Ljava_lang_String_;
			}

			/// <summary>
			/// Reads the incoming Java string without taking ownership and assigns it to the
			/// managed property, which a subclass may override.
			/// </summary>
			static void n_SetRequiredExtensions_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RequiredExtensions = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getRequiredExtensions;
			static IntPtr id_setRequiredExtensions_Ljava_lang_String_;
			/// <summary>
			/// Virtual so a managed subclass can override it; the base implementation still reaches
			/// Java through the threshold check below.
			/// </summary>
			public virtual unsafe string RequiredExtensions {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgConditionalContainer']/method[@name='getRequiredExtensions' and count(parameter)=0]"
				[Register ("getRequiredExtensions", "()Ljava/lang/String;", "GetGetRequiredExtensionsHandler")]
				get {
					if (id_getRequiredExtensions == IntPtr.Zero)
						id_getRequiredExtensions = JNIEnv.GetMethodID (class_ref, "getRequiredExtensions", "()Ljava/lang/String;");
					try {

						// Same virtual or nonvirtual choice as Children, so a subclass override
						// that calls base does not re-enter itself.
						if (GetType () == ThresholdType)
							return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRequiredExtensions), JniHandleOwnership.TransferLocalRef);
						else
							return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRequiredExtensions", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				// Registers the setter with its JNI signature and the name of the handler method
				// that builds its Java callback.
				[Register ("setRequiredExtensions", "(Ljava/lang/String;)V", "GetSetRequiredExtensions_Ljava_lang_String_Handler")]
				set {
					if (id_setRequiredExtensions_Ljava_lang_String_ == IntPtr.Zero)
						id_setRequiredExtensions_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRequiredExtensions", "(Ljava/lang/String;)V");
					// The local Java string is created before the try so that the finally can
					// always delete it, whichever call path runs or if the call throws.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						// Uses the nonvirtual call for managed subclasses for the same reason as
						// the getter, with the method ID looked up again on each such call.
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setRequiredExtensions_Ljava_lang_String_, new JValue (native_value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredExtensions", "(Ljava/lang/String;)V"), new JValue (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_getRequiredFeatures;
			static Delegate cb_setRequiredFeatures_Ljava_util_Set_;
			static IntPtr id_getRequiredFeatures;
			static IntPtr id_setRequiredFeatures_Ljava_util_Set_;

			static Delegate cb_getRequiredFonts;
			static Delegate cb_setRequiredFonts_Ljava_util_Set_;
			static IntPtr id_getRequiredFonts;
			static IntPtr id_setRequiredFonts_Ljava_util_Set_;

			static Delegate cb_getRequiredFormats;
			static Delegate cb_setRequiredFormats_Ljava_util_Set_;
			static IntPtr id_getRequiredFormats;
			static IntPtr id_setRequiredFormats_Ljava_util_Set_;

			static Delegate cb_getSystemLanguage;
			static Delegate cb_setSystemLanguage_Ljava_util_Set_;
			static IntPtr id_getSystemLanguage;
			static IntPtr id_setSystemLanguage_Ljava_util_Set_;

			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			static IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;

		}
	}
}
