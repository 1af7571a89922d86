/*
 * Binds the Java SVG$TextPath class, a text container that implements ITextChild and has two
 * public Java fields, href and startOffset. Both fields are read and written directly through
 * field IDs cached in static fields. TextRoot goes through the Java getTextRoot and setTextRoot
 * methods, while the n_ handlers route Java calls to those methods into the managed property. The
 * Java class handle and the method and field IDs are resolved once and then shared by all
 * instances.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPath']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextPath", DoNotGenerateAcw=true)]
		protected internal partial class TextPath : global::Com.Callenia.Androidsvg.SVG.TextContainer, global::Com.Callenia.Androidsvg.SVG.ITextChild {

			/// <summary>
			/// Field ID for href, resolved by whichever of its getter or setter runs first.
			/// </summary>
			static IntPtr href_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPath']/field[@name='href']"
			[Register ("href")]
			public string Href {
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					// GetString turns the Java string into a .NET string and, with
					// TransferLocalRef, releases the local reference from GetObjectField.
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, href_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");

					// NewString makes a local Java string from the value. It is deleted after
					// SetField, since by then the field keeps its own reference to the string.
					IntPtr local_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, href_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Field ID for startOffset, filled in on first use and shared by both accessors.
			/// </summary>
			static IntPtr startOffset_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPath']/field[@name='startOffset']"
			[Register ("startOffset")]
			public global::Com.Callenia.Androidsvg.SVG.Length StartOffset {
				get {
					if (startOffset_jfieldId == IntPtr.Zero)
						startOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "startOffset", "Lcom/callenia/androidsvg/SVG$Length;");
					// The field holds an SVG$Length object, wrapped here as a Length; GetObject
					// takes over the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (JNIEnv.GetObjectField (Handle, startOffset_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (startOffset_jfieldId == IntPtr.Zero)
						startOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "startOffset", "Lcom/callenia/androidsvg/SVG$Length;");

					// The Length is passed as a temporary local reference that is always freed in
					// finally, even if SetField throws.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, startOffset_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Declared new so TextPath caches its own Java class handle rather than the one
			/// inherited from TextContainer.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextPath", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TextPath); }
			}

			/// <summary>
			/// Constructor method ID for an exact TextPath, resolved on the first such
			/// construction.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPath']/constructor[@name='SVG.TextPath' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected TextPath () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means the Java object exists, so nothing more is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For .NET subclasses the Java object is created from the runtime type, so
					// calls made from Java can reach the subclass.
					if (GetType () != typeof (TextPath)) {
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

			/// <summary>
			/// Wraps an existing Java handle; the transfer value decides ownership of the
			/// reference.
			/// </summary>
			protected TextPath (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Delegates created on demand by the two handler methods below and shared by all
			/// instances.
			/// </summary>
			static Delegate cb_getTextRoot;
			static Delegate cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the getTextRoot callback delegate once and returns the cached one afterward.
			/// </summary>
			static Delegate GetGetTextRootHandler ()
			{
				if (cb_getTextRoot == null)
					cb_getTextRoot = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextRoot);
				return cb_getTextRoot;
			}

			/// <summary>
			/// Java calls this with a borrowed reference; the managed TextRoot is returned as a new
			/// local reference.
			/// </summary>
			static IntPtr n_GetTextRoot (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.TextPath __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextPath> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TextRoot);
			}

			/// <summary>
			/// Builds the setTextRoot callback delegate on the first request only.
			/// </summary>
			static Delegate GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler ()
			{
				if (cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == null)
					cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_);
				return cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			}

			/// <summary>
			/// Both handles belong to the Java caller, so they are converted with DoNotTransfer
			/// before the value reaches the TextRoot setter.
			/// </summary>
			static void n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.TextPath __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextPath> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.ITextRoot p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TextRoot = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method IDs for the exact TextPath path, resolved against class_ref on first use.
			/// </summary>
			static IntPtr id_getTextRoot;
			static IntPtr id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			public virtual global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextPath']/method[@name='getTextRoot' and count(parameter)=0]"
				[Register ("getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;", "GetGetTextRootHandler")]
				get {
					if (id_getTextRoot == IntPtr.Zero)
						id_getTextRoot = JNIEnv.GetMethodID (class_ref, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;");
					// An exact TextPath calls the Java method virtually. A subclass calls it
					// non-virtually on ThresholdClass, so a .NET override calling base does not
					// recurse back into itself.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallObjectMethod (Handle, id_getTextRoot), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V", "GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler")]
				set {
					if (id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == IntPtr.Zero)
						id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNIEnv.GetMethodID (class_ref, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V");
					// The argument's local reference is freed in finally, whichever dispatch path
					// runs and even if the call throws.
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

		}
	}
}
