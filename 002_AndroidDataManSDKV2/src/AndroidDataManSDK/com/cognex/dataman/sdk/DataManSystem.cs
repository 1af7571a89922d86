/*
 * Connects the Java listener callbacks of a DataManSystem to .NET events in both directions. Each
 * Implementor is a managed object with a Java peer: when Java calls one of its listener methods,
 * it wraps the arguments in the matching EventArgs class and raises its Handler delegate. Each
 * Invoker wraps a handle to a Java object that implements a listener interface. Managed calls to
 * the wrapper go through JNI using a cached class reference and a method ID that is looked up on
 * first use. Static n_ methods are the entry points Java calls; they look up the managed peers and
 * forward the call to the interface method.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {

	public partial class DataManSystem : global::Java.Lang.Object {
		/// <summary>
		/// Holds the two arguments of OnResponseReceived as they arrived: P0 is the DataManSystem
		/// and P1 the DmccResponse. Nothing is copied or checked, so either may be null if Java
		/// passed null.
		/// </summary>
		public class ResponseReceivedEventArgs : global::System.EventArgs {
			DataManSystem p0;
			DmccResponse p1;

			public ResponseReceivedEventArgs (DataManSystem p0, DmccResponse p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public DataManSystem P0 {
				get { return this.p0; }
			}

			public DmccResponse P1 {
				get { return this.p1; }
			}
		}
		/// <summary>
		/// The registered Java name must match the class name given to StartCreateInstance in the
		/// constructor, because that name is how the Java peer and this managed object are tied
		/// together.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnResponseReceivedListenerImplementor")]
		internal sealed class IOnResponseReceivedListenerImplementor : global::Java.Lang.Object, IOnResponseReceivedListener {
			/// <summary>
			/// The object given to every handler as its sender argument. It is set once in the
			/// constructor and is separate from the DataManSystem that arrives as p0.
			/// </summary>
			object sender;
			/// <summary>
			/// A multicast delegate that may be null, which means no subscribers. Subscribers are
			/// added and removed by combining delegates on this field, and __IsEmpty reads it.
			/// </summary>
			public global::System.EventHandler<ResponseReceivedEventArgs> Handler;

			/// <summary>
			/// Creating the peer takes two steps. StartCreateInstance allocates the Java object for
			/// the no-argument constructor "()V", and the base constructor takes over that local
			/// reference (TransferLocalRef). The Java constructor is then run on the handle this
			/// object now owns.
			/// </summary>
			public IOnResponseReceivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnResponseReceivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, DmccResponse p1)
			{
				// Copying the delegate to a local before the null test means a handler removed on
				// another thread between the test and the call cannot cause a
				// NullReferenceException.
				global::System.EventHandler<ResponseReceivedEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new ResponseReceivedEventArgs (p0, p1));
			}
			/// <summary>
			/// Returns true once every handler has been removed. The argument is dereferenced, so
			/// it must not be null.
			/// </summary>
			internal static bool __IsEmpty (IOnResponseReceivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
		[global::Android.Runtime.RegisterAttribute ("com/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener", DoNotGenerateAcw=true)]
		internal partial class IOnXmlResultArrivedListenerInvoker : global::Java.Lang.Object, IOnXmlResultArrivedListener {

			/// <summary>
			/// A global JNI reference to the runtime class of the wrapped Java object. It is
			/// created in the constructor, returned by ThresholdClass, used for method-ID lookups,
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The Java.Lang.Object base uses this as the Java class for this wrapper. It is the
			/// object's actual class, not the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnXmlResultArrivedListenerInvoker); }
			}

			/// <summary>
			/// Returns the managed object for a Java handle. The transfer value says whether the
			/// caller's reference is handed over or left with the caller.
			/// </summary>
			public static IOnXmlResultArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnXmlResultArrivedListener> (handle, transfer);
			}
			
			/// <summary>
			/// Validate runs as an argument to the base constructor, so a handle whose object is
			/// not an instance of java_class_ref throws InvalidCastException before the wrapper
			/// holds the handle. The message names the object's real Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnXmlResultArrivedListener"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after deleting it makes a second Dispose skip the delete, so the
			/// global reference is freed at most once. The base Dispose runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnXmlResultArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is only valid within the current
				// JNI call frame. It is turned into a global reference so it can be kept in a
				// field, and the local one is deleted at once so local references do not pile up.
				IntPtr lrc = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (lrc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (lrc);
			}

			/// <summary>
			/// A per-instance cache for the JNI method ID. It stays zero until the first managed
			/// call looks it up.
			/// </summary>
			IntPtr id_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// A static cache for the delegate that Java is bound to. It is created once per type,
			/// on the first request.
			/// </summary>
			static Delegate cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			/// <summary>
			/// The delegate's parameters are the JNI environment, the Java this, the DataManSystem
			/// handle, an int, and the String handle. That matches the Java signature
			/// (DataManSystem, int, String) with the two usual JNI arguments placed in front.
			/// </summary>
			static Delegate GetOnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler ()
			{
				if (cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
					cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);
				return cb_onXmlResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			}
#pragma warning restore 0169
		}
		/// <summary>
		/// Holds the two arguments of OnStatusEventArrived: P0 is the DataManSystem and P1 the
		/// status string already turned into a managed string.
		/// </summary>
		public class StatusEventArrivedEventArgs : global::System.EventArgs {
			DataManSystem p0;
			string p1;

			public StatusEventArrivedEventArgs (DataManSystem p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public DataManSystem P0 {
				get { return this.p0; }
			}

			public string P1 {
				get { return this.p1; }
			}
		}
		/// <summary>
		/// Follows the same peer pattern as the response implementor. The registered name must
		/// match the StartCreateInstance string below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnStatusEventArrivedListenerImplementor")]
		internal sealed class IOnStatusEventArrivedListenerImplementor : global::Java.Lang.Object, IOnStatusEventArrivedListener {
			/// <summary>
			/// Passed as sender to each handler; it is not the DataManSystem that Java supplies.
			/// </summary>
			object sender;
			/// <summary>
			/// Null when there are no subscribers; __IsEmpty reports this.
			/// </summary>
			public global::System.EventHandler<StatusEventArrivedEventArgs> Handler;

			public IOnStatusEventArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnStatusEventArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java no-argument constructor after the base constructor has taken
				// ownership of the handle that StartCreateInstance returned.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				// The delegate is read once so that a handler removed on another thread cannot
				// turn the call into a null dereference.
				global::System.EventHandler<StatusEventArrivedEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new StatusEventArrivedEventArgs (p0, p1));
			}
			/// <summary>
			/// True when no handler is left. The value must not be null.
			/// </summary>
			internal static bool __IsEmpty (IOnStatusEventArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnStatusEventArrivedListenerInvoker : global::Java.Lang.Object, IOnStatusEventArrivedListener {

			/// <summary>
			/// The Java listener interface is looked up once, when the type is initialised.
			/// Validate compares every wrapped handle against this class.
			/// </summary>
			static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener");

			/// <summary>
			/// A global reference to the wrapped object's class. It is set in the constructor and
			/// freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnStatusEventArrivedListenerInvoker); }
			}

			public static IOnStatusEventArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnStatusEventArrivedListener> (handle, transfer);
			}
			
			/// <summary>
			/// Throws InvalidCastException unless the handle's object implements the Java status
			/// listener interface. This runs before the base constructor keeps the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnStatusEventArrivedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only if it is non-zero, then zeroes it, so
			/// repeated Dispose calls are harmless.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnStatusEventArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference is promoted to a global one so it outlives this JNI
				// frame, and is then deleted.
				IntPtr lrc = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (lrc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (lrc);
			}

#pragma warning disable 0169
			/// <summary>
			/// Lazily filled method ID for onStatusEventArrived, cached per instance.
			/// </summary>
			IntPtr id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			static Delegate cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			/// <summary>
			/// Creates the wrapped delegate around the static n_ method on the first call and
			/// returns the cached one after that.
			/// </summary>
			static Delegate GetOnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler ()
			{
				if (cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
					cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);
				return cb_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			}

			/// <summary>
			/// Java calls this static method. Every handle belongs to the caller's JNI frame, so
			/// all lookups use DoNotTransfer. The Java this is mapped to its managed listener, and
			/// the string is copied into a managed string. The call is then dispatched through the
			/// interface, so for an Implementor it ends in raising Handler.
			/// </summary>
			static void n_OnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnStatusEventArrived (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java listener. It looks up the method ID once, using the descriptor for
			/// (DataManSystem, String) returning void. It then builds a two-slot argument array on
			/// the stack in signature order and calls the method.
			/// </summary>
			public unsafe void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				if (id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == IntPtr.Zero)
					id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onStatusEventArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V");
				// A new local reference to a Java copy of p1. It must be deleted after the call.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_, __args);
				// Freeing the temporary string reference keeps repeated calls from the same native
				// frame from filling the local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
			}

		}
		/// <summary>
		/// Holds the single argument of OnSystemWentOffline, the DataManSystem that Java passed.
		/// </summary>
		public class SystemWentOfflineEventArgs : global::System.EventArgs {
			DataManSystem p0;

			public SystemWentOfflineEventArgs (DataManSystem p0)
			{
				this.p0 = p0;
			}

			public DataManSystem P0 {
				get { return this.p0; }
			}
		}
		/// <summary>
		/// The registered name matches the StartCreateInstance string, which ties the Java peer to
		/// this object.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnSystemWentOfflineListenerImplementor")]
		internal sealed class IOnSystemWentOfflineListenerImplementor : global::Java.Lang.Object, IOnSystemWentOfflineListener {
			object sender;
			/// <summary>
			/// Null when there are no subscribers.
			/// </summary>
			public global::System.EventHandler<SystemWentOfflineEventArgs> Handler;

			public IOnSystemWentOfflineListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnSystemWentOfflineListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor on the handle that the base constructor now owns.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnSystemWentOffline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				// The delegate is read once so the null test and the call see the same value.
				global::System.EventHandler<SystemWentOfflineEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new SystemWentOfflineEventArgs (p0));
			}
			/// <summary>
			/// True when no handler remains; the value is dereferenced, so it must not be null.
			/// </summary>
			internal static bool __IsEmpty (IOnSystemWentOfflineListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener", DoNotGenerateAcw=true)]
		internal class IOnSystemWentOfflineListenerInvoker : global::Java.Lang.Object, IOnSystemWentOfflineListener {

			/// <summary>
			/// Looked up once per type; it is the class that Validate checks handles against.
			/// </summary>
			static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener");

			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnSystemWentOfflineListenerInvoker); }
			}

			public static IOnSystemWentOfflineListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnSystemWentOfflineListener> (handle, transfer);
			}
			
			/// <summary>
			/// Rejects a handle whose object does not implement the offline listener interface,
			/// before the base constructor runs.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnSystemWentOfflineListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class reference at most once, then lets the base release the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnSystemWentOfflineListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Keeps a global copy of the object's class and deletes the temporary local
				// reference.
				IntPtr lrc = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (lrc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (lrc);
			}

#pragma warning disable 0169
			/// <summary>
			/// Method ID cache; zero until the first call to OnSystemWentOffline.
			/// </summary>
			IntPtr id_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_;
			static Delegate cb_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_;
			/// <summary>
			/// The delegate takes three parameters: the JNI environment, the Java this, and the
			/// DataManSystem handle, matching a one-argument Java method.
			/// </summary>
			static Delegate GetOnSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				if (cb_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			/// <summary>
			/// Maps both handles to managed objects without taking ownership, then forwards the
			/// call to the listener interface.
			/// </summary>
			static void n_OnSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOfflineListener __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOfflineListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSystemWentOffline (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// There is only one object argument and no string, so no temporary reference is
			/// created and none needs freeing after the call.
			/// </summary>
			public unsafe void OnSystemWentOffline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				if (id_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
					id_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onSystemWentOffline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSystemWentOffline_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			}
		}
		/// <summary>
		/// Holds the single argument of OnSystemWentOnline.
		/// </summary>
		public class SystemWentOnlineEventArgs : global::System.EventArgs {
			DataManSystem p0;

			public SystemWentOnlineEventArgs (DataManSystem p0)
			{
				this.p0 = p0;
			}

			public DataManSystem P0 {
				get { return this.p0; }
			}
		}
		/// <summary>
		/// Same peer pattern as the offline implementor, with its own registered Java name.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnSystemWentOnlineListenerImplementor")]
		internal sealed class IOnSystemWentOnlineListenerImplementor : global::Java.Lang.Object, IOnSystemWentOnlineListener {
			object sender;
			/// <summary>
			/// Null means nobody is subscribed.
			/// </summary>
			public global::System.EventHandler<SystemWentOnlineEventArgs> Handler;

			public IOnSystemWentOnlineListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnSystemWentOnlineListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Completes the Java side of construction after the handle has been adopted.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnSystemWentOnline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				// A local copy guards against the handler being removed between the test and the
				// call.
				global::System.EventHandler<SystemWentOnlineEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new SystemWentOnlineEventArgs (p0));
			}
			/// <summary>
			/// True once every handler is gone.
			/// </summary>
			internal static bool __IsEmpty (IOnSystemWentOnlineListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener", DoNotGenerateAcw=true)]
		internal class IOnSystemWentOnlineListenerInvoker : global::Java.Lang.Object, IOnSystemWentOnlineListener {

			/// <summary>
			/// The interface class is looked up once and used only by Validate.
			/// </summary>
			static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener");

			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnSystemWentOnlineListenerInvoker); }
			}

			public static IOnSystemWentOnlineListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnSystemWentOnlineListener> (handle, transfer);
			}
			
			/// <summary>
			/// Throws InvalidCastException for a handle that does not implement the online listener
			/// interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnSystemWentOnlineListener"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after the delete means repeated Dispose calls do not free the same
			/// global reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnSystemWentOnlineListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The class reference is made global for the field, and the local reference is
				// deleted straight away.
				IntPtr lrc = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (lrc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (lrc);
			}

#pragma warning disable 0169
			/// <summary>
			/// Per-instance method ID cache for onSystemWentOnline.
			/// </summary>
			IntPtr id_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_;
			static Delegate cb_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_;
			static Delegate GetOnSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
			{
				if (cb_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
					cb_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_);
				return cb_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_;
			}

			/// <summary>
			/// The Java entry point: it resolves the listener and the DataManSystem from borrowed
			/// handles and calls OnSystemWentOnline.
			/// </summary>
			static void n_OnSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOnlineListener __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOnlineListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnSystemWentOnline (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Looks up the method ID once with the descriptor taking a DataManSystem and returning
			/// void, then calls it with a one-slot argument array.
			/// </summary>
			public unsafe void OnSystemWentOnline (global::Com.Cognex.Dataman.Sdk.DataManSystem p0)
			{
				if (id_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
					id_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_ = JNIEnv.GetMethodID (class_ref, "onSystemWentOnline", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSystemWentOnline_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
			}
		}
		/// <summary>
		/// Holds the two arguments of OnTrainingResultArrived: the DataManSystem and the training
		/// result string, already converted.
		/// </summary>
		public class TrainingResultArrivedEventArgs : global::System.EventArgs {
			DataManSystem p0;
			string p1;

			public TrainingResultArrivedEventArgs (DataManSystem p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			public DataManSystem P0 {
				get { return this.p0; }
			}

			public string P1 {
				get { return this.p1; }
			}
		}
		/// <summary>
		/// The registered name must match the StartCreateInstance string for the peer link to hold.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnTrainingResultArrivedListenerImplementor")]
		internal sealed class IOnTrainingResultArrivedListenerImplementor : global::Java.Lang.Object, IOnTrainingResultArrivedListener {
			object sender;
			/// <summary>
			/// Null when there are no subscribers.
			/// </summary>
			public global::System.EventHandler<TrainingResultArrivedEventArgs> Handler;

			public IOnTrainingResultArrivedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnTrainingResultArrivedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor once the base constructor owns the handle.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnTrainingResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				// The delegate is read once so the call cannot hit a null left by a concurrent
				// unsubscribe.
				global::System.EventHandler<TrainingResultArrivedEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new TrainingResultArrivedEventArgs (p0, p1));
			}
			/// <summary>
			/// Reports whether all handlers have been removed.
			/// </summary>
			internal static bool __IsEmpty (IOnTrainingResultArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.RegisterAttribute ("com/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnTrainingResultArrivedListenerInvoker : global::Java.Lang.Object, IOnTrainingResultArrivedListener {

			/// <summary>
			/// The training listener interface class, looked up once and used by Validate.
			/// </summary>
			static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener");

			IntPtr class_ref;

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnTrainingResultArrivedListenerInvoker); }
			}

			public static IOnTrainingResultArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnTrainingResultArrivedListener> (handle, transfer);
			}
			
			/// <summary>
			/// Checks the handle's Java type before the wrapper adopts the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnTrainingResultArrivedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once and zeroes it before the base releases the
			/// object.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnTrainingResultArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Promotes the class reference to a global one and deletes the local reference.
				IntPtr lrc = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (lrc);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (lrc);
			}

#pragma warning disable 0169
			/// <summary>
			/// Zero until the first OnTrainingResultArrived call looks up the method ID.
			/// </summary>
			IntPtr id_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			static Delegate cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			/// <summary>
			/// The delegate has four parameters: the JNI environment, the Java this, the
			/// DataManSystem handle, and the String handle.
			/// </summary>
			static Delegate GetOnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler ()
			{
				if (cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == null)
					cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_);
				return cb_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string into a managed one and maps the two objects without taking
			/// ownership, then dispatches to the listener.
			/// </summary>
			static void n_OnTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener __this = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnTrainingResultArrived (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Uses the descriptor for (DataManSystem, String) returning void. The arguments go
			/// into the two stack slots in that order.
			/// </summary>
			public unsafe void OnTrainingResultArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1)
			{
				if (id_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ == IntPtr.Zero)
					id_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTrainingResultArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V");
				// A temporary Java string that is released after the call.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTrainingResultArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_, __args);
				// Deleted only after CallVoidMethod returns, because Java reads the string during
				// the call.
				JNIEnv.DeleteLocalRef (native_p1);
			}

		}
	}
}
