/*
 * Lets C# code call methods of a wrapped Java object and lets Java code call back into C#
 * overrides of them. Each public method looks up and caches a JNI method ID, packs its arguments
 * into a stack-allocated JValue array, and makes either a virtual or a nonvirtual JNI call
 * depending on whether the instance is a managed subclass. For most methods, a static delegate
 * field, a handler getter and an n_ method form the reverse path: the Java runtime asks the getter
 * named in RegisterAttribute for a delegate, and that delegate's n_ method turns JNI handles back
 * into managed objects and calls the virtual method. Command sending comes in an asynchronous form
 * taking a response listener and a synchronous form returning a response object, while the
 * remaining methods each pass one listener or logger object across to Java.
 */
using Android.Runtime;
using System;

namespace Com.Cognex.Dataman.Sdk
{
	public partial class DataManSystem : global::Java.Lang.Object
	{
		/// <summary>
		/// The first two attribute arguments must match the Java method's name and JNI signature
		/// exactly, because they are used for registration; the third names the static handler
		/// getter that supplies the callback delegate.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("sendCommand", "(Ljava/lang/String;Lcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V", "GetSendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_Handler")]
		public unsafe virtual void SendCommand (string p0, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener p1)
		{
			// The method ID is looked up once against class_ref and cached in a static field, so
			// later calls skip the reflection-style lookup; IntPtr.Zero marks "not yet resolved".
			if (id_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ == IntPtr.Zero)
				id_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_ = JNIEnv.GetMethodID (class_ref, "sendCommand", "(Ljava/lang/String;Lcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V");
			// The managed string is copied into a new Java string whose local reference must be
			// freed, which is why the rest of the method sits in a try/finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Two slots, one per Java parameter, in declaration order; stackalloc keeps the
				// array off the managed heap, so it needs no pinning during the JNI call.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// Wrapping the listener passes its Java handle, so p1 must be a Java-backed object
				// for the Java side to receive something it can call back.
				__args [1] = new JValue (p1);
				// When the runtime type is exactly the bound type, a virtual call lets Java
				// dispatch normally. A managed subclass reaches the else branch, typically through
				// a base call from its override; a virtual call there would route back into that
				// managed override and recurse, so the nonvirtual call forces ThresholdClass's
				// Java implementation to run instead.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_sendCommand_Ljava_lang_String_Lcom_cognex_dataman_sdk_DataManSystem_OnResponseReceivedListener_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendCommand", "(Ljava/lang/String;Lcom/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener;)V"), __args);
			} finally {
				// Freed in finally so that an exception thrown from the Java call does not leak
				// the local reference; the JVM limits how many local references a frame may hold.
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the managed listener reachable until the Java call has returned, so its
				// handle cannot be collected while Java is still using it.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Caches the delegate handed to the Java runtime so that it is created only once and stays
		/// referenced for as long as Java may invoke it.
		/// </summary>
		static Delegate cb_sendCommandSync_Ljava_lang_String_arrayBIZ;
#pragma warning disable 0169
		/// <summary>
		/// Called by name from the registration machinery, using the string given as the third
		/// argument of the matching RegisterAttribute; renaming it breaks the link between the Java
		/// method and n_SendCommandSync_Ljava_lang_String_arrayBIZ.
		/// </summary>
		static Delegate GetSendCommandSync_Ljava_lang_String_arrayBIZHandler ()
		{
			// Lazy creation; JNINativeWrapper.CreateDelegate wraps the static method so that
			// exceptions thrown in managed code are handled at the Java boundary rather than
			// unwinding through native frames.
			if (cb_sendCommandSync_Ljava_lang_String_arrayBIZ == null)
				cb_sendCommandSync_Ljava_lang_String_arrayBIZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool, IntPtr>) n_SendCommandSync_Ljava_lang_String_arrayBIZ);
			return cb_sendCommandSync_Ljava_lang_String_arrayBIZ;
		}

