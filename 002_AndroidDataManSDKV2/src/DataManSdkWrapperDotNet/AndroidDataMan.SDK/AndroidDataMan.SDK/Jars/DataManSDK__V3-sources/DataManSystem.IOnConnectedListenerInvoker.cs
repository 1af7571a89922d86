/*
 * Wraps a Java object that implements DataManSystem's OnConnectedListener so managed code can hold
 * it as IOnConnectedListener. The constructor first checks the handle's Java type, then keeps the
 * object's Java class as a global reference for ThresholdClass until Dispose deletes it. Java
 * reaches managed code through the handler getter's cached delegate, which wraps n_OnConnected.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem
	{
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectedListener", DoNotGenerateAcw=true)]
		internal partial class IOnConnectedListenerInvoker : global::Java.Lang.Object, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener {

			/// <summary>
			/// Global reference to the Java class of the wrapped instance; set in the constructor,
			/// zeroed in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs as the base constructor's argument, so a handle of the wrong Java type
				// never gets a wrapper; the message names the handle's actual class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnConnectedListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing after the delete keeps a repeated Dispose from deleting the same global
				// reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnConnectedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that lapses with the current JNI frame,
				// so it is promoted to a global one and the local is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnConnectedListenerInvoker); }
			}

			static Delegate cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
#pragma warning disable 0169
			static Delegate GetOnConnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				// Created on the first request and kept in the static field, so the same delegate
				// is handed out every time and stays referenced.
				if (cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			static void n_OnConnected_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer because the Java caller owns both references; the managed peers
				// must not release them.
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnConnected (p0);
			}
#pragma warning restore 0169

			IntPtr id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_;
		}
	}
}
