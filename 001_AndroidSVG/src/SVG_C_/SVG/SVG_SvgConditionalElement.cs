/*
 * Binds two nested Java SVG element types to managed peers so .NET code can read and write their
 * conditional attributes. Most of these cross the boundary as java.util.Set handles of strings;
 * RequiredExtensions crosses as a java.lang.String. Calls run both ways. A managed getter or
 * setter caches a Java method ID and invokes it through JNIEnv. A Java call into an overriding
 * managed subclass arrives through a static n_ callback, whose delegate is built lazily by the
 * Get...Handler named in the Register attribute. Each n_ callback finds the managed peer and goes
 * through the virtual property, so an override runs whichever side starts the call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Callenia.Androidsvg
{

    public partial class SVG
    {
        public partial class SvgConditionalContainer : global::Com.Callenia.Androidsvg.SVG.SvgElement, global::Com.Callenia.Androidsvg.SVG.ISvgConditional, global::Com.Callenia.Androidsvg.SVG.ISvgContainer
        {
            /// <summary>
            /// Connector named in the getter's Register attribute; the runtime asks it for the
            /// delegate that Java's getRequiredFeatures is routed to when a managed subclass
            /// overrides RequiredFeatures.
            /// </summary>
            private static Delegate GetGetRequiredFeaturesHandler()
            {
                // The delegate is built only on the first request and kept in a static field, so
                // every later registration gets the same wrapped delegate for
                // n_GetRequiredFeatures.
                if (cb_getRequiredFeatures == null)
                    cb_getRequiredFeatures = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFeatures);
                return cb_getRequiredFeatures;
            }

            /// <summary>
            /// Java-side entry point: the environment and the receiver arrive as raw pointers, and
            /// the returned IntPtr must be a JNI reference Java can take as the method's result.
            /// </summary>
            private static IntPtr n_GetRequiredFeatures(IntPtr jnienv, IntPtr native__this)
            {
                // DoNotTransfer because the receiver reference belongs to the JNI caller; the
                // managed peer is only looked up and does not take ownership of it.
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Reads through the virtual property, so a managed override supplies the set, then
                // converts it to a new local reference that becomes Java's return value.
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFeatures);
            }

            /// <summary>
            /// Connector for setRequiredFeatures, cached in its own static field in the same lazy
            /// way as the getter's delegate.
            /// </summary>
            private static Delegate GetSetRequiredFeatures_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFeatures_Ljava_util_Set_ == null)
                    cb_setRequiredFeatures_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFeatures_Ljava_util_Set_);
                return cb_setRequiredFeatures_Ljava_util_Set_;
            }

            /// <summary>
            /// Java passes the new set as native_p0; both it and the receiver are borrowed
            /// references, so neither is released here.
            /// </summary>
            private static void n_SetRequiredFeatures_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Wraps the incoming Java set as ICollection<string> without taking over the
                // caller's reference, then assigns it through the virtual setter so an override
                // sees it.
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFeatures = p0;
            }

            /// <summary>
            /// Presents Java's Set&lt;String&gt; as ICollection&lt;string&gt;; every read makes a
            /// fresh JNI call, and no managed copy is stored on this object.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFeatures
            {
                // Register ties the getter to the Java name and JNI signature and names the
                // connector that builds its callback delegate.
                [Register("getRequiredFeatures", "()Ljava/util/Set;", "GetGetRequiredFeaturesHandler")]
                get
                {
                    // The method ID is looked up once against class_ref and kept in a static;
                    // IntPtr.Zero means it has not been resolved yet.
                    if (id_getRequiredFeatures == IntPtr.Zero)
                        id_getRequiredFeatures = JNIEnv.GetMethodID(class_ref, "getRequiredFeatures", "()Ljava/util/Set;");
                    try
                    {

                        // For the exact bound type a normal virtual call is made. For a managed
                        // subclass the Java object dispatches back into managed overrides, so a
                        // virtual call could land in the override again; the nonvirtual call
                        // through ThresholdClass runs the Java implementation instead.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFeatures), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFeatures", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to setRequiredFeatures with a Set argument and a void
                // return.
                [Register ("setRequiredFeatures", "(Ljava/util/Set;)V", "GetSetRequiredFeatures_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFeatures_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFeatures_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFeatures", "(Ljava/util/Set;)V");
                    // The managed collection becomes a Java set local reference before the call;
                    // this setter owns that reference.
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        // Same dispatch choice as the getter: virtual for the exact bound type,
                        // nonvirtual through ThresholdClass when GetType() is a managed subclass.
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFeatures_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFeatures", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        // Runs in finally so the local reference is released even if the Java call
                        // throws; without it every assignment would leave a local reference in the
                        // current JNI frame.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Connector for getRequiredFonts, following the same lazy, cache-once pattern as the
            /// required-features handler.
            /// </summary>
            private static Delegate GetGetRequiredFontsHandler()
            {
                if (cb_getRequiredFonts == null)
                    cb_getRequiredFonts = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFonts);
                return cb_getRequiredFonts;
            }

            /// <summary>
            /// Returns the managed RequiredFonts value to Java as a new local set reference; the
            /// receiver is only borrowed.
            /// </summary>
            private static IntPtr n_GetRequiredFonts(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFonts);
            }

            /// <summary>
            /// Builds and caches the callback delegate for setRequiredFonts on first request.
            /// </summary>
            private static Delegate GetSetRequiredFonts_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFonts_Ljava_util_Set_ == null)
                    cb_setRequiredFonts_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFonts_Ljava_util_Set_);
                return cb_setRequiredFonts_Ljava_util_Set_;
            }

            /// <summary>
            /// Converts the borrowed Java set argument to ICollection&lt;string&gt; and assigns it
            /// through the virtual RequiredFonts setter.
            /// </summary>
            private static void n_SetRequiredFonts_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFonts = p0;
            }

            /// <summary>
            /// Required fonts as a string collection, read and written through Java with the same
            /// dispatch rules as RequiredFeatures.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFonts
            {
                [Register("getRequiredFonts", "()Ljava/util/Set;", "GetGetRequiredFontsHandler")]
                get
                {
                    // Resolved once per process and reused; only the nonvirtual branch looks its
                    // method ID up again on each call.
                    if (id_getRequiredFonts == IntPtr.Zero)
                        id_getRequiredFonts = JNIEnv.GetMethodID(class_ref, "getRequiredFonts", "()Ljava/util/Set;");
                    try
                    {

                        // Virtual call for the exact type, nonvirtual through ThresholdClass for a
                        // managed subclass, which keeps a managed override from calling itself.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFonts), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFonts", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to Java's setRequiredFonts taking a Set.
                [Register ("setRequiredFonts", "(Ljava/util/Set;)V", "GetSetRequiredFonts_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFonts_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFonts_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFonts", "(Ljava/util/Set;)V");
                    // The collection is copied into a Java set local reference that is freed after
                    // the call below.
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFonts_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFonts", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        // Released whether or not the Java call succeeds.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Connector for getRequiredFormats, cached the same way as the others.
            /// </summary>
            private static Delegate GetGetRequiredFormatsHandler()
            {
                if (cb_getRequiredFormats == null)
                    cb_getRequiredFormats = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFormats);
                return cb_getRequiredFormats;
            }

            /// <summary>
            /// Gives Java the managed RequiredFormats value as a new local set reference.
            /// </summary>
            private static IntPtr n_GetRequiredFormats(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFormats);
            }

            /// <summary>
            /// Lazily creates and keeps the callback delegate for setRequiredFormats.
            /// </summary>
            private static Delegate GetSetRequiredFormats_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFormats_Ljava_util_Set_ == null)
                    cb_setRequiredFormats_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFormats_Ljava_util_Set_);
                return cb_setRequiredFormats_Ljava_util_Set_;
            }

            /// <summary>
            /// Borrowed set argument from Java is wrapped and passed to the virtual RequiredFormats
            /// setter.
            /// </summary>
            private static void n_SetRequiredFormats_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFormats = p0;
            }

            /// <summary>
            /// Required formats as a string collection, going through the Java getter and setter
            /// with the usual threshold dispatch.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFormats
            {
                [Register("getRequiredFormats", "()Ljava/util/Set;", "GetGetRequiredFormatsHandler")]
                get
                {
                    if (id_getRequiredFormats == IntPtr.Zero)
                        id_getRequiredFormats = JNIEnv.GetMethodID(class_ref, "getRequiredFormats", "()Ljava/util/Set;");
                    try
                    {

                        // Picks virtual or nonvirtual dispatch by comparing the runtime type with
                        // ThresholdType.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFormats), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFormats", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to Java's setRequiredFormats taking a Set.
                [Register ("setRequiredFormats", "(Ljava/util/Set;)V", "GetSetRequiredFormats_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFormats_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFormats_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFormats", "(Ljava/util/Set;)V");
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFormats_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFormats", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        // Frees the temporary Java set made from the assigned value.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Connector for getSystemLanguage, built once and cached in a static.
            /// </summary>
            private static Delegate GetGetSystemLanguageHandler()
            {
                if (cb_getSystemLanguage == null)
                    cb_getSystemLanguage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSystemLanguage);
                return cb_getSystemLanguage;
            }

            /// <summary>
            /// Returns the managed SystemLanguage value to Java as a new local set reference.
            /// </summary>
            private static IntPtr n_GetSystemLanguage(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.SystemLanguage);
            }

            /// <summary>
            /// Lazily creates and keeps the callback delegate for setSystemLanguage.
            /// </summary>
            private static Delegate GetSetSystemLanguage_Ljava_util_Set_Handler()
            {
                if (cb_setSystemLanguage_Ljava_util_Set_ == null)
                    cb_setSystemLanguage_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSystemLanguage_Ljava_util_Set_);
                return cb_setSystemLanguage_Ljava_util_Set_;
            }

            /// <summary>
            /// Wraps the borrowed Java set and assigns it through the virtual SystemLanguage
            /// setter.
            /// </summary>
            private static void n_SetSystemLanguage_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.SystemLanguage = p0;
            }

            /// <summary>
            /// System languages as a string collection, passed to and from Java as a Set.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> SystemLanguage
            {
                [Register("getSystemLanguage", "()Ljava/util/Set;", "GetGetSystemLanguageHandler")]
                get
                {
                    if (id_getSystemLanguage == IntPtr.Zero)
                        id_getSystemLanguage = JNIEnv.GetMethodID(class_ref, "getSystemLanguage", "()Ljava/util/Set;");
                    try
                    {

                        // Virtual call only when the runtime type equals ThresholdType; subclasses
                        // take the nonvirtual path to reach the Java implementation.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getSystemLanguage), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSystemLanguage", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to Java's setSystemLanguage taking a Set.
                [Register ("setSystemLanguage", "(Ljava/util/Set;)V", "GetSetSystemLanguage_Ljava_util_Set_Handler")]
                set {
                    if (id_setSystemLanguage_Ljava_util_Set_ == IntPtr.Zero)
                        id_setSystemLanguage_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setSystemLanguage", "(Ljava/util/Set;)V");
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setSystemLanguage_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSystemLanguage", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        // Releases the temporary local reference made for the assigned value.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            #region Exposed managed methods

            /// <summary>
            /// Connector for Java's addChild, letting a managed subclass receive children added
            /// from the Java side.
            /// </summary>
            private static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler()
            {
                if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
                    cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
                return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
            }

            /// <summary>
            /// Java callback carrying the child object as native_p0.
            /// </summary>
            private static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The child's peer is found or created from its handle with DoNotTransfer, since
                // Java keeps its reference to the argument.
                global::Com.Callenia.Androidsvg.SVG.SvgObject p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject>(native_p0, JniHandleOwnership.DoNotTransfer);
                // Virtual call, so an AddChild override in a managed subclass receives the child.
                __this.AddChild(p0);
            }

            #endregion
        }

        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$SvgConditionalElement", DoNotGenerateAcw = true)]
        protected internal partial class SvgConditionalElement : global::Com.Callenia.Androidsvg.SVG.SvgElement, global::Com.Callenia.Androidsvg.SVG.ISvgConditional
        {
            /// <summary>
            /// Holds the Java class reference once FindClass has resolved it; `new` hides the base
            /// class's field so this type tracks its own Java class.
            /// </summary>
            internal static new IntPtr java_class_handle;
            /// <summary>
            /// Hides the inherited class_ref so method IDs in this class are looked up against the
            /// SvgConditionalElement Java class.
            /// </summary>
            internal static new IntPtr class_ref
            {
                get
                {
                    // Resolves the class by its JNI name on first use and reuses the stored handle
                    // afterwards through the ref argument.
                    return JNIEnv.FindClass("com/callenia/androidsvg/SVG$SvgConditionalElement", ref java_class_handle);
                }
            }

            /// <summary>
            /// Class used for nonvirtual calls when the runtime type is a managed subclass.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            /// <summary>
            /// Compared with GetType() in each accessor to choose virtual or nonvirtual dispatch.
            /// </summary>
            protected override global::System.Type ThresholdType
            {
                get { return typeof ( SvgConditionalElement ) ; }
            }

            /// <summary>
            /// Used when an existing Java object is wrapped; transfer says whether this peer takes
            /// over the given reference.
            /// </summary>
            protected SvgConditionalElement(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Cached method ID of the Java no-argument constructor, used only when the exact type
            /// SvgConditionalElement is created.
            /// </summary>
            private static IntPtr id_ctor;
            /// <summary>
            /// Register records the Java constructor signature ()V for this managed constructor.
            /// </summary>
            [Android.Runtime.Register(".ctor", "()V", "")]
            protected SvgConditionalElement() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero Handle means a Java object is already bound to this peer, so no second
                // Java object is created.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    // A managed subclass needs an instance of its own Java type so that Java calls
                    // can dispatch to its overrides, so the Java class is taken from GetType()
                    // rather than class_ref.
                    if (GetType() != typeof(SvgConditionalElement))
                    {
                        // TransferLocalRef hands the new local reference to the peer, which takes
                        // ownership of it.
                        SetHandle(
                            JNIEnv.StartCreateInstance(GetType(), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                        // Runs the Java constructor on the already-allocated object, so the handle
                        // is set on the peer before that constructor runs.
                        JNIEnv.FinishCreateInstance(Handle, "()V");
                        return;
                    }
                    // The constructor ID is looked up against class_ref only once.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
                    // Allocates an object of the bound Java class and binds it to this peer, which
                    // takes ownership of the reference.
                    SetHandle(
                        JNIEnv.StartCreateInstance(class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                    // Completes construction by invoking the cached ()V constructor on the new
                    // object.
                    JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
                }
                finally
                {
                }
            }


            /// <summary>
            /// Callback delegate for getRequiredExtensions, filled on first request by the handler
            /// below.
            /// </summary>
            private static Delegate cb_getRequiredExtensions;

            /// <summary>
            /// Connector named by the RequiredExtensions getter's Register attribute.
            /// </summary>
            private static Delegate GetGetRequiredExtensionsHandler()
            {
                if (cb_getRequiredExtensions == null)
                    cb_getRequiredExtensions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredExtensions);
                return cb_getRequiredExtensions;
            }

            /// <summary>
            /// Java-side entry point that returns the managed RequiredExtensions value as a Java
            /// string.
            /// </summary>
            private static IntPtr n_GetRequiredExtensions(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // NewString creates a local reference that becomes the JNI return value.
                return JNIEnv.NewString(__this.RequiredExtensions);
            }

            /// <summary>
            /// Callback delegate for setRequiredExtensions, built lazily like the getter's.
            /// </summary>
            private static Delegate cb_setRequiredExtensions_Ljava_lang_String_;
            /// <summary>
            /// Method ID for getRequiredExtensions; IntPtr.Zero until the getter first runs.
            /// </summary>
            private static IntPtr id_getRequiredExtensions;
            /// <summary>
            /// Method ID for setRequiredExtensions; IntPtr.Zero until the setter first runs.
            /// </summary>
            private static IntPtr id_setRequiredExtensions_Ljava_lang_String_;

            /// <summary>
            /// Builds and caches the delegate that Java's setRequiredExtensions reaches in a
            /// managed subclass.
            /// </summary>
            private static Delegate GetSetRequiredExtensions_Ljava_lang_String_Handler()
            {
                if (cb_setRequiredExtensions_Ljava_lang_String_ == null)
                    cb_setRequiredExtensions_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredExtensions_Ljava_lang_String_);
                return cb_setRequiredExtensions_Ljava_lang_String_;
            }

            /// <summary>
            /// Receives the new value from Java as a string reference.
            /// </summary>
            private static void n_SetRequiredExtensions_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // Reads the Java string into a managed string without taking ownership of the
                // caller's reference.
                string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
                // Assigns through the virtual setter so a managed override sees the value.
                __this.RequiredExtensions = p0;
            }

            /// <summary>
            /// Unlike the other conditional attributes here, extensions are exchanged as one string
            /// rather than a set.
            /// </summary>
            public virtual unsafe string RequiredExtensions
            {
                [Android.Runtime.Register("getRequiredExtensions", "()Ljava/lang/String;", "GetGetRequiredExtensionsHandler")]
                get
                {
                    // Looked up once against this class's class_ref and reused.
                    if (id_getRequiredExtensions == IntPtr.Zero)
                        id_getRequiredExtensions = JNIEnv.GetMethodID(class_ref, "getRequiredExtensions", "()Ljava/lang/String;");
                    try
                    {

                        // Virtual call for the exact type; a managed subclass calls the Java
                        // implementation nonvirtually through ThresholdClass. TransferLocalRef
                        // lets GetString release the returned reference.
                        if (GetType() == ThresholdType)
                            return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getRequiredExtensions), JniHandleOwnership.TransferLocalRef);
                        else
                            return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredExtensions", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to Java's setRequiredExtensions taking a String.
                [Register ("setRequiredExtensions", "(Ljava/lang/String;)V", "GetSetRequiredExtensions_Ljava_lang_String_Handler")]
                set {
                    if (id_setRequiredExtensions_Ljava_lang_String_ == IntPtr.Zero)
                        id_setRequiredExtensions_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setRequiredExtensions", "(Ljava/lang/String;)V");
                    // A new Java string is made for each assignment and freed in the finally
                    // block.
                    IntPtr native_value = JNIEnv.NewString (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredExtensions_Ljava_lang_String_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredExtensions", "(Ljava/lang/String;)V"), new JValue (native_value));
                    } finally {
                        // Releases the temporary string reference even if the Java call throws.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Callback delegate for the element's getRequiredFeatures, cached by the handler
            /// below.
            /// </summary>
            private static Delegate cb_getRequiredFeatures;

            /// <summary>
            /// Connector named in the element's RequiredFeatures getter attribute.
            /// </summary>
            private static Delegate GetGetRequiredFeaturesHandler()
            {
                if (cb_getRequiredFeatures == null)
                    cb_getRequiredFeatures = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFeatures);
                return cb_getRequiredFeatures;
            }

            /// <summary>
            /// Returns the element's managed RequiredFeatures value to Java as a new local set
            /// reference.
            /// </summary>
            private static IntPtr n_GetRequiredFeatures(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFeatures);
            }

            /// <summary>
            /// Callback delegate for the element's setRequiredFeatures.
            /// </summary>
            private static Delegate cb_setRequiredFeatures_Ljava_util_Set_;
            /// <summary>
            /// Method IDs for the RequiredFeatures getter and setter, resolved against this class
            /// on first use.
            /// </summary>
            private static IntPtr id_getRequiredFeatures;
            private static IntPtr id_setRequiredFeatures_Ljava_util_Set_;

            private static Delegate GetSetRequiredFeatures_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFeatures_Ljava_util_Set_ == null)
                    cb_setRequiredFeatures_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFeatures_Ljava_util_Set_);
                return cb_setRequiredFeatures_Ljava_util_Set_;
            }

            /// <summary>
            /// Wraps the borrowed Java set and assigns it through the virtual RequiredFeatures
            /// setter.
            /// </summary>
            private static void n_SetRequiredFeatures_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFeatures = p0;
            }

            /// <summary>
            /// Required features on the element, exchanged with Java as a Set of strings.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFeatures
            {
                [Android.Runtime.Register("getRequiredFeatures", "()Ljava/util/Set;", "GetGetRequiredFeaturesHandler")]
                get
                {
                    if (id_getRequiredFeatures == IntPtr.Zero)
                        id_getRequiredFeatures = JNIEnv.GetMethodID(class_ref, "getRequiredFeatures", "()Ljava/util/Set;");
                    try
                    {

                        // Dispatch depends on whether GetType() is exactly SvgConditionalElement
                        // or a managed subclass.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFeatures), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFeatures", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                // Register maps the setter to Java's setRequiredFeatures taking a Set.
                [Register ("setRequiredFeatures", "(Ljava/util/Set;)V", "GetSetRequiredFeatures_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFeatures_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFeatures_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFeatures", "(Ljava/util/Set;)V");
                    // Converts the assigned collection into a Java set local reference owned by
                    // this setter.
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFeatures_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFeatures", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        // Frees the temporary set reference after the call, on success or failure.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Callback delegate for the element's getRequiredFonts.
            /// </summary>
            private static Delegate cb_getRequiredFonts;

            private static Delegate GetGetRequiredFontsHandler()
            {
                if (cb_getRequiredFonts == null)
                    cb_getRequiredFonts = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFonts);
                return cb_getRequiredFonts;
            }

            /// <summary>
            /// Sends the managed RequiredFonts value to Java as a new local set reference.
            /// </summary>
            private static IntPtr n_GetRequiredFonts(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFonts);
            }

            /// <summary>
            /// Callback delegate and method IDs used by the element's RequiredFonts accessors; each
            /// is filled on first use.
            /// </summary>
            private static Delegate cb_setRequiredFonts_Ljava_util_Set_;
            private static IntPtr id_getRequiredFonts;
            private static IntPtr id_setRequiredFonts_Ljava_util_Set_;

            private static Delegate GetSetRequiredFonts_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFonts_Ljava_util_Set_ == null)
                    cb_setRequiredFonts_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFonts_Ljava_util_Set_);
                return cb_setRequiredFonts_Ljava_util_Set_;
            }

            /// <summary>
            /// Wraps the borrowed set and assigns it through the virtual RequiredFonts setter.
            /// </summary>
            private static void n_SetRequiredFonts_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFonts = p0;
            }

            /// <summary>
            /// Required fonts on the element, read and written through the Java accessors.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFonts
            {
                [Android.Runtime.Register("getRequiredFonts", "()Ljava/util/Set;", "GetGetRequiredFontsHandler")]
                get
                {
                    if (id_getRequiredFonts == IntPtr.Zero)
                        id_getRequiredFonts = JNIEnv.GetMethodID(class_ref, "getRequiredFonts", "()Ljava/util/Set;");
                    try
                    {

                        // Virtual call for the exact type, nonvirtual through ThresholdClass for
                        // subclasses.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFonts), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFonts", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                [Register ("setRequiredFonts", "(Ljava/util/Set;)V", "GetSetRequiredFonts_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFonts_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFonts_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFonts", "(Ljava/util/Set;)V");
                    // Temporary Java set for the assigned value, released in the finally block.
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFonts_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFonts", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Callback delegate for the element's getRequiredFormats.
            /// </summary>
            private static Delegate cb_getRequiredFormats;

            private static Delegate GetGetRequiredFormatsHandler()
            {
                if (cb_getRequiredFormats == null)
                    cb_getRequiredFormats = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRequiredFormats);
                return cb_getRequiredFormats;
            }

            /// <summary>
            /// Returns the managed RequiredFormats value to Java as a new local set reference.
            /// </summary>
            private static IntPtr n_GetRequiredFormats(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.RequiredFormats);
            }

            /// <summary>
            /// Callback delegate and method IDs used by the element's RequiredFormats accessors;
            /// each is filled on first use.
            /// </summary>
            private static Delegate cb_setRequiredFormats_Ljava_util_Set_;
            private static IntPtr id_getRequiredFormats;
            private static IntPtr id_setRequiredFormats_Ljava_util_Set_;

            private static Delegate GetSetRequiredFormats_Ljava_util_Set_Handler()
            {
                if (cb_setRequiredFormats_Ljava_util_Set_ == null)
                    cb_setRequiredFormats_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetRequiredFormats_Ljava_util_Set_);
                return cb_setRequiredFormats_Ljava_util_Set_;
            }

            /// <summary>
            /// Wraps the borrowed set and assigns it through the virtual RequiredFormats setter.
            /// </summary>
            private static void n_SetRequiredFormats_Ljava_util_Set_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::System.Collections.Generic.ICollection<string> p0 = JavaSet<string>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.RequiredFormats = p0;
            }

            /// <summary>
            /// Required formats on the element as a string collection backed by Java calls.
            /// </summary>
            public virtual unsafe global::System.Collections.Generic.ICollection<string> RequiredFormats
            {
                [Android.Runtime.Register("getRequiredFormats", "()Ljava/util/Set;", "GetGetRequiredFormatsHandler")]
                get
                {
                    if (id_getRequiredFormats == IntPtr.Zero)
                        id_getRequiredFormats = JNIEnv.GetMethodID(class_ref, "getRequiredFormats", "()Ljava/util/Set;");
                    try
                    {

                        // Virtual or nonvirtual dispatch, chosen by comparing the runtime type
                        // with ThresholdType.
                        if (GetType() == ThresholdType)
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getRequiredFormats), JniHandleOwnership.TransferLocalRef);
                        else
                            return JavaSet<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRequiredFormats", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
                [Register ("setRequiredFormats", "(Ljava/util/Set;)V", "GetSetRequiredFormats_Ljava_util_Set_Handler")]
                set {
                    if (id_setRequiredFormats_Ljava_util_Set_ == IntPtr.Zero)
                        id_setRequiredFormats_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setRequiredFormats", "(Ljava/util/Set;)V");
                    // Temporary Java set for the assigned value, freed after the call.
                    IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
                    try {
                        if (GetType () == ThresholdType)
                            JNIEnv.CallVoidMethod (Handle, id_setRequiredFormats_Ljava_util_Set_, new JValue (native_value));
                        else
                            JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequiredFormats", "(Ljava/util/Set;)V"), new JValue (native_value));
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            /// <summary>
            /// Callback delegate for the element's getSystemLanguage, filled on first request.
            /// </summary>
            private static Delegate cb_getSystemLanguage;

            private static Delegate GetGetSystemLanguageHandler()
            {
                if (cb_getSystemLanguage == null)
                    cb_getSystemLanguage = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSystemLanguage);
                return cb_getSystemLanguage;
            }

            /// <summary>
            /// Returns the managed SystemLanguage value to Java as a new local set reference.
            /// </summary>
            private static IntPtr n_GetSystemLanguage(IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JavaSet<string>.ToLocalJniHandle(__this.SystemLanguage);
            }

            /// <summary>
            /// Callback delegate for the element's setSystemLanguage.
            /// </summary>
            private static Delegate cb_setSystemLanguage_Ljava_util_Set_;
            /// <summary>
            /// Method ID for the element's getSystemLanguage; IntPtr.Zero until looked up.
            /// </summary>
            private static IntPtr id_getSystemLanguage;
            /// <summary>
            /// Method ID for the element's setSystemLanguage; IntPtr.Zero until looked up.
            /// </summary>
            private static IntPtr id_setSystemLanguage_Ljava_util_Set_;
        }
    }
}
