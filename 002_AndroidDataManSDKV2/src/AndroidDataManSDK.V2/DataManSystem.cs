/*
 * Exposes the Java DataManSystem class to .NET through JNI. Each member resolves its Java method
 * ID once, caches it in a static field, and invokes it either on the wrapped object's Handle or,
 * for static members, on class_ref. Instance calls choose between an ordinary virtual JNI call and
 * a nonvirtual call through ThresholdClass, depending on whether the runtime type is a managed
 * subclass. The paired Get…Handler and n_… methods serve calls in the other direction: Java
 * invokes n_… through a cached delegate, which finds the managed wrapper and forwards to the
 * virtual .NET member so managed overrides take effect. The static Create… factories call Java
 * factory methods and wrap each returned reference as a DataManSystem.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk
{
    public partial class DataManSystem : Java.Lang.Object
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='isHeartbeatEnabled' and count(parameter)=0]"
        public virtual unsafe bool IsHeartbeatEnabled {
            // The Register attribute maps this getter to the Java method isHeartbeatEnabled with
            // JNI signature "()Z" (no arguments, returns boolean). It also names the handler
            // method the runtime uses to route Java calls back here when a managed subclass
            // overrides the property.
            [Register ("isHeartbeatEnabled", "()Z", "GetIsHeartbeatEnabledHandler")]
            get {
                // A zero ID means the lookup has not run yet. The first call resolves the ID
                // against class_ref and stores it in a static field, so later calls on any
                // instance skip the reflection-style lookup.
                if (id_isHeartbeatEnabled == IntPtr.Zero)
                    id_isHeartbeatEnabled = JNIEnv.GetMethodID (class_ref, "isHeartbeatEnabled", "()Z");
                // If the object is exactly this binding type, a virtual call lets Java pick the
                // implementation. For a managed subclass, a virtual call could reach the
                // subclass's Java override, which calls back into managed code and lands here
                // again. The nonvirtual call through ThresholdClass avoids that loop by invoking
                // the Java class's own implementation directly.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_isHeartbeatEnabled);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isHeartbeatEnabled", "()Z"));
            }
        }

        /// <summary>
        /// Read-only boolean bridged from Java isLiveImageEnabled. It follows the same cached-ID
        /// and dispatch pattern as IsHeartbeatEnabled and is paired with
        /// GetIsLiveImageEnabledHandler so Java can read a managed override.
        /// </summary>
        public virtual unsafe bool IsLiveImageEnabled {
            // The third Register argument names GetIsLiveImageEnabledHandler, which supplies the
            // callback delegate when this property is overridden in a managed subclass.
            [Register ("isLiveImageEnabled", "()Z", "GetIsLiveImageEnabledHandler")]
            get {
                // The ID is cached once per process in id_isLiveImageEnabled. The class_ref used
                // for the lookup is the Java class bound to DataManSystem.
                if (id_isLiveImageEnabled == IntPtr.Zero)
                    id_isLiveImageEnabled = JNIEnv.GetMethodID (class_ref, "isLiveImageEnabled", "()Z");
                // The runtime type decides between a virtual and a nonvirtual call, so a subclass
                // override does not recurse through Java back into this getter.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_isLiveImageEnabled);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLiveImageEnabled", "()Z"));
            }
        }

        /// <summary>
        /// Builds the delegate over n_IsLiveImageEnabled on first use and keeps it in a static
        /// field. Every later request returns the same delegate object, and the static reference
        /// keeps it from being collected while Java still holds the native callback.
        /// </summary>
        static Delegate GetIsLiveImageEnabledHandler ()
        {
            // The delegate type matches the native signature: JNIEnv pointer, object handle,
            // boolean result. JNINativeWrapper.CreateDelegate wraps it so managed exceptions are
            // handled before control returns to Java.
            if (cb_isLiveImageEnabled == null)
                cb_isLiveImageEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLiveImageEnabled);
            return cb_isLiveImageEnabled;
        }

        /// <summary>
        /// Entry point that Java calls when a managed subclass overrides isLiveImageEnabled. jnienv
        /// is the calling thread's JNI environment and native__this is a local reference to the
        /// Java object.
        /// </summary>
        static bool n_IsLiveImageEnabled (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves the incoming local reference owned by the JNI frame. The
            // existing managed peer is looked up rather than a new one created, and the reference
            // is not deleted here.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reading the virtual property runs the subclass's override, so Java receives the
            // managed value.
            return __this.IsLiveImageEnabled;
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for n_GetResultTypes, which answers Java calls to getResultTypes on
        /// a managed subclass.
        /// </summary>
        static Delegate GetGetResultTypesHandler ()
        {
            if (cb_getResultTypes == null)
                cb_getResultTypes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultTypes);
            return cb_getResultTypes;
        }

        /// <summary>
        /// Java-to-managed callback for getResultTypes. It returns a JNI reference to the EnumSet
        /// that the managed property produces.
        /// </summary>
        static IntPtr n_GetResultTypes (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle creates a new local reference for the returned EnumSet, and Java
            // takes ownership of it when this callback returns.
            return JNIEnv.ToLocalJniHandle (__this.ResultTypes);
        }
#pragma warning restore 0169

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for n_SetResultTypes_Ljava_util_EnumSet_; the suffix encodes the
        /// Java parameter type so overloads get distinct fields.
        /// </summary>
        static Delegate GetSetResultTypes_Ljava_util_EnumSet_Handler ()
        {
            if (cb_setResultTypes_Ljava_util_EnumSet_ == null)
                cb_setResultTypes_Ljava_util_EnumSet_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetResultTypes_Ljava_util_EnumSet_);
            return cb_setResultTypes_Ljava_util_EnumSet_;
        }

        /// <summary>
        /// Java-to-managed callback for setResultTypes. native_p0 is the EnumSet argument as a raw
        /// local reference.
        /// </summary>
        static void n_SetResultTypes_Ljava_util_EnumSet_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The argument is wrapped without taking ownership because its local reference belongs
            // to the Java caller's frame.
            global::Java.Util.EnumSet p0 = global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the virtual setter runs any managed override.
            __this.ResultTypes = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='getResultTypes' and count(parameter)=0]"
        public virtual unsafe global::Java.Util.EnumSet ResultTypes {
            // Binds the getter to Java getResultTypes, which returns a java.util.EnumSet with no
            // element type in the signature. Callers therefore get a raw Java EnumSet wrapper
            // rather than a typed .NET collection.
            [Register ("getResultTypes", "()Ljava/util/EnumSet;", "GetGetResultTypesHandler")]
            get {
                if (id_getResultTypes == IntPtr.Zero)
                    id_getResultTypes = JNIEnv.GetMethodID (class_ref, "getResultTypes", "()Ljava/util/EnumSet;");
                // Both branches hand the returned local reference to GetObject with
                // TransferLocalRef. The wrapper then owns that reference and releases it, so no
                // JNI local reference is left behind per call.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (JNIEnv.CallObjectMethod  (Handle, id_getResultTypes), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Util.EnumSet> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResultTypes", "()Ljava/util/EnumSet;")), JniHandleOwnership.TransferLocalRef);
            }
            // Binds the setter to Java setResultTypes(EnumSet) returning void. Its handler lets
            // Java call into a managed override of the setter.
            [Register ("setResultTypes", "(Ljava/util/EnumSet;)V", "GetSetResultTypes_Ljava_util_EnumSet_Handler")]
            set {
                if (id_setResultTypes_Ljava_util_EnumSet_ == IntPtr.Zero)
                    id_setResultTypes_Ljava_util_EnumSet_ = JNIEnv.GetMethodID (class_ref, "setResultTypes", "(Ljava/util/EnumSet;)V");
                // One JValue on the stack carries the single argument; it lives only for the
                // duration of this call.
                JValue* __args = stackalloc JValue [1];
                // The JValue stores only the raw JNI handle of value, not a managed reference to
                // the wrapper.
                __args [0] = new JValue (value);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setResultTypes_Ljava_util_EnumSet_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setResultTypes", "(Ljava/util/EnumSet;)V"), __args);
                GC.KeepAlive (value);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for n_GetState so Java can read a managed override of State.
        /// </summary>
        static Delegate GetGetStateHandler ()
        {
            if (cb_getState == null)
                cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
            return cb_getState;
        }

        /// <summary>
        /// Java-to-managed callback for getState. It returns a fresh local reference to the
        /// ConnectionState the managed property yields.
        /// </summary>
        static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle produces the reference Java expects as the callback's object
            // result.
            return JNIEnv.ToLocalJniHandle (__this.State);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='getState' and count(parameter)=0]"
        public virtual unsafe global::Com.Cognex.Dataman.Sdk.ConnectionState State {
            // Binds to Java getState, which returns a com.cognex.dataman.sdk.ConnectionState
            // object. The property is read-only on the .NET side.
            [Register ("getState", "()Lcom/cognex/dataman/sdk/ConnectionState;", "GetGetStateHandler")]
            get {
                if (id_getState == IntPtr.Zero)
                    id_getState = JNIEnv.GetMethodID (class_ref, "getState", "()Lcom/cognex/dataman/sdk/ConnectionState;");
                // The Java result is wrapped as ConnectionState with TransferLocalRef, in either
                // branch, so the wrapper owns and later frees the reference.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (JNIEnv.CallObjectMethod  (Handle, id_getState), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.ConnectionState> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getState", "()Lcom/cognex/dataman/sdk/ConnectionState;")), JniHandleOwnership.TransferLocalRef);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for n_GetTimeout, the callback for Java getTimeout on a managed
        /// subclass.
        /// </summary>
        static Delegate GetGetTimeoutHandler ()
        {
            if (cb_getTimeout == null)
                cb_getTimeout = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimeout);
            return cb_getTimeout;
        }

        /// <summary>
        /// Returns the managed Timeout as a JNI int, a 32-bit value that matches C# int directly,
        /// so no conversion is needed.
        /// </summary>
        static int n_GetTimeout (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Timeout;
        }

        /// <summary>
        /// Caches the delegate for n_SetTimeout_I; the "_I" suffix is the JNI code for the int
        /// parameter.
        /// </summary>
        static Delegate GetSetTimeout_IHandler ()
        {
            if (cb_setTimeout_I == null)
                cb_setTimeout_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimeout_I);
            return cb_setTimeout_I;
        }

        /// <summary>
        /// Java-to-managed callback for setTimeout; p0 arrives as a plain int with no reference to
        /// manage.
        /// </summary>
        static void n_SetTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Timeout = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='getTimeout' and count(parameter)=0]"
        public virtual unsafe int Timeout {
            // Binds the getter to Java getTimeout "()I". Any int value is passed through
            // unchanged; nothing here checks its range or units.
            [Register ("getTimeout", "()I", "GetGetTimeoutHandler")]
            get {
                if (id_getTimeout == IntPtr.Zero)
                    id_getTimeout = JNIEnv.GetMethodID (class_ref, "getTimeout", "()I");
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod  (Handle, id_getTimeout);
                else
                    return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTimeout", "()I"));
            }
            // Binds the setter to Java setTimeout "(I)V", taking an int and returning nothing.
            [Register ("setTimeout", "(I)V", "GetSetTimeout_IHandler")]
            set {
                if (id_setTimeout_I == IntPtr.Zero)
                    id_setTimeout_I = JNIEnv.GetMethodID (class_ref, "setTimeout", "(I)V");
                // A primitive argument is copied into the JValue, so unlike the reference-typed
                // setters no GC.KeepAlive follows.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (value);
                // Same virtual-or-nonvirtual choice as the getters, so a managed override of
                // Timeout does not recurse through Java.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setTimeout_I, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTimeout", "(I)V"), __args);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='getVersion' and count(parameter)=0]"
        public static unsafe string Version {
            // Static read-only property bound to Java getVersion, which returns a
            // java.lang.String.
            [Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
            get {
                // Static methods need GetStaticMethodID and have no Threshold check, because
                // static calls are not dispatched virtually.
                if (id_getVersion == IntPtr.Zero)
                    id_getVersion = JNIEnv.GetStaticMethodID (class_ref, "getVersion", "()Ljava/lang/String;");
                // JNIEnv.GetString converts the Java string to a .NET string. TransferLocalRef
                // also deletes the local reference returned by CallStaticObjectMethod.
                return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getVersion), JniHandleOwnership.TransferLocalRef);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for n_Connect, used when a managed subclass overrides the
        /// parameterless Connect.
        /// </summary>
        static Delegate GetConnectHandler ()
        {
            if (cb_connect == null)
                cb_connect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Connect);
            return cb_connect;
        }

        /// <summary>
        /// Java-to-managed callback for connect(). It forwards to the virtual Connect and returns
        /// its boolean result.
        /// </summary>
        static bool n_Connect (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Connect ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='connect' and count(parameter)=0]"
        [Register ("connect", "()Z", "GetConnectHandler")]
        public virtual unsafe bool Connect ()
        {
            // Resolves the ID for the parameterless "()Z" overload. The two-string overload keeps
            // its own ID field because JNI IDs depend on the full signature.
            if (id_connect == IntPtr.Zero)
                id_connect = JNIEnv.GetMethodID (class_ref, "connect", "()Z");
            // A managed subclass gets a nonvirtual call into the Java implementation; otherwise
            // Java dispatches normally. The Java boolean result is returned as is.
            if (GetType () == ThresholdType)
                return JNIEnv.CallBooleanMethod  (Handle, id_connect);
            else
                return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connect", "()Z"));
        }

#pragma warning disable 0169
        /// <summary>
        /// Caches the delegate for the two-string connect callback. The field name encodes both
        /// java.lang.String parameters so it stays distinct from the parameterless overload.
        /// </summary>
        static Delegate GetConnect_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_connect_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_connect_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Connect_Ljava_lang_String_Ljava_lang_String_);
            return cb_connect_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed callback for connect(String, String). native_p0 and native_p1 are local
        /// references owned by the Java caller.
        /// </summary>
        static bool n_Connect_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString with DoNotTransfer copies each Java string into a .NET string without
            // deleting the caller's reference.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            // The call goes through the virtual overload so a managed override decides the result
            // returned to Java.
            bool __ret = __this.Connect (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='connect' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register ("connect", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetConnect_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe bool Connect (string p0, string p1)
        {
            // Resolves the ID for connect(String, String). A wrong signature string would make
            // GetMethodID fail at first use rather than at compile time.
            if (id_connect_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_connect_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "connect", "(Ljava/lang/String;Ljava/lang/String;)Z");
            // Each .NET string becomes a new Java string through a JNI local reference. These must
            // be deleted explicitly because the caller here is managed code, not a Java frame that
            // would clean them up.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            // The try starts after both strings exist so the finally block always has two
            // references to release, even if the Java call throws.
            try {
                // Two JValues hold the two string handles in parameter order.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (native_p1);
                bool __ret;
                // Same dispatch choice as elsewhere; the result is captured so the finally block
                // can run before returning.
                if (GetType () == ThresholdType)
                    __ret = JNIEnv.CallBooleanMethod  (Handle, id_connect_Ljava_lang_String_Ljava_lang_String_, __args);
                else
                    __ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "connect", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
                return __ret;
            } finally {
                // Deleting both local references in finally keeps repeated calls from filling the
                // thread's limited JNI local-reference table, whether the call returns or throws.
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemForMXDevice' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("createDataManSystemForMXDevice", "(Landroid/content/Context;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemForMXDevice (global::Android.Content.Context p0)
        {
            // Static factory bound to Java createDataManSystemForMXDevice(Context). Its Register
            // handler is empty because static methods cannot be overridden from managed code.
            if (id_createDataManSystemForMXDevice_Landroid_content_Context_ == IntPtr.Zero)
                id_createDataManSystemForMXDevice_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemForMXDevice", "(Landroid/content/Context;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // The Context's JNI handle is the only argument.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // The returned local reference is wrapped as a DataManSystem with TransferLocalRef;
            // GetObject reuses an existing peer for the same Java object where one exists.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemForMXDevice_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
            // Keeps the Context wrapper reachable until the static call has finished using its raw
            // handle.
            GC.KeepAlive (p0);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemForMXDevice' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Handler']]"
        [Register ("createDataManSystemForMXDevice", "(Landroid/content/Context;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemForMXDevice (global::Android.Content.Context p0, global::Android.OS.Handler p1)
        {
            // The Context plus Handler overload has a separate cached ID because its JNI signature
            // differs from the one-argument version.
            if (id_createDataManSystemForMXDevice_Landroid_content_Context_Landroid_os_Handler_ == IntPtr.Zero)
                id_createDataManSystemForMXDevice_Landroid_content_Context_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemForMXDevice", "(Landroid/content/Context;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // Arguments go into the JValue array in Java parameter order: Context, then Handler.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemForMXDevice_Landroid_content_Context_Landroid_os_Handler_, __args), JniHandleOwnership.TransferLocalRef);
            // Both reference arguments are kept alive past the call, since the JValue array holds
            // only their raw handles.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverBlutooth' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothDevice']]"
        [Register ("createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverBlutooth (global::Android.Bluetooth.BluetoothDevice p0)
        {
            // Static factory bound to Java createDataManSystemOverBlutooth, spelled exactly as the
            // Java method. The lookup matches that name literally, so the spelling cannot be
            // changed here alone.
            if (id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_ == IntPtr.Zero)
                id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // The BluetoothDevice handle is passed as the only argument.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // The returned reference is wrapped as a DataManSystem, with ownership of the local
            // reference moving to the wrapper.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_, __args), JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive (p0);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverBlutooth' and count(parameter)=2 and parameter[1][@type='android.bluetooth.BluetoothDevice'] and parameter[2][@type='android.os.Handler']]"
        [Register ("createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverBlutooth (global::Android.Bluetooth.BluetoothDevice p0, global::Android.OS.Handler p1)
        {
            // The overload that also takes a Handler has its own ID field because its JNI
            // signature differs.
            if (id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_Landroid_os_Handler_ == IntPtr.Zero)
                id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverBlutooth", "(Landroid/bluetooth/BluetoothDevice;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // Two JValues: the device handle first, then the Handler handle.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverBlutooth_Landroid_bluetooth_BluetoothDevice_Landroid_os_Handler_, __args), JniHandleOwnership.TransferLocalRef);
            // Both reference arguments are kept reachable until the Java factory has returned.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverCamera' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='android.view.ViewGroup']]"
        [Register ("createDataManSystemOverCamera", "(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverCamera (global::Android.Content.Context p0, int p1, int p2, global::Android.Views.ViewGroup p3)
        {
            // The JNI signature "(Landroid/content/Context;IILandroid/view/ViewGroup;)" encodes
            // two int parameters between the Context and the ViewGroup.
            if (id_createDataManSystemOverCamera_Landroid_content_Context_IILandroid_view_ViewGroup_ == IntPtr.Zero)
                id_createDataManSystemOverCamera_Landroid_content_Context_IILandroid_view_ViewGroup_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverCamera", "(Landroid/content/Context;IILandroid/view/ViewGroup;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // Four JValues mirror the four Java parameters in order; p1 and p2 are copied by
            // value.
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            __args [3] = new JValue (p3);
            // The Java result is wrapped with TransferLocalRef, as in the other factories.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverCamera_Landroid_content_Context_IILandroid_view_ViewGroup_, __args), JniHandleOwnership.TransferLocalRef);
            // Only p0 and p3 are references and need KeepAlive; the ints p1 and p2 were already
            // copied into the JValues.
            GC.KeepAlive (p0);
            GC.KeepAlive (p3);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverEthernet' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
        [Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress p0)
        {
            // Static factory taking a java.net.InetAddress; p0 must be the Java InetAddress
            // wrapper, not a .NET IPAddress.
            if (id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ == IntPtr.Zero)
                id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverEthernet", "(Ljava/net/InetAddress;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // The InetAddress handle goes into the single JValue slot.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // The Java factory's result is wrapped as a DataManSystem with ownership of its local
            // reference.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverEthernet_Ljava_net_InetAddress_, __args), JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive (p0);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverEthernet' and count(parameter)=2 and parameter[1][@type='java.net.InetAddress'] and parameter[2][@type='android.os.Handler']]"
        [Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress p0, global::Android.OS.Handler p1)
        {
            // The InetAddress plus Handler overload uses a separate static ID field, keyed by its
            // full signature.
            if (id_createDataManSystemOverEthernet_Ljava_net_InetAddress_Landroid_os_Handler_ == IntPtr.Zero)
                id_createDataManSystemOverEthernet_Ljava_net_InetAddress_Landroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverEthernet", "(Ljava/net/InetAddress;Landroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // The address handle goes first and the Handler second, matching the Java parameter
            // order.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverEthernet_Ljava_net_InetAddress_Landroid_os_Handler_, __args), JniHandleOwnership.TransferLocalRef);
            // Both wrappers stay reachable until the Java call returns, because only their raw
            // handles were passed.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverEthernet' and count(parameter)=2 and parameter[1][@type='java.net.InetAddress'] and parameter[2][@type='int']]"
        [Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;I)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress p0, int p1)
        {
            // The overload with an int second parameter differs from the Handler overload only in
            // the signature letter "I", so each needs its own cached ID.
            if (id_createDataManSystemOverEthernet_Ljava_net_InetAddress_I == IntPtr.Zero)
                id_createDataManSystemOverEthernet_Ljava_net_InetAddress_I = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverEthernet", "(Ljava/net/InetAddress;I)Lcom/cognex/dataman/sdk/DataManSystem;");
            // The int p1 is copied by value into the second JValue.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverEthernet_Ljava_net_InetAddress_I, __args), JniHandleOwnership.TransferLocalRef);
            // Only the reference argument p0 needs KeepAlive; p1 is a primitive.
            GC.KeepAlive (p0);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverEthernet' and count(parameter)=3 and parameter[1][@type='java.net.InetAddress'] and parameter[2][@type='int'] and parameter[3][@type='android.os.Handler']]"
        [Register ("createDataManSystemOverEthernet", "(Ljava/net/InetAddress;ILandroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverEthernet (global::Java.Net.InetAddress p0, int p1, global::Android.OS.Handler p2)
        {
            // The three-argument Ethernet overload combines the address, the int and the Handler,
            // with its own cached ID.
            if (id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ILandroid_os_Handler_ == IntPtr.Zero)
                id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ILandroid_os_Handler_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverEthernet", "(Ljava/net/InetAddress;ILandroid/os/Handler;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // Three JValues are filled in Java parameter order: address, int, Handler.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverEthernet_Ljava_net_InetAddress_ILandroid_os_Handler_, __args), JniHandleOwnership.TransferLocalRef);
            // p0 and p2 are references kept alive across the call; the int p1 needs no keep-alive.
            GC.KeepAlive (p0);
            GC.KeepAlive (p2);
            return __ret;
        }

        /// <summary>
        /// The Obsolete attribute makes the compiler warn every caller of this USB factory. The
        /// call itself still goes through to the Java method unchanged.
        /// </summary>
        [global::System.Obsolete ("deprecated")]
        // Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='createDataManSystemOverUsb' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.hardware.usb.UsbDevice']]"
        [Register ("createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;)Lcom/cognex/dataman/sdk/DataManSystem;", "")]
        public static unsafe global::Com.Cognex.Dataman.Sdk.DataManSystem CreateDataManSystemOverUsb (global::Android.Content.Context p0, global::Android.Hardware.Usb.UsbDevice p1)
        {
            // Resolves the static ID for createDataManSystemOverUsb(Context, UsbDevice), cached
            // like the other factories.
            if (id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_ == IntPtr.Zero)
                id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_ = JNIEnv.GetStaticMethodID (class_ref, "createDataManSystemOverUsb", "(Landroid/content/Context;Landroid/hardware/usb/UsbDevice;)Lcom/cognex/dataman/sdk/DataManSystem;");
            // Two JValues carry the Context and the UsbDevice handles in that order.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            // The returned Java object is wrapped as a DataManSystem with TransferLocalRef.
            global::Com.Cognex.Dataman.Sdk.DataManSystem __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createDataManSystemOverUsb_Landroid_content_Context_Landroid_hardware_usb_UsbDevice_, __args), JniHandleOwnership.TransferLocalRef);
            // Both reference arguments are kept alive until the static call has returned.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
            return __ret;
        }

    }
}
