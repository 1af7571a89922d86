/*
 * Wraps a Java object that implements the SVG$TextChild interface, so .NET code can read and set
 * its text root through JNI. It also lets Java call back into a .NET implementation of the same
 * interface. The constructor checks the handle with Validate before the base constructor takes it
 * over. It then pins the object's runtime class as a global reference in class_ref. The TextRoot
 * accessors look up their Java method IDs against that class on first use, while the n_ callbacks
 * turn raw JNI handles into managed objects and forward to TextRoot. Dispose releases the global
 * reference before the base dispose runs.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/interface[@name='SVG.TextChild']"
		[Register ("com/callenia/androidsvg/SVG$TextChild", DoNotGenerateAcw=true)]
		internal partial class ITextChildInvoker : global::Java.Lang.Object, global::Com.Callenia.Androidsvg.SVG.ITextChild {
			/// <summary>
			/// Global reference to the wrapped object's own Java class rather than the interface;
			/// the method IDs below are looked up against it, and Dispose must delete it exactly
			/// once.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for a Java handle; the transfer value decides whether the
			/// caller's JNI reference is taken over or left with the caller.
			/// </summary>
			public static global::Com.Callenia.Androidsvg.SVG.ITextChild GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextChild> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the constructor's base call, so a handle whose object does not
				// implement the interface throws InvalidCastException before any wrapper state is
				// set up.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.callenia.androidsvg.SVG.TextChild"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The guard, together with zeroing the field afterward, keeps a second Dispose
				// from deleting the same global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ITextChildInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference. It is promoted to a global one so
				// class_ref outlives the current JNI frame, and the local one is freed right away.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_getTextRoot;
			static Delegate cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			/// <summary>
			/// Per-instance caches filled on first use of each accessor; zero means the ID has not
			/// been looked up yet.
			/// </summary>
			IntPtr id_getTextRoot;
			IntPtr id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;

			public global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				get {
					if (id_getTextRoot == IntPtr.Zero)
						id_getTextRoot = JNIEnv.GetMethodID (class_ref, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;");
					// TransferLocalRef hands the local reference returned by the Java call to
					// GetObject, which then owns and releases it.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getTextRoot), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == IntPtr.Zero)
						id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNIEnv.GetMethodID (class_ref, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					// The argument exists as a local reference only for this call and is deleted
					// right after it.
					JNIEnv.CallVoidMethod (Handle, id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_, new JValue (native_value));
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Builds the JNI-callable delegate for n_GetTextRoot once; the static field means
			/// every instance shares it.
			/// </summary>
			static Delegate GetGetTextRootHandler ()
			{
				if (cb_getTextRoot == null)
					cb_getTextRoot = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextRoot);
				return cb_getTextRoot;
			}

			/// <summary>
			/// Entry point for calls from Java: DoNotTransfer because Java still owns native__this.
			/// The result goes back as a new local reference for Java to consume.
			/// </summary>
			static IntPtr n_GetTextRoot (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.ITextChild __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextChild> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TextRoot);
			}

			static Delegate GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler ()
			{
				if (cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == null)
					cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_);
				return cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			}

			static void n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both incoming handles stay owned by the Java caller, so neither is transferred
				// before the value is forwarded to the TextRoot setter.
				global::Com.Callenia.Androidsvg.SVG.ITextChild __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextChild> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.ITextRoot p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TextRoot = p0;
			}

			/// <summary>
			/// Resolved once, when the type is first initialized; Validate checks every incoming
			/// handle against it.
			/// </summary>
			private static IntPtr java_class_ref = JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextChild");

			/// <summary>
			/// The object's runtime class from class_ref serves as the threshold class for this
			/// wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ITextChildInvoker); }
			}

		}

	}
}
