/*
 * Exposes a Java DataManSystem object to managed code through JNI, and lets Java calls reach
 * managed overrides of the same members. Each managed getter or setter resolves the Java class
 * through class_ref and caches a JNI method ID in a static field on first use. It then invokes the
 * Java method on Handle: virtually for exact DataManSystem instances, nonvirtually for managed
 * subclasses. In the other direction, each Get...Handler lazily builds one cached delegate around
 * an n_ method named by the Register attribute. That n_ method turns the raw Java this pointer
 * into the managed peer and forwards to the matching property. Object results cross as JNI local
 * references whose ownership each call states.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Bluetooth;
using Android.Hardware.Usb;
using Android.Views;
using Java.Nio.Charset;
using Java.Net;
using Java.Util;
using Java.Lang;
using Com.Cognex.Dataman.Sdk;


namespace Com.Cognex.Dataman.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem", DoNotGenerateAcw=true)]
	public partial class DataManSystem : global::Java.Lang.Object {
		/// <summary>
		/// Global class handle for the Java class. It is IntPtr.Zero until class_ref first runs;
		/// FindClass then fills it through the ref argument, and later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Per-method caches named after the JNI name and signature: cb_ fields hold callback
		/// delegates, id_ fields hold JNI method IDs. The suffix spells the parameter types, so _Z
		/// marks a boolean parameter, matching the (Z)V signature, and _Ljava_lang_String_ marks a
		/// String.
		/// </summary>
		static Delegate cb_isLiveImageEnabled;
		static IntPtr id_isLiveImageEnabled;
		static Delegate cb_getResultTypes;
		static Delegate cb_setResultTypes_Ljava_util_EnumSet_;
		static IntPtr id_getResultTypes;
		static IntPtr id_setResultTypes_Ljava_util_EnumSet_;
		static Delegate cb_getState;
		static IntPtr id_getState;
		static Delegate cb_getTimeout;
		static Delegate cb_setTimeout_I;
		static IntPtr id_getTimeout;
		static IntPtr id_setTimeout_I;
		static IntPtr id_getVersion;
		static Delegate cb_connect;
		static IntPtr id_connect;
		static Delegate cb_connect_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_connect_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_createDataManSystemForMXDevice_Landroid_content_Context_;
		static IntPtr id_createDataManSystemForMXDevice_Landroid_content_Context_Landroid_os_Handler_;
		static IntPtr id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_;
		static IntPtr id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_Landroid_os_Handler_;
		static IntPtr id_createDataManSystemOverCamera_Landroid_content_Context_IILandroid_view_ViewGroup_;
		static IntPtr id_createDataManSystemOverEthernet_Ljava_net_InetAddress_;
		static IntPtr id_createDataManSystemOverEthernet_Ljava_net_InetAddress_Landroid_os_Handler_;
		static IntPtr id_createDataManSystemOverEthernet_Ljava_net_InetAddress_I;
		static IntPtr id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ILandroid_os_Handler_;
		static IntPtr id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_;
		static IntPtr id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_Landroid_os_Handler_;
		static IntPtr id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_;
		static IntPtr id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_Landroid_os_Handler_;
		static Delegate cb_disableHeartbeat;
		static IntPtr id_disableHeartbeat;
		static Delegate cb_disableLiveImage;
		static IntPtr id_disableLiveImage;
		static Delegate cb_disconnect;
		static IntPtr id_disconnect;
		static Delegate cb_enableHeartbeat_I;
		static IntPtr id_enableHeartbeat_I;
		static Delegate cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_;
		static IntPtr id_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_;
		static Delegate cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_;
		static IntPtr id_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_;
		static Delegate cb_sendCommand_Ljava_lang_String_;
		static IntPtr id_sendCommand_Ljava_lang_String_;
		static Delegate cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static IntPtr id_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static Delegate cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static IntPtr id_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		static IntPtr id_sendCommandSync_Ljava_lang_String_arrayBIZ;
		static IntPtr id_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		static IntPtr id_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_;
		static IntPtr id_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_;
		static IntPtr id_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_;
		static IntPtr id_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_;
		static IntPtr id_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_;
		static IntPtr id_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_;
		static IntPtr id_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_;

		/// <summary>
		/// One WeakReference slot per listener setter name. A WeakReference does not keep its
		/// target alive, so an object stored here can be collected once nothing else references it.
		/// </summary>
		WeakReference weak_implementor_SetOnBinaryDataTransferProgressListener;
		WeakReference weak_implementor_SetOnCodeQualityDataArrivedListener;
		WeakReference weak_implementor_SetOnConnectedListener;
		WeakReference weak_implementor_SetOnConnectionErrorListener;
		WeakReference weak_implementor_SetOnDisconnectedListener;
		WeakReference weak_implementor_SetOnHeartbeatResponseMissedListener;
		WeakReference weak_implementor_SetOnImageArrivedListener;
		WeakReference weak_implementor_SetOnImageGraphicsArrivedListener;
		WeakReference weak_implementor_SetOnOffProtocolByteReceivedListener;
		WeakReference weak_implementor_SetOnReadStringArrivedListener;
		WeakReference weak_implementor_SetOnStatusEventArrivedListener;
		WeakReference weak_implementor_SetOnSystemWentOfflineListener;
		WeakReference weak_implementor_SetOnSystemWentOnlineListener;
		WeakReference weak_implementor_SetOnTrainingResultArrivedListener;
		WeakReference weak_implementor_SetOnXmlResultArrivedListener;
		WeakReference weak_implementor_SetOnXmlStatisticsArrivedListener;

		/// <summary>
		/// Passes java_class_handle by ref, so FindClass keeps the resolved handle there and later
		/// calls reuse it instead of searching by name again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where managed code stops and the Java
		/// implementation begins. Members compare GetType() with ThresholdType to choose between a
		/// virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DataManSystem); }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument tells the base class whether it
		/// takes over javaReference or only borrows it; the runtime uses this constructor shape to
		/// surface Java instances as DataManSystem.
		/// </summary>
		protected DataManSystem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_getCharset;
		static IntPtr id_setCharset_Ljava_nio_charset_Charset_;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='charset' and @type='java.nio.charset.Charset']"
		public virtual unsafe global::Java.Nio.Charset.Charset Charset {
			// Ties this getter to Java getCharset, whose signature ()Ljava/nio/charset/Charset;
			// takes no arguments and returns a Charset. It also names GetGetCharsetHandler,
			// through which Java calls reach managed overrides.
			[Register ("getCharset", "()Ljava/nio/charset/Charset;", "GetGetCharsetHandler")]
			get  {
				// The method ID is looked up once against class_ref and kept in the static field:
				// the first read pays for the lookup, later reads reuse it.
				if (id_getCharset == IntPtr.Zero)
					id_getCharset = JNIEnv.GetMethodID (class_ref, "getCharset", "()Ljava/nio/charset/Charset;");
				// Example: for a managed subclass MyScanner, GetType() is MyScanner, not
				// ThresholdType, so the else branch runs Java getCharset nonvirtually, looking up
				// the ID against ThresholdClass on each call. A virtual call could instead
				// dispatch back through n_GetCharset into this property and recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.CallObjectMethod  (Handle, id_getCharset), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCharset", "()Ljava/nio/charset/Charset;")), JniHandleOwnership.TransferLocalRef);
			}
			// Java setCharset takes a Charset and returns void, per (Ljava/nio/charset/Charset;)V;
			// the same virtual-or-nonvirtual choice as the getter applies.
			[Register ("setCharset", "(Ljava/nio/charset/Charset;)V", "GetSetCharset_Ljava_nio_charset_Charset_Handler")]
			set  {
				if (id_setCharset_Ljava_nio_charset_Charset_ == IntPtr.Zero)
					id_setCharset_Ljava_nio_charset_Charset_ = JNIEnv.GetMethodID (class_ref, "setCharset", "(Ljava/nio/charset/Charset;)V");
				// The argument array lives on the stack only for this call; the JValue built from
				// value carries that object's JNI handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCharset_Ljava_nio_charset_Charset_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCharset", "(Ljava/nio/charset/Charset;)V"), __args);
				// Keeps value reachable until the Java call has returned, so collection cannot
				// release the handle held in __args mid-call.
				global::System.GC.KeepAlive (value);
			}
		}

		static Delegate cb_getCharset;
		/// <summary>
		/// Connector named in the getter's Register attribute. The first request wraps n_GetCharset
		/// in a marshaling delegate and stores it in cb_getCharset; every later request returns
		/// that same delegate.
		/// </summary>
		static Delegate GetGetCharsetHandler ()
		{
			if (cb_getCharset == null)
				cb_getCharset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCharset);
			return cb_getCharset;
		}

		/// <summary>
		/// Runs when Java calls getCharset on an object with a managed peer. It maps native__this
		/// to the peer with DoNotTransfer, because the reference belongs to Java's call frame, then
		/// reads the possibly overridden Charset and hands Java a new local reference.
		/// </summary>
		static IntPtr n_GetCharset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Charset);
		}

		static Delegate cb_setCharset_Ljava_nio_charset_Charset_;
		/// <summary>
		/// Same lazy pattern for the setter: the delegate is built once on the first request and
		/// cached in cb_setCharset_Ljava_nio_charset_Charset_.
		/// </summary>
		static Delegate GetSetCharset_Ljava_nio_charset_Charset_Handler ()
		{
			if (cb_setCharset_Ljava_nio_charset_Charset_ == null)
				cb_setCharset_Ljava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCharset_Ljava_nio_charset_Charset_);
			return cb_setCharset_Ljava_nio_charset_Charset_;
		}

		/// <summary>
		/// Reverse path of the setter. Both the this pointer and the argument are borrowed from
		/// Java (DoNotTransfer), wrapped as managed objects, and passed to the managed Charset
		/// setter.
		/// </summary>
		static void n_SetCharset_Ljava_nio_charset_Charset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Charset.Charset p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Charset = p0;
		}

		static IntPtr id_getConnectionState;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='connectionState' and @type='com.cognex.dataman.sdk.ConnectionState']"
		public virtual unsafe global::Com.Cognex.Dataman.Sdk.ConnectionState ConnectionState {
			// Read-only: only a getter is bound, so there is no Java setter or setter handler for
			// this property.
			[Register ("getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "GetGetConnectionStateHandler")]
			get  {
				if (id_getConnectionState == IntPtr.Zero)
					id_getConnectionState = JNIEnv.GetMethodID (class_ref, "getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;");
				// Under TransferLocalRef, GetObject takes over the local reference returned by the
				// Java call, so no separate DeleteLocalRef is needed.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (JNIEnv.CallObjectMethod  (Handle, id_getConnectionState), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectionState", "()Lcom/cognex/dataman/sdk/ConnectionState;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getConnectionState;
		/// <summary>
		/// Builds and caches the delegate for n_GetConnectionState on first request, as the other
		/// connectors do.
		/// </summary>
		static Delegate GetGetConnectionStateHandler ()
		{
			if (cb_getConnectionState == null)
				cb_getConnectionState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectionState);
			return cb_getConnectionState;
		}

		/// <summary>
		/// Lets Java read a managed ConnectionState override. ToLocalJniHandle gives Java a fresh
		/// local reference to the result's Java peer.
		/// </summary>
		static IntPtr n_GetConnectionState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ConnectionState);
		}

		static IntPtr id_getExpectReadStringAsResponse;
		static IntPtr id_setExpectReadStringAsResponse_Z;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='expectReadStringAsResponse' and @type='boolean']"
		public virtual unsafe bool ExpectReadStringAsResponse {
			// Z in the JNI signature is boolean. The result comes back as a plain bool, with no
			// references to release.
			[Register ("getExpectReadStringAsResponse", "()Z", "GetGetExpectReadStringAsResponseHandler")]
			get  {
				if (id_getExpectReadStringAsResponse == IntPtr.Zero)
					id_getExpectReadStringAsResponse = JNIEnv.GetMethodID (class_ref, "getExpectReadStringAsResponse", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_getExpectReadStringAsResponse);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExpectReadStringAsResponse", "()Z"));
			}
			// Boolean setter: the bool goes straight into a JValue, so unlike the Charset setter
			// no object handle needs keeping alive.
			[Register ("setExpectReadStringAsResponse", "(Z)V", "GetSetExpectReadStringAsResponse_ZHandler")]
			set  {
				if (id_setExpectReadStringAsResponse_Z == IntPtr.Zero)
					id_setExpectReadStringAsResponse_Z = JNIEnv.GetMethodID (class_ref, "setExpectReadStringAsResponse", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setExpectReadStringAsResponse_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExpectReadStringAsResponse", "(Z)V"), __args);
			}
		}

		static Delegate cb_getExpectReadStringAsResponse;
		static Delegate GetGetExpectReadStringAsResponseHandler ()
		{
			if (cb_getExpectReadStringAsResponse == null)
				cb_getExpectReadStringAsResponse = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetExpectReadStringAsResponse);
			return cb_getExpectReadStringAsResponse;
		}

		/// <summary>
		/// Returns the managed value directly; a bool crosses JNI with no handle conversion.
		/// </summary>
		static bool n_GetExpectReadStringAsResponse (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ExpectReadStringAsResponse;
		}

		static Delegate cb_setExpectReadStringAsResponse_Z;
		/// <summary>
		/// Caches the delegate for n_SetExpectReadStringAsResponse_Z the first time the connector
		/// is asked for it.
		/// </summary>
		static Delegate GetSetExpectReadStringAsResponse_ZHandler ()
		{
			if (cb_setExpectReadStringAsResponse_Z == null)
				cb_setExpectReadStringAsResponse_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetExpectReadStringAsResponse_Z);
			return cb_setExpectReadStringAsResponse_Z;
		}

		static void n_SetExpectReadStringAsResponse_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ExpectReadStringAsResponse = p0;
		}

		static IntPtr id_getExtraHeaderData;
		static IntPtr id_setExtraHeaderData_Ljava_lang_String_;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='extraHeaderData' and @type='java.lang.String']"
		public virtual unsafe string ExtraHeaderData {
			[Register ("getExtraHeaderData", "()Ljava/lang/String;", "GetGetExtraHeaderDataHandler")]
			get  {
				if (id_getExtraHeaderData == IntPtr.Zero)
					id_getExtraHeaderData = JNIEnv.GetMethodID (class_ref, "getExtraHeaderData", "()Ljava/lang/String;");
				// GetString converts the returned java.lang.String to a managed string and, under
				// TransferLocalRef, frees the local reference afterwards.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getExtraHeaderData), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExtraHeaderData", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setExtraHeaderData", "(Ljava/lang/String;)V", "GetSetExtraHeaderData_Ljava_lang_String_Handler")]
			set  {
				if (id_setExtraHeaderData_Ljava_lang_String_ == IntPtr.Zero)
					id_setExtraHeaderData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setExtraHeaderData", "(Ljava/lang/String;)V");
				// NewString creates a Java string local reference owned by this setter. The
				// finally block deletes it even if the Java call throws, so repeated sets do not
				// pile up local references in the current frame.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setExtraHeaderData_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setExtraHeaderData", "(Ljava/lang/String;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getExtraHeaderData;
		/// <summary>
		/// Caches the delegate for n_GetExtraHeaderData on first request.
		/// </summary>
		static Delegate GetGetExtraHeaderDataHandler ()
		{
			if (cb_getExtraHeaderData == null)
				cb_getExtraHeaderData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExtraHeaderData);
			return cb_getExtraHeaderData;
		}

		/// <summary>
		/// Unlike the object getters, the string result is turned into a new Java string with
		/// NewString, and that local reference is handed to Java.
		/// </summary>
		static IntPtr n_GetExtraHeaderData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ExtraHeaderData);
		}

		static Delegate cb_setExtraHeaderData_Ljava_lang_String_;
		static Delegate GetSetExtraHeaderData_Ljava_lang_String_Handler ()
		{
			if (cb_setExtraHeaderData_Ljava_lang_String_ == null)
				cb_setExtraHeaderData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExtraHeaderData_Ljava_lang_String_);
			return cb_setExtraHeaderData_Ljava_lang_String_;
		}

		/// <summary>
		/// Maps the peer without taking ownership, then builds the managed string from Java's
		/// argument before calling the managed setter.
		/// </summary>
		static void n_SetExtraHeaderData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because Java still owns native_p0; GetString only reads its
			// characters.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ExtraHeaderData = p0;
		}

		static IntPtr id_isFlushBufferEnabled;
		static IntPtr id_setFlushBufferEnabled_Z;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='flushBufferEnabled' and @type='boolean']"
		public virtual unsafe bool FlushBufferEnabled {
			// Java names this boolean getter with an is prefix, so the getter binds
			// isFlushBufferEnabled while the setter binds setFlushBufferEnabled.
			[Register ("isFlushBufferEnabled", "()Z", "GetIsFlushBufferEnabledHandler")]
			get  {
				if (id_isFlushBufferEnabled == IntPtr.Zero)
					id_isFlushBufferEnabled = JNIEnv.GetMethodID (class_ref, "isFlushBufferEnabled", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isFlushBufferEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isFlushBufferEnabled", "()Z"));
			}
			// Stores through Java setFlushBufferEnabled, taking the same virtual-or-nonvirtual
			// branch as the other setters.
			[Register ("setFlushBufferEnabled", "(Z)V", "GetSetFlushBufferEnabled_ZHandler")]
			set  {
				if (id_setFlushBufferEnabled_Z == IntPtr.Zero)
					id_setFlushBufferEnabled_Z = JNIEnv.GetMethodID (class_ref, "setFlushBufferEnabled", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFlushBufferEnabled_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFlushBufferEnabled", "(Z)V"), __args);
			}
		}

		static Delegate cb_isFlushBufferEnabled;
		/// <summary>
		/// Builds the delegate for n_IsFlushBufferEnabled once and returns the cached instance on
		/// later requests.
		/// </summary>
		static Delegate GetIsFlushBufferEnabledHandler ()
		{
			if (cb_isFlushBufferEnabled == null)
				cb_isFlushBufferEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFlushBufferEnabled);
			return cb_isFlushBufferEnabled;
		}

		/// <summary>
		/// Java-side entry that reads the managed FlushBufferEnabled, so a subclass override
		/// decides the value Java sees.
		/// </summary>
		static bool n_IsFlushBufferEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FlushBufferEnabled;
		}

		static Delegate cb_setFlushBufferEnabled_Z;
		static Delegate GetSetFlushBufferEnabled_ZHandler ()
		{
			if (cb_setFlushBufferEnabled_Z == null)
				cb_setFlushBufferEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFlushBufferEnabled_Z);
			return cb_setFlushBufferEnabled_Z;
		}

		/// <summary>
		/// Forwards Java's boolean to the managed FlushBufferEnabled setter on the peer.
		/// </summary>
		static void n_SetFlushBufferEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FlushBufferEnabled = p0;
		}

		static IntPtr id_isConnected;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/property[@name='connected' and @type='boolean']"
		public virtual unsafe bool IsConnected {
			// Bound to Java isConnected; like ConnectionState, it has only a getter.
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get  {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isConnected);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isConnected", "()Z"));
			}
		}

		static Delegate cb_isConnected;
		/// <summary>
		/// Lazily creates and caches the delegate for n_IsConnected.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Trace: for a managed subclass that does not override IsConnected, the inherited getter
		/// takes the nonvirtual branch into Java isConnected, so the call ends in Java instead of
		/// looping back here.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}

		/// <summary>
		/// JNI method ID cache for isHeartbeatEnabled, matching the ()Z boolean pattern of the
		/// other is- getters.
		/// </summary>
		static IntPtr id_isHeartbeatEnabled;

		static Delegate cb_isHeartbeatEnabled;
		/// <summary>
		/// Same lazy pattern as the other handlers: the first request wraps n_IsHeartbeatEnabled in
		/// a delegate and stores it in cb_isHeartbeatEnabled.
		/// </summary>
		static Delegate GetIsHeartbeatEnabledHandler ()
		{
			if (cb_isHeartbeatEnabled == null)
				cb_isHeartbeatEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHeartbeatEnabled);
			return cb_isHeartbeatEnabled;
		}

		/// <summary>
		/// Maps the Java this pointer to its managed peer without taking ownership, and returns the
		/// managed IsHeartbeatEnabled value to Java as a JNI boolean.
		/// </summary>
		static bool n_IsHeartbeatEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsHeartbeatEnabled;
		}
	}
}
