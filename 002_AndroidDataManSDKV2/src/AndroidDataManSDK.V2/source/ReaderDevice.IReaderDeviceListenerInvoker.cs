/*
 * Lets managed code hold and call a Java object that implements ReaderDevice.ReaderDeviceListener
 * as if it were a C# IReaderDeviceListener. Calls go both ways. The public On... methods forward
 * from C# to the Java object through JNI. The static n_ methods are entry points that Java calls:
 * they look up the managed listener and its arguments and invoke the C# method. Each instance
 * holds a global reference to the Java object's own class, taken in the constructor and released
 * in Dispose, and looks up its method IDs against that class on first use.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	public abstract partial class ReaderDevice
	{
		[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener", DoNotGenerateAcw=true)]
		internal partial class IReaderDeviceListenerInvoker : global::Java.Lang.Object, global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener {

			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object, not to the
			/// listener interface; it is zero after Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for a Java handle, creating a wrapper if needed; transfer
			/// says whether the handle's reference is taken over.
			/// </summary>
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor. A handle whose object does not implement the
			/// listener interface throws InvalidCastException naming its actual class, and no peer
			/// is created.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.cognex.mobile.barcode.sdk.ReaderDevice.ReaderDeviceListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global reference is deleted and the field zeroed, so a second Dispose skips
				// the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IReaderDeviceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one so it
				// outlives this JNI frame, and the local is then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Reports the object's concrete class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IReaderDeviceListenerInvoker); }
			}

			static Delegate cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
#pragma warning disable 0169
			/// <summary>
			/// Creates and caches the delegate for n_OnAvailabilityChanged; CreateDelegate wraps it
			/// so that exceptions are handled at the JNI boundary.
			/// </summary>
			static Delegate GetOnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler ()
			{
				if (cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == null)
					cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_);
				return cb_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
			}

			static void n_OnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used because the handles belong to the calling Java frame, so
				// the wrappers must not delete them.
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAvailabilityChanged (p0);
			}
#pragma warning restore 0169

			IntPtr id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
			public unsafe void OnAvailabilityChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				// Method IDs are cached per instance, since class_ref can differ between wrapped
				// objects.
				if (id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == IntPtr.Zero)
					id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNIEnv.GetMethodID (class_ref, "onAvailabilityChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V");
				// One JNI argument slot on the stack holds the ReaderDevice reference for the
				// call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_, __args);
			}

			static Delegate cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy delegate cache as for availability changes, pointing at
			/// n_OnConnectionStateChanged.
			/// </summary>
			static Delegate GetOnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler ()
			{
				if (cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == null)
					cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_);
				return cb_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
			}

			static void n_OnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnConnectionStateChanged (p0);
			}
#pragma warning restore 0169

			IntPtr id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_;
			/// <summary>
			/// Forwards to the Java onConnectionStateChanged with the same per-instance ID caching
			/// and single stack argument as OnAvailabilityChanged.
			/// </summary>
			public unsafe void OnConnectionStateChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				if (id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ == IntPtr.Zero)
					id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ = JNIEnv.GetMethodID (class_ref, "onConnectionStateChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_, __args);
			}

			static Delegate cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate takes four IntPtr parameters: the JNI environment, the listener, the
			/// ReaderDevice and the ReadResults.
			/// </summary>
			static Delegate GetOnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_Handler ()
			{
				if (cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ == null)
					cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_);
				return cb_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
			}

			static void n_OnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice> (native_p0, JniHandleOwnership.DoNotTransfer);
				// ReadResults is wrapped the same way as the device before both are passed to the
				// managed listener.
				global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnReadResultReceived (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID cache for onReadResultReceived, zero until looked up.
			/// </summary>
			IntPtr id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_;
		}
	}
}
