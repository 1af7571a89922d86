/*
 * Bridges the Java listener callbacks of a DataManSystem to .NET code through JNI. Small EventArgs
 * classes carry each callback's arguments to C# event handlers. Each Implementor class is a .NET
 * object registered under a Java name: when Java calls its listener method, it reads its Handler
 * delegate once and raises it with the stored sender and a new EventArgs. Each Invoker class works
 * in the other direction. It wraps a Java object that implements a listener, keeps a global
 * reference to that object's class, and forwards C# calls to the Java method through a method ID
 * looked up on first use. Its static n_ method turns raw JNI handles into managed objects when
 * Java calls a managed listener.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
    public partial class DataManSystem : Java.Lang.Object
    {
        /// <summary>
        /// Carries the DataManSystem given to the connected callback; the value is fixed at
        /// construction and exposed read-only through P0.
        /// </summary>
        public class ConnectedEventArgs : EventArgs
        {
            public ConnectedEventArgs(DataManSystem p0)
            {
                this.p0 = p0;
            }

            DataManSystem p0;
            public DataManSystem P0
            {
                get { return p0; }
            }
        }

        /// <summary>
        /// Pairs the DataManSystem with the Java exception passed to the connection-error callback;
        /// the constructor does no null checks, so a null argument reaches handlers unchanged.
        /// </summary>
        public class ConnectionErrorEventArgs : EventArgs
        {
            public ConnectionErrorEventArgs(DataManSystem p0, Java.Lang.Exception p1)
            {
                this.p0 = p0;
                this.p1 = p1;
            }

            DataManSystem p0;
            public DataManSystem P0
            {
                get { return p0; }
            }

            Java.Lang.Exception p1;
            public Java.Lang.Exception P1
            {
                get { return p1; }
            }
        }

        /// <summary>
        /// Carries the DataManSystem given to the disconnected callback; it is set once and only
        /// read afterwards.
        /// </summary>
        public class DisconnectedEventArgs : EventArgs
        {
            public DisconnectedEventArgs(DataManSystem p0)
            {
                this.p0 = p0;
            }

            DataManSystem p0;
            public DataManSystem P0
            {
                get { return p0; }
            }
        }

        /// <summary>
        /// Carries the DataManSystem given to the missed-heartbeat callback; it is immutable like
        /// the other argument classes here.
        /// </summary>
        public class HeartbeatResponseMissedEventArgs : EventArgs
        {
            public HeartbeatResponseMissedEventArgs(DataManSystem p0)
            {
                this.p0 = p0;
            }

            DataManSystem p0;
            public DataManSystem P0
            {
                get { return p0; }
            }
        }

        /// <summary>
        /// Holds the three image-arrived arguments in the same order as the Java callback: the
        /// system, an int and an Android Bitmap, each stored as given.
        /// </summary>
        public class ImageArrivedEventArgs : EventArgs
        {
            public ImageArrivedEventArgs(DataManSystem p0, int p1, Bitmap p2)
            {
                this.p0 = p0;
                this.p1 = p1;
                this.p2 = p2;
            }

            DataManSystem p0;
            public DataManSystem P0
            {
                get { return p0; }
            }

            int p1;
            public int P1
            {
                get { return p1; }
            }

            Bitmap p2;
            public Bitmap P2
            {
                get { return p2; }
            }
        }

        internal partial class IOnConnectedListenerInvoker : Java.Lang.Object,
        IOnConnectedListener
        {

            /// <summary>
            /// Resolved once, when the type is first initialized, from the JNI name of the nested
            /// Java listener interface; the '$' separates the inner type from DataManSystem.
            /// </summary>
            static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnConnectedListener");

            /// <summary>
            /// Forwards the call to the wrapped Java object's onConnected. The method ID is looked
            /// up on the first call and cached in its field, so later calls skip the lookup. The
            /// descriptor takes one DataManSystem and returns void, which matches the single
            /// argument packed below.
            /// </summary>
            public unsafe void OnConnected (DataManSystem p0)
            {
                if (id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
                    id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onConnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
                // The argument block is stack-allocated because it is only needed for the duration
                // of this one JNI call, so no heap allocation or pinning is required.
                Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
                __args [0] = new Android.Runtime.JValue (p0);
                Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onConnected_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
            }
        }

        /// <summary>
        /// Registering this class under a Java name lets the Android runtime create a Java peer for
        /// it; when Java calls the listener method on that peer, the call lands in OnConnected
        /// below.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnConnectedListenerImplementor")]
        internal sealed class IOnConnectedListenerImplementor : Java.Lang.Object,
        IOnConnectedListener
        {
            /// <summary>
            /// Reported as the sender to every handler; it is set in the constructor and never
            /// replaced.
            /// </summary>
            object sender;

            /// <summary>
            /// Public multicast field that subscribers add to and remove from; null means nobody is
            /// listening, which is what __IsEmpty checks.
            /// </summary>
            public EventHandler<ConnectedEventArgs> Handler;

            /// <summary>
            /// StartCreateInstance creates the Java peer for its no-argument constructor and passes
            /// the local reference to the base, which takes ownership (TransferLocalRef).
            /// FinishCreateInstance then runs that constructor on the peer's handle, so the peer is
            /// fully built before any callback can arrive.
            /// </summary>
            public IOnConnectedListenerImplementor (object sender) : base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnConnectedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }
            public void OnConnected (DataManSystem p0)
            {
                // Copies the delegate first, so that if another thread removes the last handler
                // between the null check and the call, the call still uses a non-null snapshot.
                var __h = Handler;
                if (__h != null)
                    __h (sender, new ConnectedEventArgs (p0));
            }

            /// <summary>
            /// True once every subscriber has been removed and Handler is back to null; value is
            /// dereferenced without a check, so it must not be null.
            /// </summary>
            internal static bool __IsEmpty (IOnConnectedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Maps this class to the existing Java interface, and DoNotGenerateAcw means no new Java
        /// wrapper class is produced for it: instances only wrap Java objects that already
        /// implement the listener.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener", DoNotGenerateAcw = true)]
        internal class IOnConnectionErrorListenerInvoker : Java.Lang.Object,
        IOnConnectionErrorListener
        {

            /// <summary>
            /// Global reference to the runtime class of the wrapped Java object. It is created in
            /// the constructor, used for method-ID lookups and released in Dispose.
            /// </summary>
            IntPtr class_ref;
            /// <summary>
            /// Class of the Java listener interface; Validate tests incoming handles against it.
            /// </summary>
            static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener");

            /// <summary>
            /// Reports the wrapped object's actual class rather than the interface, so the runtime
            /// resolves lookups against the concrete Java type.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnConnectionErrorListenerInvoker); }
            }

            /// <summary>
            /// Returns the managed listener for a Java handle; transfer states whether this wrapper
            /// takes over the caller's reference.
            /// </summary>
            public static IOnConnectionErrorListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnConnectionErrorListener> (handle, transfer);
            }

            /// <summary>
            /// Runs inside the base-constructor call, before the handle is stored. A handle to an
            /// object that does not implement the listener fails here with an InvalidCastException
            /// that names both classes, instead of producing a wrapper whose calls fail later.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnConnectionErrorListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference only if it is set, then zeroes the field, so a second
            /// Dispose does not delete the same global reference twice; the base then releases the
            /// object handle itself.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference that is valid only in the current JNI
            /// frame. Promoting it to a global reference keeps it for the wrapper's lifetime, and
            /// deleting the local one right away stops local references from piling up.
            /// </summary>
            public IOnConnectionErrorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
                this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
                Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Shared by all instances; holds the native-callable delegate once it has been built.
            /// </summary>
            static Delegate cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
            /// <summary>
            /// Builds the delegate on first request and reuses it afterwards. The Action lists the
            /// JNIEnv pointer, the Java this, and one IntPtr for each of the two object arguments,
            /// which gives four IntPtrs.
            /// </summary>
            static Delegate GetOnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_Handler ()
            {
                if (cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ == null)
                    cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_);
                return cb_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
            }

            /// <summary>
            /// Entry point that receives raw JNI handles. It finds the managed listener behind the
            /// Java this and converts each argument with DoNotTransfer, because those handles
            /// belong to the caller's JNI frame and must not be released here. It then calls the
            /// managed OnConnectionError.
            /// </summary>
            static void n_OnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                IOnConnectionErrorListener __this = global::Java.Lang.Object.GetObject<IOnConnectionErrorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                DataManSystem p0 = global::Java.Lang.Object.GetObject<DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
                Java.Lang.Exception p1 = global::Java.Lang.Object.GetObject<Java.Lang.Exception> (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.OnConnectionError (p0, p1);
            }

            /// <summary>
            /// Cached per instance rather than statically, so each wrapper looks the method ID up
            /// once against its own class_ref.
            /// </summary>
            IntPtr id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_;
            /// <summary>
            /// Looks up onConnectionError by name and descriptor on the first call. The descriptor
            /// lists DataManSystem, then Exception, then a void return, so the two slots below must
            /// keep that order.
            /// </summary>
            public unsafe void OnConnectionError (DataManSystem p0, Java.Lang.Exception p1)
            {
                if (id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ == IntPtr.Zero)
                    id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V");
                // Two slots, one for each Java parameter, on the stack for the duration of the
                // call.
                Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [2];
                __args [0] = new Android.Runtime.JValue (p0);
                __args [1] = new Android.Runtime.JValue (p1);
                Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_, __args);
            }
        }

        [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnConnectionErrorListenerImplementor")]
        internal sealed class IOnConnectionErrorListenerImplementor : Java.Lang.Object,
        IOnConnectionErrorListener
        {
            object sender;

            /// <summary>
            /// Null until the first subscription; the listener method checks for null before
            /// raising it.
            /// </summary>
            public EventHandler<ConnectionErrorEventArgs> Handler;

            /// <summary>
            /// Creates and initializes the Java peer in two steps, as the connected implementor
            /// does, and only then stores the sender used by OnConnectionError.
            /// </summary>
            public IOnConnectionErrorListenerImplementor (object sender) : base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnConnectionErrorListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Wraps both callback values into a single ConnectionErrorEventArgs and raises the
            /// snapshot handler; if nobody is subscribed, the callback does nothing.
            /// </summary>
            public void OnConnectionError (DataManSystem p0, Java.Lang.Exception p1)
            {
                var __h = Handler;
                if (__h != null)
                    __h (sender, new ConnectionErrorEventArgs (p0, p1));
            }

            /// <summary>
            /// Reports whether any error handler remains; it assumes a non-null argument.
            /// </summary>
            internal static bool __IsEmpty (IOnConnectionErrorListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Wraps Java objects that already implement the disconnect listener; no Java class is
        /// produced for this type.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener", DoNotGenerateAcw = true)]
        internal class IOnDisconnectedListenerInvoker : Java.Lang.Object,
        IOnDisconnectedListener
        {

            /// <summary>
            /// Global class reference owned by this wrapper and cleared in Dispose.
            /// </summary>
            IntPtr class_ref;
            static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnDisconnectedListener");

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnDisconnectedListenerInvoker); }
            }

            public static IOnDisconnectedListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnDisconnectedListener> (handle, transfer);
            }

            /// <summary>
            /// Rejects handles whose object does not implement the disconnect listener before the
            /// base constructor keeps them.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnDisconnectedListener"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference at most once, then lets the base release the
            /// object handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Exchanges the short-lived local class reference for a global one, as the other
            /// invoker constructors do.
            /// </summary>
            public IOnDisconnectedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
                this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
                Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
            /// <summary>
            /// Creates the native-callable delegate once. It takes three IntPtrs: the environment,
            /// the Java this and the DataManSystem.
            /// </summary>
            static Delegate GetOnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
            {
                if (cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
                    cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_);
                return cb_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
            }

            /// <summary>
            /// Converts handles without taking ownership, then dispatches to the managed
            /// OnDisconnected.
            /// </summary>
            static void n_OnDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                IOnDisconnectedListener __this = global::Java.Lang.Object.GetObject<IOnDisconnectedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                DataManSystem p0 = global::Java.Lang.Object.GetObject<DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnDisconnected (p0);
            }

            IntPtr id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_;
            /// <summary>
            /// Calls the Java onDisconnected with one DataManSystem argument, resolving the method
            /// ID only on the first call.
            /// </summary>
            public unsafe void OnDisconnected (DataManSystem p0)
            {
                if (id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
                    id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onDisconnected", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
                Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
                __args [0] = new Android.Runtime.JValue (p0);
                Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onDisconnected_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
            }
        }

        [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnDisconnectedListenerImplementor")]
        internal sealed class IOnDisconnectedListenerImplementor : Java.Lang.Object,
        IOnDisconnectedListener
        {
            object sender;

            /// <summary>
            /// Subscribers to disconnection; null when there are none.
            /// </summary>
            public EventHandler<DisconnectedEventArgs> Handler;

            /// <summary>
            /// Builds the Java peer for the no-argument constructor and then records the sender.
            /// </summary>
            public IOnDisconnectedListenerImplementor (object sender) : base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnDisconnectedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Raises DisconnectedEventArgs through a local snapshot of Handler, so removing
            /// handlers concurrently cannot cause a null invocation.
            /// </summary>
            public void OnDisconnected (DataManSystem p0)
            {
                var __h = Handler;
                if (__h != null)
                    __h (sender, new DisconnectedEventArgs (p0));
            }

            internal static bool __IsEmpty (IOnDisconnectedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Wraps Java objects that implement the missed-heartbeat listener.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener", DoNotGenerateAcw = true)]
        internal class IOnHeartbeatResponseMissedListenerInvoker : Java.Lang.Object,
        IOnHeartbeatResponseMissedListener
        {

            IntPtr class_ref;
            static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnHeartbeatResponseMissedListener");

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnHeartbeatResponseMissedListenerInvoker); }
            }

            public static IOnHeartbeatResponseMissedListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnHeartbeatResponseMissedListener> (handle, transfer);
            }

            /// <summary>
            /// Throws InvalidCastException, naming the actual Java class, when the handle is not a
            /// missed-heartbeat listener.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnHeartbeatResponseMissedListener"));
                return handle;
            }

            /// <summary>
            /// Zeroing class_ref after deletion keeps repeated Dispose calls from freeing the
            /// reference again.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IOnHeartbeatResponseMissedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
                this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
                Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;
            /// <summary>
            /// Returns the cached delegate, creating it on first use from the n_ method below.
            /// </summary>
            static Delegate GetOnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_Handler ()
            {
                if (cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ == null)
                    cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_);
                return cb_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;
            }

            /// <summary>
            /// Receives the callback from Java, wraps the handles with DoNotTransfer and calls the
            /// managed listener.
            /// </summary>
            static void n_OnHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                IOnHeartbeatResponseMissedListener __this = global::Java.Lang.Object.GetObject<IOnHeartbeatResponseMissedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                DataManSystem p0 = global::Java.Lang.Object.GetObject<DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnHeartbeatResponseMissed (p0);
            }

            IntPtr id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_;
            /// <summary>
            /// Calls the Java onHeartbeatResponseMissed with one DataManSystem argument; the method
            /// ID is looked up once per wrapper.
            /// </summary>
            public unsafe void OnHeartbeatResponseMissed (DataManSystem p0)
            {
                if (id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ == IntPtr.Zero)
                    id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onHeartbeatResponseMissed", "(Lcom/cognex/dataman/sdk/DataManSystem;)V");
                Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [1];
                __args [0] = new Android.Runtime.JValue (p0);
                Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onHeartbeatResponseMissed_Lcom_cognex_dataman_sdk_DataManSystem_, __args);
            }
        }

        [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnHeartbeatResponseMissedListenerImplementor")]
        internal sealed class IOnHeartbeatResponseMissedListenerImplementor : Java.Lang.Object,
        IOnHeartbeatResponseMissedListener
        {
            object sender;

            public EventHandler<HeartbeatResponseMissedEventArgs> Handler;

            /// <summary>
            /// Two-phase construction, as in the other implementors: the peer is created, then
            /// initialized, and only then is the sender stored.
            /// </summary>
            public IOnHeartbeatResponseMissedListenerImplementor (object sender) : base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnHeartbeatResponseMissedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Builds the event arguments only when a handler is subscribed.
            /// </summary>
            public void OnHeartbeatResponseMissed (DataManSystem p0)
            {
                var __h = Handler;
                if (__h != null)
                    __h (sender, new HeartbeatResponseMissedEventArgs (p0));
            }

            internal static bool __IsEmpty (IOnHeartbeatResponseMissedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Wraps Java objects that implement the image-arrived listener, whose callback mixes
        /// object and primitive arguments.
        /// </summary>
        [global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener", DoNotGenerateAcw = true)]
        internal class IOnImageArrivedListenerInvoker : Java.Lang.Object,
        IOnImageArrivedListener
        {

            IntPtr class_ref;
            static IntPtr java_class_ref = Android.Runtime.JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnImageArrivedListener");

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnImageArrivedListenerInvoker); }
            }

            public static IOnImageArrivedListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnImageArrivedListener> (handle, transfer);
            }

            /// <summary>
            /// Verifies that the handle implements the image-arrived listener before the wrapper is
            /// built.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnImageArrivedListener"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Keeps a global reference to the object's class for the later method lookup.
            /// </summary>
            public IOnImageArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
                this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
                Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
            }

            static Delegate cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
            /// <summary>
            /// The delegate type is Action&lt;IntPtr, IntPtr, IntPtr, int, IntPtr&gt;. The int
            /// stays an int because JNI passes Java primitives by value, while the system and the
            /// Bitmap arrive as object handles.
            /// </summary>
            static Delegate GetOnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_Handler ()
            {
                if (cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ == null)
                    cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ = Android.Runtime.JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_);
                return cb_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
            }

            /// <summary>
            /// Only the two object handles go through GetObject; p1 arrives as a plain int and is
            /// passed on unchanged. The arguments keep the Java order: system, int, bitmap.
            /// </summary>
            static void n_OnImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
            {
                IOnImageArrivedListener __this = global::Java.Lang.Object.GetObject<IOnImageArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                DataManSystem p0 = global::Java.Lang.Object.GetObject<DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Android.Graphics.Bitmap p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p2, JniHandleOwnership.DoNotTransfer);
                __this.OnImageArrived (p0, p1, p2);
            }

            IntPtr id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_;
            public unsafe void OnImageArrived (DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2)
            {
                if (id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ == IntPtr.Zero)
                    id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_ = Android.Runtime.JNIEnv.GetMethodID (class_ref, "onImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILandroid/graphics/Bitmap;)V");
                Android.Runtime.JValue* __args = stackalloc Android.Runtime.JValue [3];
                __args [0] = new Android.Runtime.JValue (p0);
                __args [1] = new Android.Runtime.JValue (p1);
                __args [2] = new Android.Runtime.JValue (p2);
                Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILandroid_graphics_Bitmap_, __args);
            }
        }

        [global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageArrivedListenerImplementor")]
        internal sealed class IOnImageArrivedListenerImplementor : Java.Lang.Object,
        IOnImageArrivedListener
        {
            object sender;

            /// <summary>
            /// Subscribers to image arrival; each receives the system, the int and the Bitmap in
            /// one ImageArrivedEventArgs.
            /// </summary>
            public EventHandler<ImageArrivedEventArgs> Handler;

            /// <summary>
            /// Creates the Java peer that Java code calls with each arriving image, then stores the
            /// sender.
            /// </summary>
            public IOnImageArrivedListenerImplementor (object sender) : base (Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageArrivedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
            {
                Android.Runtime.JNIEnv.FinishCreateInstance (((Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Raises the snapshot handler with the three callback values in their Java order.
            /// </summary>
            public void OnImageArrived (DataManSystem p0, int p1, global::Android.Graphics.Bitmap p2)
            {
                var __h = Handler;
                if (__h != null)
                    __h (sender, new ImageArrivedEventArgs (p0, p1, p2));
            }

            /// <summary>
            /// True when no image handler is subscribed; it assumes a non-null argument.
            /// </summary>
            internal static bool __IsEmpty (IOnImageArrivedListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        [global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener", DoNotGenerateAcw = true)]
        internal partial class IOnImageGraphicsArrivedListenerInvoker : Java.Lang.Object,
        IOnImageGraphicsArrivedListener
        {

            /// <summary>
            /// Global reference to the wrapped object's class; it is set in the constructor and
            /// released in Dispose.
            /// </summary>
            IntPtr class_ref;
            static Delegate cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
            IntPtr id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnImageGraphicsArrivedListenerInvoker); }
            }

            public static IOnImageGraphicsArrivedListener GetObject (IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnImageGraphicsArrivedListener> (handle, transfer);
            }

            /// <summary>
            /// Checks the handle against the graphics-listener class reference and throws
            /// InvalidCastException on a mismatch.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnImageGraphicsArrivedListener"));
                return handle;
            }

            /// <summary>
            /// Frees the global class reference once and zeroes it before the base releases the
            /// object handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validates the handle first, then replaces the local class reference with a global
            /// one and deletes the local reference immediately.
            /// </summary>
            public IOnImageGraphicsArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = Android.Runtime.JNIEnv.GetObjectClass (Handle);
                this.class_ref = Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
                Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
            }
        }
    }
}
