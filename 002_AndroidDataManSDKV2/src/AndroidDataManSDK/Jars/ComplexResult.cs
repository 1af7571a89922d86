/*
 * Exposes a Java ComplexResult object to C# as a list-valued SimpleResults property, passing each
 * get and set across JNI to the Java getSimpleResults and setSimpleResults methods. Calls go both
 * ways. Managed code reaches Java through method IDs cached against the class handle. Java reaches
 * a managed override through the n_ callbacks, whose delegates are handed out by the Get...Handler
 * methods named in the Register attributes. The class handle and method IDs are static and looked
 * up lazily on first use, so no setup call is needed first.
 */
using System;


using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk.Resultcollector
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ComplexResult']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/resultcollector/ComplexResult", DoNotGenerateAcw=true)]
	public class ComplexResult : global::Java.Lang.Object {

		/// <summary>
		/// Holds the Java class reference that FindClass fills in; it stays IntPtr.Zero until
		/// class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass takes the cache by ref, so the class is searched for once and later
				// reads return the stored handle.
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/resultcollector/ComplexResult", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark this binding's own level; the property compares
		/// the runtime type with ThresholdType to choose between a virtual and a nonvirtual JNI
		/// call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ComplexResult); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected ComplexResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getSimpleResults;
		#pragma warning disable 0169
		static Delegate GetGetSimpleResultsHandler ()
		{
			// The delegate is built on the first request and then reused, so the wrapping cost for
			// Java-to-managed dispatch is paid once.
			if (cb_getSimpleResults == null)
				cb_getSimpleResults = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSimpleResults);
			return cb_getSimpleResults;
		}

		static IntPtr n_GetSimpleResults (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference owned by the Java caller, so the wrapper must not
			// release it.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed subclass override supplies the value, then
			// turns the list into a local JNI reference for Java to receive.
			return global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.ToLocalJniHandle (__this.SimpleResults);
		}
		#pragma warning restore 0169

		static Delegate cb_setSimpleResults_Ljava_util_List_;
		#pragma warning disable 0169
		static Delegate GetSetSimpleResults_Ljava_util_List_Handler ()
		{
			if (cb_setSimpleResults_Ljava_util_List_ == null)
				cb_setSimpleResults_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSimpleResults_Ljava_util_List_);
			return cb_setSimpleResults_Ljava_util_List_;
		}

		static void n_SetSimpleResults_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ComplexResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming list is wrapped without taking ownership because Java still holds it.
			var p0 = global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SimpleResults = p0;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Both IDs stay IntPtr.Zero until first use and are reused for every later call on an
		/// object of exactly ComplexResult type.
		/// </summary>
		static IntPtr id_getSimpleResults;
		static IntPtr id_setSimpleResults_Ljava_util_List_;
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult> SimpleResults {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ComplexResult']/method[@name='getSimpleResults' and count(parameter)=0]"
			[Register ("getSimpleResults", "()Ljava/util/List;", "GetGetSimpleResultsHandler")]
			get {
				if (id_getSimpleResults == IntPtr.Zero)
					id_getSimpleResults = JNIEnv.GetMethodID (class_ref, "getSimpleResults", "()Ljava/util/List;");
				// For an exact ComplexResult a plain virtual call is enough; TransferLocalRef lets
				// the list wrapper take over and free the returned local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getSimpleResults), JniHandleOwnership.TransferLocalRef);
				// For a managed subclass the call is nonvirtual against ThresholdClass, so Java
				// runs its own getSimpleResults instead of dispatching back into the override,
				// which would recurse; this ID is looked up on every call.
				return global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSimpleResults", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk.resultcollector']/class[@name='ComplexResult']/method[@name='setSimpleResults' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.cognex.mobile.barcode.sdk.resultcollector.SimpleResult&gt;']]"
			[Register ("setSimpleResults", "(Ljava/util/List;)V", "GetSetSimpleResults_Ljava_util_List_Handler")]
			set {
				if (id_setSimpleResults_Ljava_util_List_ == IntPtr.Zero)
					id_setSimpleResults_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setSimpleResults", "(Ljava/util/List;)V");
				// Creates a Java-side local reference for the managed list; this setter owns it
				// until the finally block.
				IntPtr native_value = global::Android.Runtime.JavaList<global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.SimpleResult>.ToLocalJniHandle (value);
				try {
					// A single stack-allocated JValue slot carries the one list argument.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (((object) this).GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setSimpleResults_Ljava_util_List_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSimpleResults", "(Ljava/util/List;)V"), __args);
				} finally {
					// Released in finally so the local reference is freed even when the Java call
					// throws.
					JNIEnv.DeleteLocalRef (native_value);
					// Keeps the managed list reachable until the Java call has returned.
					global::System.GC.KeepAlive (value);
				}
			}
		}

	}
}
