/*
 * Lets .NET code create and drive a Java discovery object over JNI and receive its device-detected
 * callbacks. Each managed method looks up a JNI method ID on first use and caches it. It packs the
 * arguments into a stack-allocated JValue array and calls Java either virtually or non-virtually,
 * depending on whether the runtime type is exactly this class. Calls from Java into managed
 * overrides go the other way: they enter through static n_ methods, whose delegates are built
 * lazily by the Get…Handler methods named in the Register attributes. The listener has two
 * bridges: the Invoker lets C# call a Java-side listener, and the Implementor is a Java-visible
 * object that forwards callbacks to a .NET EventHandler.
 */
using System;
using Android.Runtime;
using Android.OS;
using Android.Content;
using Com.Cognex.Dataman.Sdk;
using Com.Cognex.Dataman.Sdk.Cognamer;
using Java.Net;

namespace Com.Cognex.Dataman.Sdk.Discovery {
	/// <summary>
	/// Binds this managed type to the named Java class; DoNotGenerateAcw=true means no Java wrapper
	/// class is emitted for it, because the Java class already exists and this type only proxies
	/// it.
	/// </summary>
	[global::Android.Runtime.Register("com/cognex/dataman/sdk/discovery/EthernetDiscoverer", DoNotGenerateAcw=true)]
	public class EthernetDiscoverer : global::Java.Lang.Object {
		/// <summary>
		/// The third Register argument names the Invoker type, which the runtime uses to wrap any
		/// Java object implementing this interface when it reaches managed code.
		/// </summary>
		[Register ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener", "", "Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer/IOnDataManDeviceDetectedListenerInvoker")]
		public interface IOnDataManDeviceDetectedListener : IJavaObject {
			/// <summary>
			/// The connector string names the handler getter and the type that holds it, so a
			/// managed implementation of this method can be reached from Java through that getter's
			/// delegate.
			/// </summary>
			[Register ("onDataManDeviceDetected", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerDevice;)V", "GetOnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_Handler:Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer/IOnDataManDeviceDetectedListenerInvoker, AndroidDataManSDK.V2")]
			void OnDataManDeviceDetected (CogNamerDevice? p0);
		}

		/// <summary>
		/// Wraps a Java object that implements the listener, so managed code can call its method
		/// through JNI.
		/// </summary>
		[Register ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener", DoNotGenerateAcw=true)]
		internal class IOnDataManDeviceDetectedListenerInvoker : global::Java.Lang.Object, IOnDataManDeviceDetectedListener {

			/// <summary>
			/// Class reference for the listener interface itself, looked up once when the type
			/// initializes; Validate checks incoming handles against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener");

			/// <summary>
			/// Returns the per-instance class of the wrapped object rather than the interface, so
			/// method lookups resolve against the concrete Java class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnDataManDeviceDetectedListenerInvoker); }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class; it is created in the
			/// constructor and released in Dispose, and OnDataManDeviceDetected resolves its method
			/// ID against it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer for the handle or creates one; transfer says
			/// whether ownership of the JNI reference passes to the wrapper.
			/// </summary>
			public static IOnDataManDeviceDetectedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnDataManDeviceDetectedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base-call argument, so a handle whose object does not
			/// implement the listener throws InvalidCastException before any peer is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.discovery.EthernetDiscoverer.OnDataManDeviceDetectedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once; zeroing it afterwards keeps a
			/// repeated Dispose from deleting an already freed reference.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that is valid only in the current native
			/// frame, so it is promoted to a global reference for later calls and the local one is
			/// freed at once.
			/// </summary>
			public IOnDataManDeviceDetectedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached callback delegate; it is created on the first request and the same instance
			/// is returned afterwards.
			/// </summary>
			static Delegate cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
			static Delegate GetOnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_Handler ()
			{
				if (cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ == null)
					cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_);
				return cb_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
			}

			/// <summary>
			/// Entered from Java when the listener method runs on a managed implementation. Both
			/// handles are wrapped with DoNotTransfer because Java still owns those references. The
			/// ! operators only silence nullability warnings and perform no check.
			/// </summary>
			static void n_OnDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				IOnDataManDeviceDetectedListener __this = global::Java.Lang.Object.GetObject<IOnDataManDeviceDetectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				CogNamerDevice p0 = global::Java.Lang.Object.GetObject<CogNamerDevice> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnDataManDeviceDetected (p0);
			}

			/// <summary>
			/// Instance field rather than static, because class_ref can differ between wrapped
			/// objects and a method ID belongs to the class it was looked up on.
			/// </summary>
			IntPtr id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_;
			/// <summary>
			/// Makes a virtual Java call on the wrapped listener with the device as its single
			/// argument; a null p0 is passed as a null Java reference.
			/// </summary>
			public unsafe void OnDataManDeviceDetected (CogNamerDevice? p0)
			{
				if (id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ == IntPtr.Zero)
					id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_ = JNIEnv.GetMethodID (class_ref, "onDataManDeviceDetected", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerDevice;)V");
				// One-slot argument buffer on the stack; it lives only until this method returns,
				// which covers the synchronous JNI call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDataManDeviceDetected_Lcom_cognex_dataman_sdk_cognamer_CogNamerDevice_, __args);
			}

		}

		/// <summary>
		/// Carries the device from a listener callback so the callback can be raised as a standard
		/// .NET event.
		/// </summary>
		public class DataManDeviceDetectedEventArgs : EventArgs
		{
			public DataManDeviceDetectedEventArgs (CogNamerDevice? p0)
			{
				this.p0 = p0;
			}

			private CogNamerDevice? p0;
			public CogNamerDevice? P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Registered under a mono/… Java class name, so a Java object exists for this type that
		/// Java code can hold as a listener and whose calls land here.
		/// </summary>
		[Register ("mono/com/cognex/dataman/sdk/discovery/EthernetDiscoverer_OnDataManDeviceDetectedListenerImplementor")]
		internal sealed class IOnDataManDeviceDetectedListenerImplementor : global::Java.Lang.Object, IOnDataManDeviceDetectedListener {
			/// <summary>
			/// Passed as the sender of every raised event; it is set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creation is split in two steps: StartCreateInstance creates the Java object, and its
			/// local reference is handed to this wrapper with TransferLocalRef.
			/// FinishCreateInstance then runs the no-argument Java constructor after the managed
			/// peer is bound.
			/// </summary>
			public IOnDataManDeviceDetectedListenerImplementor (object? sender) : base (
					JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/discovery/EthernetDiscoverer_OnDataManDeviceDetectedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender!;
			}

#pragma warning disable 0169
			public EventHandler<DataManDeviceDetectedEventArgs>? Handler;
#pragma warning restore 0169

			/// <summary>
			/// Copies Handler into a local first, so a handler removed between the null check and
			/// the call cannot cause a NullReferenceException; when no handler is attached, the
			/// callback is dropped.
			/// </summary>
			public void OnDataManDeviceDetected (CogNamerDevice? p0)
			{
				EventHandler<DataManDeviceDetectedEventArgs>? __h = Handler;
				if (__h != null)
					__h (sender, new DataManDeviceDetectedEventArgs (p0));
			}
			/// <summary>
			/// True when no handler remains attached. The ! means a null argument is dereferenced
			/// and throws NullReferenceException rather than returning a result.
			/// </summary>
			internal static bool __IsEmpty (IOnDataManDeviceDetectedListenerImplementor? value)
			{
				return value!.Handler == null;
			}
		}

		/// <summary>
		/// Cache for the Java class reference; FindClass fills it through the ref on first use. The
		/// new modifier hides the base class members of the same names.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Looks up the Java class on the first access and returns the cached reference on every
		/// later access.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/discovery/EthernetDiscoverer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together decide, in each method below, whether the call
		/// is virtual or non-virtual.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EthernetDiscoverer); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer decides who
		/// owns javaReference.
		/// </summary>
		protected EthernetDiscoverer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, cached across all instances after the first exact-type
		/// construction.
		/// </summary>
		static IntPtr id_ctor_Ljava_net_NetworkInterface_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_;
		/// <summary>
		/// Builds a new Java instance from a network interface, a Handler and a listener. The base
		/// call with IntPtr.Zero leaves the handle unset so that this body creates the object.
		/// </summary>
		[Register (".ctor", "(Ljava/net/NetworkInterface;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)V", "")]
		public unsafe EthernetDiscoverer (NetworkInterface? p0, global::Android.OS.Handler? p1, IOnDataManDeviceDetectedListener? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already bound to this instance, so that a second
			// one is not created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/net/NetworkInterface;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)V";
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);

				// For a managed subclass, the Java object is created from the Java type registered
				// for GetType() with the same signature, so Java calls to overridden methods reach
				// the subclass; the cached constructor ID is not used on this path.
				if (GetType () != typeof (EthernetDiscoverer)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// For the exact type, the constructor is found on class_ref and cached; creation
				// again runs in two steps, allocation first and then the constructor call.
				if (id_ctor_Ljava_net_NetworkInterface_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ == IntPtr.Zero)
					id_ctor_Ljava_net_NetworkInterface_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/net/NetworkInterface;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_net_NetworkInterface_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_net_NetworkInterface_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_, __args);
			} finally {
				// The JValue slots hold only raw handles, so KeepAlive keeps p0 to p2 reachable
				// until the JNI calls finish, whether they succeed or throw.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Delegate used when Java calls getDeviceFilter on a managed subclass; it routes through
		/// n_GetDeviceFilter to the DeviceFilter getter, so an override runs.
		/// </summary>
		static Delegate? cb_getDeviceFilter;
		static Delegate GetGetDeviceFilterHandler ()
		{
			if (cb_getDeviceFilter == null)
				cb_getDeviceFilter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDeviceFilter);
			return cb_getDeviceFilter;
		}
		static int n_GetDeviceFilter (IntPtr jnienv, IntPtr native__this)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceFilter;
		}

