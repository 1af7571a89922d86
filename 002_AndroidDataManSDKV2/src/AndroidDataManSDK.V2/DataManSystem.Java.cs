/*
 * Binds Java listener interfaces and two Java Runnable task classes to .NET through JNI. Invoker
 * classes wrap a Java object implementing a listener. Managed calls on them pack arguments into
 * JValue arrays and invoke the Java method through a method ID looked up on first use and then
 * cached. Static n_ callbacks go the other way: Java calls them, they map raw handles to managed
 * objects and strings, and they forward to the managed interface method. ReaderTask and WriterTask
 * wrap existing Java tasks and route Run either virtually or nonvirtually, depending on whether a
 * managed subclass is involved.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlResultArrivedListener']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlResultArrivedListenerInvoker")]
		public interface IOnXmlResultArrivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnXmlResultArrivedListener']/method[@name='onXmlResultArrived' and count(parameter)=3 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("onXmlResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V", "GetOnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnXmlResultArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnXmlResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2);

		}

		internal partial class IOnXmlResultArrivedListenerInvoker : global::Java.Lang.Object, IOnXmlResultArrivedListener {

			 static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener");

	/// <summary>
	/// Java calls this entry point. It maps the this and DataManSystem handles to managed objects
	/// and copies the Java string into a .NET string, taking ownership of none of the references.
	/// The int passes through unchanged.
	/// </summary>
	static void n_OnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
	{
		global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
		__this.OnXmlResultArrived (p0, p1, p2);
	}
	
			/// <summary>
			/// Calls onXmlResultArrived on the wrapped Java object. The method ID is resolved from
			/// class_ref on the first call and reused afterwards.
			/// </summary>
			public unsafe void OnXmlResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				if (id_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == IntPtr.Zero)
					id_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onXmlResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V");
				// The Java string is a new local reference owned by this call, so it must be
				// released after CallVoidMethod. p0 is passed as its object handle.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod  (Handle, id_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		
		}

		/// <summary>
		/// DoNotGenerateAcw means no Java class is generated for this type. It only wraps Java
		/// objects that already implement the listener.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnXmlStatisticsArrivedListenerInvoker : global::Java.Lang.Object, IOnXmlStatisticsArrivedListener {
			
			/// <summary>
			/// Global reference to the wrapped object's runtime class. This instance owns it and
			/// releases it in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the inherited GetObject so callers get the interface type for a handle.
			/// </summary>
			public static new IOnXmlStatisticsArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnXmlStatisticsArrivedListener> (handle, transfer);
			}

			 static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener");

			/// <summary>
			/// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
			/// InvalidCastException before anything is wrapped. The message names both classes.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnXmlStatisticsArrivedListener"));
				return handle;
			}

			/// <summary>
			/// The reference is deleted and then zeroed, so a repeated Dispose does not delete it
			/// twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnXmlStatisticsArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// stays valid beyond the current JNI frame, and the local copy is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Tells the base runtime which Java class and managed type this wrapper represents.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnXmlStatisticsArrivedListenerInvoker); }
			}

	/// <summary>
	/// Cached in a static field so the delegate is built once and stays reachable while Java may
	/// call through it.
	/// </summary>
	static Delegate cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// Named in the Register attribute of the interface method, so the runtime calls it to obtain
	/// the native callback for onXmlStatisticsArrived.
	/// </summary>
	static Delegate GetOnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler ()
	{
		if (cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
			cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);
		return cb_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
	}

	/// <summary>
	/// Java calls this entry point. It resolves the listener and DataManSystem peers and copies the
	/// string without taking ownership, then calls the managed method.
	/// </summary>
	static void n_OnXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
	{
		global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
		string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
		__this.OnXmlStatisticsArrived (p0, p1);
	}
#pragma warning restore 0169

			/// <summary>
			/// Cached per instance because it is resolved from this instance's class_ref.
			/// </summary>
			IntPtr id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			public unsafe void OnXmlStatisticsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				if (id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == IntPtr.Zero)
					id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onXmlStatisticsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V");
				// A new local reference owned here, released right after the Java call returns.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_onXmlStatisticsArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem.ReaderTask']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$ReaderTask", DoNotGenerateAcw=true)]
		public class ReaderTask : global::Java.Lang.Object, global::Java.Lang.IRunnable {
			
			/// <summary>
			/// Filled by FindClass through the ref parameter on first access to class_ref. Later
			/// accesses reuse the stored handle.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$ReaderTask", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ReaderTask); }
			}

			/// <summary>
			/// The only constructor takes an existing Java reference. Managed code can therefore
			/// wrap or subclass a Java ReaderTask but not create a new one here.
			/// </summary>
			protected ReaderTask (IntPtr javaReference, JniHandleOwnership transfer) 
				: base (javaReference, transfer)
			{
			}

	/// <summary>
	/// Built once and kept reachable for as long as Java may call run through it.
	/// </summary>
	static Delegate cb_run;
#pragma warning disable 0169
	static Delegate GetRunHandler ()
	{
		if (cb_run == null)
			cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
		return cb_run;
	}

	/// <summary>
	/// Java calls this when run executes. It looks up the managed peer and calls the virtual Run,
	/// so a managed override takes effect.
	/// </summary>
	static void n_Run (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Cognex.Dataman.Sdk.DataManSystem.ReaderTask __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.ReaderTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Run ();
	}
#pragma warning restore 0169

			static IntPtr id_run;
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem.ReaderTask']/method[@name='run' and count(parameter)=0]"
			[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				// Method ID looked up once and shared by all instances.
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");

				// When the object is exactly ReaderTask, a normal virtual Java call is made. For a
				// managed subclass, a virtual call would dispatch back through n_Run into the
				// override and recurse. The nonvirtual call instead runs the Java run of the class
				// named by ThresholdClass. For example, a subclass override that calls base.Run
				// reaches the Java implementation.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem.WriterTask']"
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$WriterTask", DoNotGenerateAcw=true)]
		public class WriterTask : global::Java.Lang.Object, global::Java.Lang.IRunnable {
			
			/// <summary>
			/// Filled by FindClass on first access to class_ref and reused after that.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$WriterTask", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (WriterTask); }
			}

			/// <summary>
			/// Only wraps or subclasses an existing Java WriterTask; no public way to create one
			/// here.
			/// </summary>
			protected WriterTask (IntPtr javaReference, JniHandleOwnership transfer) 
				: base (javaReference, transfer)
			{
			}

	/// <summary>
	/// Cached so the delegate is built once and stays reachable for Java callers.
	/// </summary>
	static Delegate cb_run;
#pragma warning disable 0169
	static Delegate GetRunHandler ()
	{
		if (cb_run == null)
			cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
		return cb_run;
	}

	/// <summary>
	/// Java calls this entry point. It resolves the managed WriterTask and calls the virtual Run.
	/// </summary>
	static void n_Run (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Cognex.Dataman.Sdk.DataManSystem.WriterTask __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.WriterTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.Run ();
	}
#pragma warning restore 0169

			static IntPtr id_run;
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem.WriterTask']/method[@name='run' and count(parameter)=0]"
			[global::Android.Runtime.Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				// Method ID looked up once and shared by all instances.
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");

				// Same dispatch as ReaderTask. A managed subclass gets a nonvirtual call so that
				// base.Run reaches Java instead of looping back into the override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			}

		}
	}
}
