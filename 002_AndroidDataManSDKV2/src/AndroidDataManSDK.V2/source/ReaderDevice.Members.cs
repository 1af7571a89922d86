/*
 * Binds the Java abstract class com.cognex.mobile.barcode.sdk.ReaderDevice and its nested
 * Availability enum to C#. Concrete members call straight into Java on this object's handle, each
 * looking up and caching its JNI method ID on first use. These include ConnectionState, Connect,
 * Disconnect, the image switches and the onConnected family. The four abstract members run the
 * other way: Java calls them on a managed subclass through static n_ callbacks. The Get...Handler
 * methods create those delegates once and are named in the third argument of each Register
 * attribute. GetMXDevice is the static entry that returns a ReaderDevice for a given Context.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']"
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice", DoNotGenerateAcw=true)]
	public abstract partial class ReaderDevice
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Availability']"
		[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$Availability", DoNotGenerateAcw=true)]
		public sealed partial class Availability : global::Java.Lang.Enum {

			/// <summary>
			/// Cached static field ID for Availability.AVAILABLE; it is zero until the getter first
			/// runs.
			/// </summary>
			static IntPtr AVAILABLE_jfieldId;
			[Register ("AVAILABLE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability Available {
				get {
					if (AVAILABLE_jfieldId == IntPtr.Zero)
						AVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVAILABLE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AVAILABLE_jfieldId);
					// The wrapper is built from the local reference returned by
					// GetStaticObjectField and takes it over.
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The $ in the name is JNI notation for the nested class Availability inside
					// ReaderDevice.
					return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReaderDevice$Availability", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Availability); }
			}

			/// <summary>
			/// Handle constructor used when a Java Availability value is wrapped.
			/// </summary>
			internal Availability (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Looks up com/cognex/mobile/barcode/sdk/ReaderDevice once and keeps it in
				// java_class_handle. Every static call and method ID lookup below goes through it.
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReaderDevice", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding covers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ReaderDevice); }
		}

		/// <summary>
		/// Protected, so subclasses and the binding runtime can build a peer around an existing
		/// Java object.
		/// </summary>
		protected ReaderDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static method-ID caches like this one are shared by all ReaderDevice instances and start
		/// at zero.
		/// </summary>
		static IntPtr id_getConnectionState;
		public unsafe global::Com.Cognex.Dataman.Sdk.ConnectionState ConnectionState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='getConnectionState' and count(parameter)=0]"
			[Register ("getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "")]
			get {
				// The cache can be static because the ID is looked up against the ReaderDevice
				// class, not the object's runtime class.
				if (id_getConnectionState == IntPtr.Zero)
					id_getConnectionState = JNIEnv.GetMethodID (class_ref, "getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;");
				// The result is a Com.Cognex.Dataman.Sdk.ConnectionState peer, the type that
				// defines Connected and Disconnected.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getConnectionState), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getDataManSystem;
		public unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem DataManSystem {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='getDataManSystem' and count(parameter)=0]"
			[Register ("getDataManSystem", "()Lcom/cognex/dataman/sdk/DataManSystem;", "")]
			get {
				if (id_getDataManSystem == IntPtr.Zero)
					id_getDataManSystem = JNIEnv.GetMethodID (class_ref, "getDataManSystem", "()Lcom/cognex/dataman/sdk/DataManSystem;");
				// Wraps the Java DataManSystem returned for this device; the wrapper takes over
				// the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDataManSystem), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// GetMXDevice calls the static Java getMXDevice with the given Context and wraps the
		/// ReaderDevice it returns.
		/// </summary>
		static IntPtr id_getMXDevice_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='getMXDevice' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getMXDevice", "(Landroid/content/Context;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;", "")]
		public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice GetMXDevice (global::Android.Content.Context p0)
		{
			// GetStaticMethodID is used rather than GetMethodID because getMXDevice is a static
			// Java method.
			if (id_getMXDevice_Landroid_content_Context_ == IntPtr.Zero)
				id_getMXDevice_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getMXDevice", "(Landroid/content/Context;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The call goes through class_ref with CallStaticObjectMethod, so no instance handle
			// is involved.
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (JNIEnv.CallStaticObjectMethod (class_ref, id_getMXDevice_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			// KeepAlive stops the Context peer from being collected until the Java call has
			// returned, since only its raw handle was passed.
			GC.KeepAlive (p0);
			return __ret;
		}

		/// <summary>
		/// Connect passes the listener's Java handle to connect; the call returns nothing to C#.
		/// </summary>
		static IntPtr id_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice.OnConnectionCompletedListener']]"
		[Register ("connect", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener;)V", "")]
		public unsafe void Connect (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IOnConnectionCompletedListener p0)
		{
			if (id_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_ == IntPtr.Zero)
				id_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_ = JNIEnv.GetMethodID (class_ref, "connect", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_connect_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_OnConnectionCompletedListener_, __args);
			// Keeps the listener peer alive until connect returns, for the same reason as in
			// GetMXDevice.
			GC.KeepAlive (p0);
		}

		static IntPtr id_disconnect;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "")]
		public unsafe void Disconnect ()
		{
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			// With no arguments, the overload without a JValue array is used.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_disconnect);
		}

		static IntPtr id_enableImage_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='enableImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableImage", "(Z)V", "")]
		public unsafe void EnableImage (bool p0)
		{
			if (id_enableImage_Z == IntPtr.Zero)
				id_enableImage_Z = JNIEnv.GetMethodID (class_ref, "enableImage", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			// The bool is packed as a JNI boolean to match the (Z)V signature.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableImage_Z, __args);
		}

		static IntPtr id_enableImageGraphics_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='enableImageGraphics' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableImageGraphics", "(Z)V", "")]
		public unsafe void EnableImageGraphics (bool p0)
		{
			if (id_enableImageGraphics_Z == IntPtr.Zero)
				id_enableImageGraphics_Z = JNIEnv.GetMethodID (class_ref, "enableImageGraphics", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_enableImageGraphics_Z, __args);
		}

		/// <summary>
		/// SetReaderDeviceListener gives p0 to the Java device by its Java handle.
		/// IReaderDeviceListenerInvoker is the wrapper used for listeners that come from Java.
		/// </summary>
		static IntPtr id_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='setReaderDeviceListener' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice.ReaderDeviceListener']]"
		[Register ("setReaderDeviceListener", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;)V", "")]
		public unsafe void SetReaderDeviceListener (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener p0)
		{
			if (id_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_ == IntPtr.Zero)
				id_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_ = JNIEnv.GetMethodID (class_ref, "setReaderDeviceListener", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setReaderDeviceListener_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ReaderDeviceListener_, __args);
			// KeepAlive keeps the listener peer reachable until the Java setter returns.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// OnConnected calls the Java onConnected on this device with the DataManSystem handle.
		/// CallVoidMethod dispatches virtually, so a Java override runs.
		/// </summary>
		static IntPtr id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
		[Register ("onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "")]
		public unsafe void OnConnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
		{
			if (id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
				id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			GC.KeepAlive (p0);
		}

		static IntPtr id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='onConnectionError' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.Exception']]"
		[Register ("onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V", "")]
		public unsafe void OnConnectionError (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Java.Lang.Exception p1)
		{
			if (id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V");
			// Two argument slots hold the DataManSystem first and the Java exception second,
			// matching the registered signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_, __args);
			// Both argument peers are kept alive until the call returns.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		static IntPtr id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='onDisconnected' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
		[Register ("onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "")]
		public unsafe void OnDisconnected (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
		{
			// Mirrors OnConnected but calls onDisconnected.
			if (id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
				id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			GC.KeepAlive (p0);
		}

		static Delegate cb_connectImpl;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for n_ConnectImpl once and caches it; the Register attribute on
		/// ConnectImpl names this method as its connector.
		/// </summary>
		static Delegate GetConnectImplHandler ()
		{
			if (cb_connectImpl == null)
				cb_connectImpl = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ConnectImpl);
			return cb_connectImpl;
		}

		/// <summary>
		/// Called from Java when connectImpl runs on a managed subclass: it finds the C# peer for
		/// the Java this and calls its ConnectImpl override.
		/// </summary>
		static void n_ConnectImpl (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this reference belongs to the calling Java frame
			// and must not be deleted by the wrapper.
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ConnectImpl ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='connectImpl' and count(parameter)=0]"
		[Register ("connectImpl", "()V", "GetConnectImplHandler")]
		protected abstract void ConnectImpl ();

		static Delegate cb_getAvailability;
#pragma warning disable 0169
		/// <summary>
		/// Uses a Func with an IntPtr result, because getAvailability returns an object reference
		/// to Java.
		/// </summary>
		static Delegate GetGetAvailabilityHandler ()
		{
			if (cb_getAvailability == null)
				cb_getAvailability = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAvailability);
			return cb_getAvailability;
		}

		static IntPtr n_GetAvailability (IntPtr jnienv, IntPtr native__this)
		{
			// Looks up the peer the same way as n_ConnectImpl before calling the managed
			// GetAvailability.
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed Availability result into a local reference that
			// Java receives as the return value.
			return JNIEnv.ToLocalJniHandle (__this.GetAvailability ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='getAvailability' and count(parameter)=0]"
		[Register ("getAvailability", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "GetGetAvailabilityHandler")]
		public abstract global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability GetAvailability ();

		static Delegate cb_startAvailabilityListening;
#pragma warning disable 0169
		static Delegate GetStartAvailabilityListeningHandler ()
		{
			// A Func returning bool, matching the ()Z signature of startAvailabilityListening.
			if (cb_startAvailabilityListening == null)
				cb_startAvailabilityListening = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_StartAvailabilityListening);
			return cb_startAvailabilityListening;
		}

		static bool n_StartAvailabilityListening (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool from the C# override is returned to Java as a JNI boolean.
			return __this.StartAvailabilityListening ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='startAvailabilityListening' and count(parameter)=0]"
		[Register ("startAvailabilityListening", "()Z", "GetStartAvailabilityListeningHandler")]
		public abstract bool StartAvailabilityListening ();

		static Delegate cb_stopAvailabilityListening;
#pragma warning disable 0169
		static Delegate GetStopAvailabilityListeningHandler ()
		{
			// An Action with no result, matching the ()V signature of stopAvailabilityListening.
			if (cb_stopAvailabilityListening == null)
				cb_stopAvailabilityListening = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopAvailabilityListening);
			return cb_stopAvailabilityListening;
		}

		static void n_StopAvailabilityListening (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed StopAvailabilityListening override of the peer found for
			// the Java object.
			__this.StopAvailabilityListening ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/method[@name='stopAvailabilityListening' and count(parameter)=0]"
		[Register ("stopAvailabilityListening", "()V", "GetStopAvailabilityListeningHandler")]
		public abstract void StopAvailabilityListening ();
	}
}