		static Delegate? cb_setDeviceFilter_I;
		static Delegate GetSetDeviceFilter_IHandler ()
		{
			if (cb_setDeviceFilter_I == null)
				cb_setDeviceFilter_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDeviceFilter_I);
			return cb_setDeviceFilter_I;
		}
		/// <summary>
		/// Java-to-managed entry for the setter; the int arrives unchanged and is assigned through
		/// the virtual property.
		/// </summary>
		static void n_SetDeviceFilter_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DeviceFilter = p0;
		}

		static IntPtr id_getDeviceFilter;
		static IntPtr id_setDeviceFilter_I;
		/// <summary>
		/// The int is passed through in both directions with no range check here. An exact instance
		/// calls Java virtually. A subclass calls ThresholdClass non-virtually, so the Java base
		/// implementation runs instead of looping back into the managed override through n_
		/// handlers. That path looks up the method ID on every call rather than caching it.
		/// </summary>
		public virtual unsafe int DeviceFilter {
			[Register ("getDeviceFilter", "()I", "GetGetDeviceFilterHandler")]
			get {
				if (id_getDeviceFilter == IntPtr.Zero)
					id_getDeviceFilter = JNIEnv.GetMethodID (class_ref, "getDeviceFilter", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getDeviceFilter);
				else
					return JNIEnv.CallNonvirtualIntMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceFilter", "()I"));
			}
			// Same dispatch rule as the getter; the value travels in a one-slot JValue buffer.
			[Register ("setDeviceFilter", "(I)V", "GetSetDeviceFilter_IHandler")]
			set {
				if (id_setDeviceFilter_I == IntPtr.Zero)
					id_setDeviceFilter_I = JNIEnv.GetMethodID (class_ref, "setDeviceFilter", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setDeviceFilter_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDeviceFilter", "(I)V"), __args);
			}
		}

		/// <summary>
		/// Java-to-managed entry point for sendIdentifier, so a subclass override receives calls
		/// made on the Java side.
		/// </summary>
		static Delegate? cb_sendIdentifier;
		static Delegate GetSendIdentifierHandler ()
		{
			if (cb_sendIdentifier == null)
				cb_sendIdentifier = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendIdentifier);
			return cb_sendIdentifier;
		}
		static void n_SendIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SendIdentifier ();
		}

		static IntPtr id_sendIdentifier;
		/// <summary>
		/// Takes no arguments and returns nothing; only the Java method runs, with no managed-side
		/// state change.
		/// </summary>
		[Register ("sendIdentifier", "()V", "GetSendIdentifierHandler")]
		public virtual unsafe void SendIdentifier ()
		{
			if (id_sendIdentifier == IntPtr.Zero)
				id_sendIdentifier = JNIEnv.GetMethodID (class_ref, "sendIdentifier", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_sendIdentifier);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendIdentifier", "()V"));
		}

		static Delegate? cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler ()
		{
			if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
				cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogger_Lcom_cognex_dataman_sdk_Logger_);
			return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		}
		static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			Com.Cognex.Dataman.Sdk.ILogger p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.ILogger> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLogger (p0);
		}

		static IntPtr id_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		/// <summary>
		/// Passes the logger to Java; KeepAlive in the finally block keeps p0 reachable until the
		/// call returns, even if the call throws.
		/// </summary>
		[Register ("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")]
		public virtual unsafe void SetLogger (Com.Cognex.Dataman.Sdk.ILogger? p0)
		{
			if (id_setLogger_Lcom_cognex_dataman_sdk_Logger_ == IntPtr.Zero)
				id_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNIEnv.GetMethodID (class_ref, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setLogger_Lcom_cognex_dataman_sdk_Logger_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V"), __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate for the no-argument startDeviceDiscovery overload; it is separate from the
		/// boolean overload because JNI tells the two apart by signature.
		/// </summary>
		static Delegate? cb_startDeviceDiscovery;
		static Delegate GetStartDeviceDiscoveryHandler ()
		{
			if (cb_startDeviceDiscovery == null)
				cb_startDeviceDiscovery = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartDeviceDiscovery);
			return cb_startDeviceDiscovery;
		}
		static void n_StartDeviceDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartDeviceDiscovery ();
		}

		static IntPtr id_startDeviceDiscovery;
		/// <summary>
		/// No-argument start; it follows the virtual or non-virtual dispatch rule shared by every
		/// instance method here.
		/// </summary>
		[Register ("startDeviceDiscovery", "()V", "GetStartDeviceDiscoveryHandler")]
		public virtual unsafe void StartDeviceDiscovery ()
		{
			if (id_startDeviceDiscovery == IntPtr.Zero)
				id_startDeviceDiscovery = JNIEnv.GetMethodID (class_ref, "startDeviceDiscovery", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startDeviceDiscovery);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDeviceDiscovery", "()V"));
		}

		/// <summary>
		/// The Z in the signature is the JNI boolean type, which maps to the managed bool in the
		/// delegate below.
		/// </summary>
		static Delegate? cb_startDeviceDiscovery_Z;
		static Delegate GetStartDeviceDiscovery_ZHandler ()
		{
			if (cb_startDeviceDiscovery_Z == null)
				cb_startDeviceDiscovery_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_StartDeviceDiscovery_Z);
			return cb_startDeviceDiscovery_Z;
		}
		static void n_StartDeviceDiscovery_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartDeviceDiscovery (p0);
		}

		static IntPtr id_startDeviceDiscovery_Z;
		/// <summary>
		/// Boolean overload of the start call; p0 is passed to Java unchanged.
		/// </summary>
		[Register ("startDeviceDiscovery", "(Z)V", "GetStartDeviceDiscovery_ZHandler")]
		public virtual unsafe void StartDeviceDiscovery (bool p0)
		{
			if (id_startDeviceDiscovery_Z == IntPtr.Zero)
				id_startDeviceDiscovery_Z = JNIEnv.GetMethodID (class_ref, "startDeviceDiscovery", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_startDeviceDiscovery_Z, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startDeviceDiscovery", "(Z)V"), __args);
		}

		static Delegate? cb_stopDeviceDiscovery;
		static Delegate GetStopDeviceDiscoveryHandler ()
		{
			if (cb_stopDeviceDiscovery == null)
				cb_stopDeviceDiscovery = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopDeviceDiscovery);
			return cb_stopDeviceDiscovery;
		}
		static void n_StopDeviceDiscovery (IntPtr jnienv, IntPtr native__this)
		{
			EthernetDiscoverer __this = global::Java.Lang.Object.GetObject<EthernetDiscoverer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopDeviceDiscovery ();
		}

		static IntPtr id_stopDeviceDiscovery;
		/// <summary>
		/// Stops discovery through the same dispatch rule; JNI gives no result back to managed
		/// code.
		/// </summary>
		[Register ("stopDeviceDiscovery", "()V", "GetStopDeviceDiscoveryHandler")]
		public virtual unsafe void StopDeviceDiscovery ()
		{
			if (id_stopDeviceDiscovery == IntPtr.Zero)
				id_stopDeviceDiscovery = JNIEnv.GetMethodID (class_ref, "stopDeviceDiscovery", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_stopDeviceDiscovery);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopDeviceDiscovery", "()V"));
		}

		/// <summary>
		/// Static method ID for the three-argument factory; it is looked up with GetStaticMethodID
		/// because the Java method is static.
		/// </summary>
		static IntPtr id_wifiInterfaceDiscoverer_Landroid_content_Context_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_;
		
		/// <summary>
		/// Static factory taking a Context, a Handler and a listener. The returned local reference
		/// is wrapped with TransferLocalRef, so the new wrapper owns it, and a null Java result
		/// comes back as null.
		/// </summary>
		[Register ("wifiInterfaceDiscoverer", "(Landroid/content/Context;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;", "")]
		public static unsafe global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer? WifiInterfaceDiscoverer (global::Android.Content.Context? p0, global::Android.OS.Handler? p1, global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener? p2)
		{
			if (id_wifiInterfaceDiscoverer_Landroid_content_Context_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ == IntPtr.Zero)
				id_wifiInterfaceDiscoverer_Landroid_content_Context_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ = JNIEnv.GetStaticMethodID (class_ref, "wifiInterfaceDiscoverer", "(Landroid/content/Context;Landroid/os/Handler;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;");
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer? __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_wifiInterfaceDiscoverer_Landroid_content_Context_Landroid_os_Handler_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Method ID for the two-argument factory overload; it is kept separately because its
		/// signature has no Handler parameter.
		/// </summary>
		static IntPtr id_wifiInterfaceDiscoverer_Landroid_content_Context_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_;
		
		/// <summary>
		/// Same as the three-argument factory but without a Handler; KeepAlive covers both
		/// arguments until the static call returns.
		/// </summary>
		[Register ("wifiInterfaceDiscoverer", "(Landroid/content/Context;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;", "")]
		public static unsafe global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer? WifiInterfaceDiscoverer (global::Android.Content.Context? p0, global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer.IOnDataManDeviceDetectedListener? p1)
		{
			if (id_wifiInterfaceDiscoverer_Landroid_content_Context_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ == IntPtr.Zero)
				id_wifiInterfaceDiscoverer_Landroid_content_Context_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_ = JNIEnv.GetStaticMethodID (class_ref, "wifiInterfaceDiscoverer", "(Landroid/content/Context;Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer$OnDataManDeviceDetectedListener;)Lcom/cognex/dataman/sdk/discovery/EthernetDiscoverer;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer? __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Discovery.EthernetDiscoverer> (JNIEnv.CallStaticObjectMethod  (class_ref, id_wifiInterfaceDiscoverer_Landroid_content_Context_Lcom_cognex_dataman_sdk_discovery_EthernetDiscoverer_OnDataManDeviceDetectedListener_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
	}
}
