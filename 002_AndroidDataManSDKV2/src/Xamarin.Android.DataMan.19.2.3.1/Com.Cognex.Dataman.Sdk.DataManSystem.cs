/*
 * Lets C# code create and drive a Java DataManSystem object through JNI. Three obsolete static
 * factories build an instance from a Context plus a USB device or accessory, and an optional
 * Handler. Instance methods forward heartbeat, live-image, disconnect and command calls to the
 * Java object. Each forwarding method caches its JNI method ID in a static field on first use. It
 * then calls the Java method virtually, or non-virtually on the bound Java class when the object
 * is a managed subclass. Each static handler getter caches a delegate to an n_ method, which Java
 * uses to reach the managed virtual method so that C# subclasses can override it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem : global::Java.Lang.Object {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverUsb' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.hardware.usb.UsbDevice'] and parameter[3][@type='android.os.Handler']]"
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public unsafe static global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverUsb (global::Android.Content.Context p0, global::Android.Hardware.Usb.UsbDevice p1, global::Android.OS.Handler p2)
		{
			// The static method ID is looked up only while the cached field is still IntPtr.Zero,
			// so later calls skip the string-based JNI lookup. Concurrent first calls may each
			// look it up, but they store the same ID.
			if (id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_Landroid_os_Handler_ == IntPtr.Zero)
				id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
			// The factory returns a new local reference. TransferLocalRef gives ownership of that
			// reference to the managed wrapper, so this method does not delete it itself.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_Landroid_os_Handler_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			// JValue copies only the Java handle, not the managed wrapper. KeepAlive keeps each
			// wrapper reachable until after the static call, so its Java peer cannot be released
			// while Java is still using it.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverUsbAccessory' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.hardware.usb.UsbAccessory']]"
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public unsafe static global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverUsbAccessory (global::Android.Content.Context p0, global::Android.Hardware.Usb.UsbAccessory p1)
		{
			// This two-argument overload has its own cache field and signature string. Changing
			// one overload's descriptor must not touch the other's, or the lookup will bind the
			// wrong Java method.
			if (id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_ == IntPtr.Zero)
				id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;)Lcom/cognex/dataman/sdk/DataManSystem;");
			// The Context and UsbAccessory are passed by their Java handles. The returned
			// DataManSystem reference is adopted the same way as in the device-based factory.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			// No Handler is passed in this overload, so only the two arguments that crossed into
			// Java need KeepAlive.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverUsbAccessory' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.hardware.usb.UsbAccessory'] and parameter[3][@type='android.os.Handler']]"
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
		public unsafe static global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverUsbAccessory (global::Android.Content.Context p0, global::Android.Hardware.Usb.UsbAccessory p1, global::Android.OS.Handler p2)
		{
			// The descriptor adds Landroid/os/Handler; after the accessory. That is the only part
			// of the signature that separates this overload from the one above.
			if (id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_Landroid_os_Handler_ == IntPtr.Zero)
				id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverUsbAccessory", "(Landroid/content/Context;Landroid/hardware/usb/UsbAccessory;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
			// Each argument is wrapped in its own JValue in parameter order. The order must match
			// the descriptor, because JNI gives arguments to the Java method by position.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverUsbAccessory_Landroid_content_Context_Landroid_hardware_usb_UsbAccessory_Landroid_os_Handler_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			// All three managed arguments stay alive until the factory call has finished. The
			// result has already been wrapped by then, so it needs no KeepAlive.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate Java uses to call into managed code for disableHeartbeat. The
		/// delegate is built once and cached in a static field, which stops it being collected
		/// while Java still holds a pointer to it.
		/// </summary>
		static Delegate GetDisableHeartbeatHandler ()
		{
			// A null field means no delegate has been made yet. CreateDelegate wraps
			// n_DisableHeartbeat so that managed exceptions are handled at the JNI boundary and do
			// not unwind into Java frames.
			if (cb_disableHeartbeat == null)
				cb_disableHeartbeat = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableHeartbeat);
			return cb_disableHeartbeat;
		}

		/// <summary>
		/// Java reaches this entry point when it invokes disableHeartbeat on an object whose
		/// managed type is registered through this handler. It receives the raw JNI environment and
		/// the handle of the Java object.
		/// </summary>
		static void n_DisableHeartbeat (IntPtr jnienv, IntPtr native__this)
		{
			// JNI owns the this reference during a native callback. DoNotTransfer therefore finds
			// or creates the managed peer without taking over or freeing that handle.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The call dispatches virtually, so a C# override of DisableHeartbeat runs here rather
			// than the Java implementation.
			__this.DisableHeartbeat ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='disableHeartbeat' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disableHeartbeat", "()V", "GetDisableHeartbeatHandler")]
		public virtual unsafe void DisableHeartbeat ()
		{
			// The instance method ID is resolved against the declared Java class once and reused
			// for every later call through the virtual path.
			if (id_disableHeartbeat == IntPtr.Zero)
				id_disableHeartbeat = JNIEnv.GetMethodID (class_ref, "disableHeartbeat", "()V");
			// When the runtime type is exactly the bound type, a normal virtual JNI call is used.
			// For a managed subclass, the non-virtual call invokes the Java body directly. A
			// virtual call in that case would come back through n_DisableHeartbeat into the
			// override, which would recurse without end whenever the override calls base.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_disableHeartbeat);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableHeartbeat", "()V"));
		}

#pragma warning disable 0169
		/// <summary>
		/// Gives the registration the marshalling delegate for disableLiveImage. The delegate is
		/// created lazily and shared by all instances.
		/// </summary>
		static Delegate GetDisableLiveImageHandler ()
		{
			// The cast to Action<IntPtr, IntPtr> fixes the native signature to the environment
			// pointer plus the object handle, because the Java method takes no arguments.
			if (cb_disableLiveImage == null)
				cb_disableLiveImage = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DisableLiveImage);
			return cb_disableLiveImage;
		}

		/// <summary>
		/// Entered from Java when disableLiveImage is called on an object whose managed peer may
		/// override it.
		/// </summary>
		static void n_DisableLiveImage (IntPtr jnienv, IntPtr native__this)
		{
			// The peer lookup does not take ownership of native__this, because JNI frees that
			// reference when the native call returns.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableLiveImage ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='disableLiveImage' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disableLiveImage", "()V", "GetDisableLiveImageHandler")]
		public virtual unsafe void DisableLiveImage ()
		{
			// The method ID cached here is valid only for the virtual path. The non-virtual branch
			// below resolves its own ID against ThresholdClass on every call and does not cache
			// it.
			if (id_disableLiveImage == IntPtr.Zero)
				id_disableLiveImage = JNIEnv.GetMethodID (class_ref, "disableLiveImage", "()V");
			// The type test chooses between dispatching through Java's vtable and calling the
			// bound class's implementation directly. This keeps base calls from a C# override from
			// re-entering that override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_disableLiveImage);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disableLiveImage", "()V"));
		}

#pragma warning disable 0169
		/// <summary>
		/// Supplies the cached callback delegate that lets Java calls to disconnect run a managed
		/// override.
		/// </summary>
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Native entry for disconnect. It resolves the managed object and forwards to the virtual
		/// Disconnect.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='disconnect' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			// The lookup uses the "()V" descriptor: no parameters and a void return, matching the
			// parameterless managed method.
			if (id_disconnect == IntPtr.Zero)
				id_disconnect = JNIEnv.GetMethodID (class_ref, "disconnect", "()V");
			// The same threshold check as the other forwarding methods. Only an exact match of the
			// bound type uses the cached ID.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_disconnect);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "disconnect", "()V"));
		}

#pragma warning disable 0169
		/// <summary>
		/// The _I suffix follows the int parameter in the JNI descriptor "(I)V". The delegate type
		/// includes a matching int after the two handles.
		/// </summary>
		static Delegate GetEnableHeartbeat_IHandler ()
		{
			if (cb_enableHeartbeat_I == null)
				cb_enableHeartbeat_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_EnableHeartbeat_I);
			return cb_enableHeartbeat_I;
		}

		/// <summary>
		/// The int argument arrives as a plain value, not a reference, so it needs no handle
		/// conversion before it is forwarded.
		/// </summary>
		static void n_EnableHeartbeat_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int is forwarded unchanged. Its range and meaning are left to the Java
			// implementation, and no bounds are checked here.
			__this.EnableHeartbeat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='enableHeartbeat' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("enableHeartbeat", "(I)V", "GetEnableHeartbeat_IHandler")]
		public virtual unsafe void EnableHeartbeat (int p0)
		{
			// The ID is cached for the "(I)V" signature. A change in the Java parameter type would
			// need a new descriptor and cache field.
			if (id_enableHeartbeat_I == IntPtr.Zero)
				id_enableHeartbeat_I = JNIEnv.GetMethodID (class_ref, "enableHeartbeat", "(I)V");
			// The int is wrapped in a JValue in both branches. As a primitive it creates no local
			// reference, so there is nothing to free or keep alive afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enableHeartbeat_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableHeartbeat", "(I)V"), new JValue (p0));
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate for this callback takes six IntPtr values: the environment, this, and four
		/// object arguments for format, size, quality and listener.
		/// </summary>
		static Delegate GetEnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_Handler ()
		{
			if (cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ == null)
				cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_);
			return cb_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_;
		}

		/// <summary>
		/// Java passes four object references here. Each is turned into a managed wrapper before
		/// the managed method is called.
		/// </summary>
		static void n_EnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The three image settings are looked up as managed peers without taking ownership,
			// because JNI still owns each argument reference for the length of the callback.
			global::Com.Cognex.Dataman.Sdk.ImageFormat p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ImageFormat> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.ImageSize p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ImageSize> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.ImageQuality p2 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ImageQuality> (native_p2, JniHandleOwnership.DoNotTransfer);
			// The listener is resolved through the interface type. A Java object that implements
			// OnLiveImageArrivedListener is therefore seen through its managed interface binding.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener p3 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (native_p3, JniHandleOwnership.DoNotTransfer);
			// The arguments are forwarded in the same order as the Java descriptor, so an override
			// receives format, size, quality and listener exactly as Java passed them.
			__this.EnableLiveImage (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='enableLiveImage' and count(parameter)=4 and parameter[1][@type='com.cognex.dataman.sdk.ImageFormat'] and parameter[2][@type='com.cognex.dataman.sdk.ImageSize'] and parameter[3][@type='com.cognex.dataman.sdk.ImageQuality'] and parameter[4][@type='com.cognex.dataman.sdk.DataManSystem.OnLiveImageArrivedListener']]"
		[global::Android.Runtime.Register ("enableLiveImage", "(Lcom/cognex/dataman/sdk/ImageFormat;Lcom/cognex/dataman/sdk/ImageSize;Lcom/cognex/dataman/sdk/ImageQuality;Lcom/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener;)V", "GetEnableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_Handler")]
		public virtual unsafe void EnableLiveImage (global::Com.Cognex.Dataman.Sdk.ImageFormat p0, global::Com.Cognex.Dataman.Sdk.ImageSize p1, global::Com.Cognex.Dataman.Sdk.ImageQuality p2, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener p3)
		{
			// The cached ID covers the full four-argument descriptor, including the nested
			// listener type written with '$'.
			if (id_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ == IntPtr.Zero)
				id_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_ = JNIEnv.GetMethodID (class_ref, "enableLiveImage", "(Lcom/cognex/dataman/sdk/ImageFormat;Lcom/cognex/dataman/sdk/ImageSize;Lcom/cognex/dataman/sdk/ImageQuality;Lcom/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener;)V");
			// All four managed objects are passed by their existing Java handles. No new local
			// references are created, so this method has none to delete.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enableLiveImage_Lcom_cognex_dataman_sdk_ImageFormat_Lcom_cognex_dataman_sdk_ImageSize_Lcom_cognex_dataman_sdk_ImageQuality_Lcom_cognex_dataman_sdk_DataManSystem_OnLiveImageArrivedListener_, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "enableLiveImage", "(Lcom/cognex/dataman/sdk/ImageFormat;Lcom/cognex/dataman/sdk/ImageSize;Lcom/cognex/dataman/sdk/ImageQuality;Lcom/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener;)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			// Java may keep the listener after the call returns, but KeepAlive only protects the
			// managed wrappers until this point. Any longer retention depends on the Java-side
			// reference.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			GC.KeepAlive (p2);
			GC.KeepAlive (p3);
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback for sendBatchCommands. Its four IntPtr parameters are the
		/// environment, this, the Java List and the listener.
		/// </summary>
		static Delegate GetSendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_Handler ()
		{
			if (cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ == null)
				cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_);
			return cb_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_;
		}

		/// <summary>
		/// Handles Java calls to sendBatchCommands, converting the Java list and listener into
		/// managed types before forwarding.
		/// </summary>
		static void n_SendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the incoming java.util.List as an IList<string> without taking
			// ownership. Reads and writes through the wrapper act on the Java list, not on a copy.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed override receives the wrapped list. Any changes it makes to the list are
			// seen by the Java caller.
			__this.SendBatchCommands (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendBatchCommands' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='com.cognex.dataman.sdk.DataManSystem.OnBatchCommandsCompletedListener']]"
		[global::Android.Runtime.Register ("sendBatchCommands", "(Ljava/util/List;Lcom/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener;)V", "GetSendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_Handler")]
		public virtual unsafe void SendBatchCommands (global::System.Collections.Generic.IList<string> p0, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBatchCommandsCompletedListener p1)
		{
			// The method ID is cached for the List-plus-listener signature. The Java side sees
			// only a raw java.util.List, while the managed side types it as IList<string>.
			if (id_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ == IntPtr.Zero)
				id_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_ = JNIEnv.GetMethodID (class_ref, "sendBatchCommands", "(Ljava/util/List;Lcom/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener;)V");
			// ToLocalJniHandle produces a Java List for the managed list and returns it as a new
			// local reference. That reference must be deleted once the call is finished.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			// The try/finally frees the list's local reference even when the Java method throws.
			// Without it, local references could build up in the current JNI frame.
			try {
				// The two arguments are placed in a stack-allocated JValue buffer. The buffer
				// lives only for this call and needs no heap allocation or pinning.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				// Both branches take the same argument buffer. Only the dispatch target differs,
				// as in the other virtual forwarders.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendBatchCommands_Ljava_util_List_Lcom_cognex_dataman_sdk_DataManSystem_OnBatchCommandsCompletedListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendBatchCommands", "(Ljava/util/List;Lcom/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener;)V"), __args);
			} finally {
				// The list reference made above is deleted here because this method created it.
				// Other references passed by handle are not deleted.
				JNIEnv.DeleteLocalRef (native_p0);
				// p0 stays reachable until the local reference is gone, and p1 until the Java call
				// has finished.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Provides the delegate for the single-string sendCommand overload. The string travels as
		/// a java.lang.String handle.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_ == null)
				cb_sendCommand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendCommand_Ljava_lang_String_);
			return cb_sendCommand_Ljava_lang_String_;
		}

		/// <summary>
		/// Native entry for sendCommand(String). It copies the Java string into a managed string
		/// before calling the override.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString makes a managed copy of the Java string's characters without taking
			// ownership of native_p0.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendCommand (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommand' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("sendCommand", "(Ljava/lang/String;)V", "GetSendCommand_Ljava_lang_String_Handler")]
		public virtual unsafe void SendCommand (string p0)
		{
			// The cache field is separate from the other sendCommand overloads, because each JNI
			// signature has its own method ID.
			if (id_sendCommand_Ljava_lang_String_ == IntPtr.Zero)
				id_sendCommand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendCommand", "(Ljava/lang/String;)V");
			// NewString creates a new Java string as a local reference. That reference is owned
			// here and released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A one-element argument buffer holds the string handle. The call then goes either
				// virtually or non-virtually, depending on the runtime type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendCommand_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendCommand", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Only the string this method created is deleted. The object's own Handle stays
				// untouched.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// The descriptor "(Ljava/lang/String;[BIZL...;)V" is encoded in the delegate type as
		/// IntPtr, IntPtr, int and bool in that order, followed by the listener handle.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == null)
				cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, bool, IntPtr>) n_SendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_);
			return cb_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		}

		/// <summary>
		/// Handles Java calls to the five-argument sendCommand, converting each argument to its
		/// managed form before the override runs.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, bool p3, IntPtr native_p4)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte[] into a new managed byte[]. Writes the override makes
			// to p1 do not reach Java by themselves.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener p4 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (native_p4, JniHandleOwnership.DoNotTransfer);
			// The int and bool arrive as JNI primitives and are passed straight through without
			// conversion.
			__this.SendCommand (p0, p1, p2, p3, p4);
			// After the override returns, any changes it made to the managed copy are written back
			// into the Java array, so the caller sees them as it would after an in-place edit. A
			// null array skips the copy-back.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='sendCommand' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte[]'] and parameter[3][@type='int'] and parameter[4][@type='boolean'] and parameter[5][@type='com.cognex.dataman.sdk.DataManSystem.OnResponseReceivedListener']]"
		[global::Android.Runtime.Register ("sendCommand", "(Ljava/lang/String;[BIZLcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V", "GetSendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler")]
		public virtual unsafe void SendCommand (string p0, byte[] p1, int p2, bool p3, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener p4)
		{
			// The cached ID binds the String, byte[], int, boolean and listener overload.
			if (id_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == IntPtr.Zero)
				id_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNIEnv.GetMethodID (class_ref, "sendCommand", "(Ljava/lang/String;[BIZLcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V");
			// Two local references are created: the Java string here and the Java byte array just
			// below. Both must be released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// NewArray copies the managed bytes into a fresh Java byte array. The Java method
			// works on that copy, not on p1 itself.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// The buffer holds five values in descriptor order, with primitives stored
				// directly and objects stored as handles.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				// Whichever branch runs, the Java method can change the contents of the byte array
				// it receives before returning.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_sendCommand_Ljava_lang_String_arrayBIZLcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendCommand", "(Ljava/lang/String;[BIZLcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V"), __args);
			} finally {
				// The string reference is freed unconditionally. The array reference is handled in
				// the branch below.
				JNIEnv.DeleteLocalRef (native_p0);
				// The array is copied back and deleted only when p1 is non-null. With a null p1
				// there is no managed buffer to update.
				if (p1 != null) {
					// Any bytes the Java method changed in its array are copied back into p1. For
					// example, if Java sets index 0 to 5, the caller's p1[0] reads 5 after the
					// call.
					JNIEnv.CopyArray (native_p1, p1);
					// The array reference is deleted only after the copy-back, because the copy
					// reads from that reference.
					JNIEnv.DeleteLocalRef (native_p1);
				}
				// p1 and the listener stay reachable until after the copy-back and the Java call
				// have finished.
				GC.KeepAlive (p1);
				GC.KeepAlive (p4);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback for the two-argument sendCommand that takes a string and a response
		/// listener.
		/// </summary>
		static Delegate GetSendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler ()
		{
			if (cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == null)
				cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_);
			return cb_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_;
		}

		/// <summary>
		/// Native entry for sendCommand(String, OnResponseReceivedListener). It resolves this, the
		/// string and the listener before forwarding.
		/// </summary>
		static void n_SendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The command string is copied into managed memory, and the listener is wrapped as the
			// managed interface without taking over its reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual two-argument SendCommand, so a managed override receives the
			// call in place of the Java implementation.
			__this.SendCommand (p0, p1);
		}
#pragma warning restore 0169
	}
}