		/// <summary>
		/// Entry point when Java invokes sendCommandSync on an object whose managed type overrides
		/// SendCommandSync; its parameters mirror the JNI signature, with the environment, the
		/// receiver, then the string, byte array, int and boolean arguments.
		/// </summary>
		static IntPtr n_SendCommandSync_Ljava_lang_String_arrayBIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, bool p3)
		{
			// DoNotTransfer because the receiver and argument handles belong to the calling Java
			// frame; the managed wrappers must not take ownership of or delete them.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Java byte array is copied into a new managed byte[], so the managed override
			// works on a copy rather than on the Java array itself.
			byte[] p1 = (byte[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Dispatches virtually, so a managed subclass's override receives the converted
			// arguments.
			global::Com.Cognex.Dataman.Sdk.DmccResponse __ret = __this.SendCommandSync (p0, p1, p2, p3);
			// Writes made by the managed override into p1 are copied back into the Java array so
			// that the Java caller sees them; a null array has nothing to copy.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			// The managed result is turned into a fresh local reference that the JNI caller
			// receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature declares a String, a byte array, an int and a boolean parameter, returning
		/// a DmccResponse object.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("sendCommandSync", "(Ljava/lang/String;[BIZ)Lcom/cognex/dataman/sdk/DmccResponse;", "GetSendCommandSync_Ljava_lang_String_arrayBIZHandler")]
		public unsafe virtual global::Com.Cognex.Dataman.Sdk.DmccResponse SendCommandSync (string p0, byte[] p1, int p2, bool p3)
		{
			if (id_sendCommandSync_Ljava_lang_String_arrayBIZ == IntPtr.Zero)
				id_sendCommandSync_Ljava_lang_String_arrayBIZ = JNIEnv.GetMethodID (class_ref, "sendCommandSync", "(Ljava/lang/String;[BIZ)Lcom/cognex/dataman/sdk/DmccResponse;");
			// Both reference arguments are converted before the try block; the string and the
			// array each yield a local reference that the finally block releases.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// NewArray copies the managed bytes into a new Java array. For a 4-byte p1, Java
			// receives its own 4-byte array, and the copy-back in the finally block writes
			// whatever Java left in those 4 bytes into p1.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			global::Com.Cognex.Dataman.Sdk.DmccResponse __ret;
			try {
				// Four slots matching the four Java parameters; p2 and p3 are primitives and are
				// passed by value, with no references to release.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// TransferLocalRef hands the returned local reference to the managed wrapper,
				// which then owns and releases it, so no separate DeleteLocalRef is needed for the
				// result.
				if (((object) this).GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_sendCommandSync_Ljava_lang_String_arrayBIZ, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "sendCommandSync", "(Ljava/lang/String;[BIZ)Lcom/cognex/dataman/sdk/DmccResponse;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The string reference is released whether the call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_p0);
				// Both the copy-back and the release of the array reference sit inside the null
				// check, since a null p1 leaves nothing to copy back. Copying happens before the
				// delete because the Java array must still be valid to read from.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
			// Keeps the managed array alive until the copy-back has completed.
			GC.KeepAlive (p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the setLogger callback path, filled on first use by the getter below.
		/// </summary>
		static Delegate cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
#pragma warning disable 0169
		/// <summary>
		/// Name must equal the handler string in the setLogger RegisterAttribute.
		/// </summary>
		static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler ()
		{
			if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
				cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLogger_Lcom_cognex_dataman_sdk_Logger_);
			return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		}

		/// <summary>
		/// Java calls this when setLogger runs on an instance backed by a managed subclass; the
		/// receiver and the logger handle are both borrowed from the Java frame.
		/// </summary>
		static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the Java logger handle to its managed ILogger wrapper without taking
			// ownership of the handle.
			global::Com.Cognex.Dataman.Sdk.ILogger p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ILogger> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual call, so a managed override of SetLogger receives the logger.
			__this.SetLogger (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")]
		public unsafe virtual void SetLogger (global::Com.Cognex.Dataman.Sdk.ILogger p0)
		{
			// Same cache-once pattern as the other methods: resolved against class_ref on first
			// use and reused afterwards.
			if (id_setLogger_Lcom_cognex_dataman_sdk_Logger_ == IntPtr.Zero)
				id_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNIEnv.GetMethodID (class_ref, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V");
			// A single argument slot; there are no local references to release here, so no
			// try/finally is needed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact-type check choosing between normal Java dispatch and a nonvirtual call on
			// ThresholdClass; in the nonvirtual branch the method ID is looked up on every call
			// instead of being cached.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setLogger_Lcom_cognex_dataman_sdk_Logger_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V"), __args);
			// Prevents collection of the logger wrapper before Java has received and stored its
			// handle.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the reverse path of setOnBinaryDataTransferProgressListener.
		/// </summary>
		static Delegate cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter referenced by name from the RegisterAttribute on
		/// SetOnBinaryDataTransferProgressListener.
		/// </summary>
		static Delegate GetSetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_Handler ()
		{
			if (cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ == null)
				cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_);
			return cb_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_;
		}

		/// <summary>
		/// Converts the borrowed Java listener handle to its managed interface wrapper and forwards
		/// it to the virtual setter.
		/// </summary>
		static void n_SetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnBinaryDataTransferProgressListener (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute("setOnBinaryDataTransferProgressListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener;)V", "GetSetOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_Handler")]
		public unsafe virtual void SetOnBinaryDataTransferProgressListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnBinaryDataTransferProgressListener p0)
		{
			// The cached ID is resolved against class_ref, so it refers to the declaring Java
			// class's method regardless of the instance's runtime type.
			if (id_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ == IntPtr.Zero)
				id_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_ = JNIEnv.GetMethodID (class_ref, "setOnBinaryDataTransferProgressListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnBinaryDataTransferProgressListener_Lcom_cognex_dataman_sdk_DataManSystem_OnBinaryDataTransferProgressListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnBinaryDataTransferProgressListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener;)V"), __args);
			// Keeps the progress listener reachable across the JNI call.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the reverse path of setOnCodeQualityDataArrivedListener.
		/// </summary>
		static Delegate cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_Handler ()
		{
			if (cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ == null)
				cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_);
			return cb_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_;
		}

		/// <summary>
		/// Reverse-path entry point; like the other listener setters, it takes three IntPtr
		/// arguments and returns nothing, matching the Action&lt;IntPtr, IntPtr, IntPtr&gt; used
		/// when the delegate is created.
		/// </summary>
		static void n_SetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnCodeQualityDataArrivedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnCodeQualityDataArrivedListener, which takes a single listener of the nested
		/// Java interface type.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnCodeQualityDataArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener;)V", "GetSetOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_Handler")]
		public unsafe virtual void SetOnCodeQualityDataArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnCodeQualityDataArrivedListener p0)
		{
			if (id_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ == IntPtr.Zero)
				id_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnCodeQualityDataArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A managed subclass reaching this line through base takes the nonvirtual branch, so
			// the Java implementation stores the listener.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnCodeQualityDataArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnCodeQualityDataArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnCodeQualityDataArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnCodeQualityDataArrivedListener;)V"), __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the setOnConnectedListener callback path.
		/// </summary>
		static Delegate cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_Handler ()
		{
			if (cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ == null)
				cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_);
			return cb_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_;
		}

		/// <summary>
		/// Reverse-path entry point for setOnConnectedListener; the listener handle is borrowed,
		/// not owned.
		/// </summary>
		static void n_SetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnConnectedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnConnectedListener; the listener's Java handle is what the Java object stores.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnConnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectedListener;)V", "GetSetOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_Handler")]
		public unsafe virtual void SetOnConnectedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener p0)
		{
			if (id_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ == IntPtr.Zero)
				id_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_ = JNIEnv.GetMethodID (class_ref, "setOnConnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnConnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnConnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectedListener;)V"), __args);
			// Keeps the connected-listener wrapper alive until Java holds the reference.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the setOnConnectionErrorListener callback path.
		/// </summary>
		static Delegate cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_;
#pragma warning disable 0169
		static Delegate GetSetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_Handler ()
		{
			if (cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ == null)
				cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_);
			return cb_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_;
		}

		/// <summary>
		/// Reverse-path entry point for setOnConnectionErrorListener, forwarding to the virtual
		/// setter.
		/// </summary>
		static void n_SetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnConnectionErrorListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnConnectionErrorListener with the same single-listener marshalling as the
		/// other setters.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnConnectionErrorListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener;)V", "GetSetOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_Handler")]
		public unsafe virtual void SetOnConnectionErrorListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener p0)
		{
			if (id_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ == IntPtr.Zero)
				id_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_ = JNIEnv.GetMethodID (class_ref, "setOnConnectionErrorListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnConnectionErrorListener_Lcom_cognex_dataman_sdk_DataManSystem_OnConnectionErrorListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnConnectionErrorListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener;)V"), __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the setOnDisconnectedListener callback path.
		/// </summary>
		static Delegate cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_Handler ()
		{
			if (cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ == null)
				cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_);
			return cb_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_;
		}

		/// <summary>
		/// Reverse-path entry point for setOnDisconnectedListener.
		/// </summary>
		static void n_SetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDisconnectedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnDisconnectedListener; the argument is passed as its Java handle in one
		/// JValue.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnDisconnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener;)V", "GetSetOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_Handler")]
		public unsafe virtual void SetOnDisconnectedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener p0)
		{
			if (id_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ == IntPtr.Zero)
				id_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_ = JNIEnv.GetMethodID (class_ref, "setOnDisconnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnDisconnectedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnDisconnectedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDisconnectedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener;)V"), __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the setOnHeartbeatResponseMissedListener callback path.
		/// </summary>
		static Delegate cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_Handler ()
		{
			if (cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ == null)
				cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_);
			return cb_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_;
		}

		/// <summary>
		/// Reverse-path entry point for setOnHeartbeatResponseMissedListener.
		/// </summary>
		static void n_SetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnHeartbeatResponseMissedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnHeartbeatResponseMissedListener using the same dispatch rule as the other
		/// setters.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnHeartbeatResponseMissedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener;)V", "GetSetOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_Handler")]
		public unsafe virtual void SetOnHeartbeatResponseMissedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnHeartbeatResponseMissedListener p0)
		{
			if (id_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ == IntPtr.Zero)
				id_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_ = JNIEnv.GetMethodID (class_ref, "setOnHeartbeatResponseMissedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnHeartbeatResponseMissedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnHeartbeatResponseMissedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnHeartbeatResponseMissedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener;)V"), __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the setOnImageArrivedListener callback path.
		/// </summary>
		static Delegate cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_;
#pragma warning disable 0169
		static Delegate GetSetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_Handler ()
		{
			if (cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ == null)
				cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_);
			return cb_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_;
		}

		/// <summary>
		/// Reverse-path entry point for setOnImageArrivedListener; the borrowed handles are wrapped
		/// without transfer and passed to the virtual setter.
		/// </summary>
		static void n_SetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnImageArrivedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Binds setOnImageArrivedListener, the last setter here, following the same lookup, pack,
		/// dispatch and keep-alive steps.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute("setOnImageArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener;)V", "GetSetOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_Handler")]
		public unsafe virtual void SetOnImageArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageArrivedListener p0)
		{
			if (id_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ == IntPtr.Zero)
				id_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnImageArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnImageArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnImageArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener;)V"), __args);
			// Keeps the image listener reachable until the Java call that receives it has
			// returned.
			GC.KeepAlive (p0);
		}
	}
}
