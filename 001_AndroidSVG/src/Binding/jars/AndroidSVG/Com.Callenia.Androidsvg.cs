/*
 * Lets .NET code read and write fields of, construct, and call methods on Java objects from the
 * com.callenia.androidsvg SVG model through JNI handles. Each wrapper class finds its Java class
 * once and keeps a global class reference. It looks up field and method IDs the first time they
 * are needed and keeps them in static slots that every instance of that wrapper shares. Calls from
 * .NET go through JNIEnv. Calls from Java reach static n_ callbacks, whose delegates are built by
 * Get…Handler methods named as connectors in Register attributes. Invoker classes wrap Java
 * objects whose declared type is abstract or an interface.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Callenia.Androidsvg
{
    public partial class SVG : global::Java.Lang.Object
    {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GraphicsElement']"
        protected internal abstract partial class GraphicsElement : global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement, global::Com.Callenia.Androidsvg.SVG.IHasTransform
        {
            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GraphicsElement']/constructor[count(parameter)=0]"
            [Register (".ctor", "()V", "")]
            protected GraphicsElement () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero handle means a Java peer already exists, for example when Java
                // activated this object, so no second Java instance may be created.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // When the runtime type is a managed subclass, the Java instance must be built
                    // from that subclass's own Java type so that Java calls reach the managed
                    // overrides; building plain SVG$GraphicsElement here would lose them.
                    if (GetType () != typeof (GraphicsElement)) {
                        // Java construction is split into start and finish so the managed handle
                        // is set before the Java constructor body runs and can call back into
                        // .NET.
                        SetHandle (
                                JNIEnv.StartCreateInstance (GetType (), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                        // Finishes running the no-argument constructor selected by the "()V"
                        // signature on the object whose handle was just set.
                        JNIEnv.FinishCreateInstance (Handle, "()V");
                        return;
                    }

                    // The constructor ID is looked up once and then reused from the static slot by
                    // every later construction of this exact type.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                    // TransferLocalRef gives the wrapper ownership of the local reference returned
                    // by StartCreateInstance.
                    SetHandle (
                            JNIEnv.StartCreateInstance (class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
                } finally {
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GraphicsElement']/field[@name='transform']"
            [Register ("transform")]
            public global::Android.Graphics.Matrix Transform {
                // Reads the Java field directly, so no Java getter runs. The field ID is looked up
                // on first use and then shared by all instances.
                get {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, transform_jfieldId);
                    // TransferLocalRef lets the returned Matrix wrapper take over the local
                    // reference from GetObjectField, so the getter does not free it itself.
                    return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Writes the Java field directly and bypasses any Java setTransform logic.
                set {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    // Makes a local JNI reference for the value that lasts only for this call.
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, transform_jfieldId, native_value);
                    } finally {
                        // The local reference is deleted even when SetField throws, so repeated
                        // writes do not build up local references in the JNI frame.
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            internal static IntPtr class_ref {
                // FindClass stores the class handle in java_class_handle on the first lookup and
                // returns that stored handle on later calls.
                get { return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$GraphicsElement", ref java_class_handle); }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType let method wrappers tell a direct instance of this
            /// wrapper apart from a managed subclass.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override System.Type ThresholdType {
                get { return typeof (GraphicsElement); }
            }

#pragma warning disable 0169
            /// <summary>
            /// The connector for setTransform. It builds the delegate around n_SetTransform… on the
            /// first call and returns the same cached delegate afterwards.
            /// </summary>
            static Delegate GetSetTransform_Landroid_graphics_Matrix_Handler ()
            {
                if (cb_setTransform_Landroid_graphics_Matrix_ == null)
                    cb_setTransform_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransform_Landroid_graphics_Matrix_);
                return cb_setTransform_Landroid_graphics_Matrix_;
            }

            /// <summary>
            /// Java calls this when it invokes setTransform on an object backed by a managed
            /// subclass. The arguments are raw JNI handles.
            /// </summary>
            static void n_SetTransform_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // DoNotTransfer is used because these references belong to the caller's JNI frame.
                // The wrapper must not delete them.
                global::Com.Callenia.Androidsvg.SVG.GraphicsElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.GraphicsElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Graphics.Matrix? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
                // A null Java matrix reaches SetTransform as null.
                __this.SetTransform (p0);
            }
#pragma warning restore 0169
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GraphicsElement']"
        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$GraphicsElement", DoNotGenerateAcw=true)]
        internal class GraphicsElementInvoker : global::Com.Callenia.Androidsvg.SVG.GraphicsElement {
            /// <summary>
            /// Wraps an existing Java object whose concrete Java class has no managed subclass, so
            /// the abstract GraphicsElement can still be handed back to .NET.
            /// </summary>
            public GraphicsElementInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
            {
            }
            /// <summary>
            /// Returning the invoker's own type makes GetType() equal ThresholdType, so calls on
            /// wrapped objects take the ordinary virtual path.
            /// </summary>
            protected override System.Type ThresholdType {
                get { return typeof (GraphicsElementInvoker); }
            }
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Group']"
        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$Group", DoNotGenerateAcw=true)]
        protected internal partial class Group : global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer, global::Com.Callenia.Androidsvg.SVG.IHasTransform
        {
            /// <summary>
            /// Field ID for Group.transform, filled on the first Transform access.
            /// </summary>
            static IntPtr transform_jfieldId;
            /// <summary>
            /// Global class handle that class_ref fills.
            /// </summary>
            internal static IntPtr java_class_handle;
            /// <summary>
            /// Constructor ID for "()V", kept once found.
            /// </summary>
            static IntPtr id_ctor;
            static IntPtr id_setTransform_Landroid_graphics_Matrix_;

            /// <summary>
            /// Used when .NET wraps a Java object that already exists; ownership of javaReference
            /// follows transfer.
            /// </summary>
            protected Group (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Group']/constructor[count(parameter)=0]"
            [Register (".ctor", "()V", "")]
            protected Group () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Skips construction when a Java peer is already attached to this object.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // Managed subclasses of Group get a Java instance of their own Java type
                    // rather than SVG$Group.
                    if (GetType () != typeof (Group)) {
                        SetHandle (
                                JNIEnv.StartCreateInstance (GetType (), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (Handle, "()V");
                        return;
                    }

                    // Plain Group instances reuse the cached constructor ID on class_ref.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                    SetHandle (
                            JNIEnv.StartCreateInstance (class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
                } finally {
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Group']/field[@name='transform']"
            [Register ("transform")]
            public global::Android.Graphics.Matrix Transform {
                // Same direct field read as GraphicsElement.Transform, but the ID is resolved
                // against SVG$Group.
                get {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, transform_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Writes through the field and frees the temporary local reference in the finally
                // block.
                set {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, transform_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            internal static IntPtr class_ref {
                // Resolves the nested Java class SVG$Group. The '$' marks a nested class in the
                // JNI name.
                get { return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Group", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override System.Type ThresholdType {
                get { return typeof (Group); }
            }

#pragma warning disable 0169
            /// <summary>
            /// Cached once, then returned on every later lookup of the setTransform connector.
            /// </summary>
            static Delegate GetSetTransform_Landroid_graphics_Matrix_Handler ()
            {
                if (cb_setTransform_Landroid_graphics_Matrix_ == null)
                    cb_setTransform_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransform_Landroid_graphics_Matrix_);
                return cb_setTransform_Landroid_graphics_Matrix_;
            }

            /// <summary>
            /// Java's entry point for setTransform on a managed Group subclass. It passes the
            /// matrix on to the managed SetTransform.
            /// </summary>
            static void n_SetTransform_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.Group __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Group> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Graphics.Matrix? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.SetTransform (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Backing slot for the delegate built by
            /// GetSetTransform_Landroid_graphics_Matrix_Handler. It stays null until that method
            /// first runs.
            /// </summary>
            static Delegate cb_setTransform_Landroid_graphics_Matrix_;
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.HasTransform']"
        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$HasTransform", DoNotGenerateAcw=true)]
        internal partial class IHasTransformInvoker : global::Java.Lang.Object, IHasTransform {

            /// <summary>
            /// Found once when the type is first used. Validate checks every handle against this
            /// class.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/callenia/androidsvg/SVG$HasTransform");

            /// <summary>
            /// Returns the runtime class of the wrapped object, not the interface class, because an
            /// interface has no implementation to call.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IHasTransformInvoker); }
            }

            /// <summary>
            /// A global reference owned by this instance. The constructor creates it and Dispose
            /// deletes it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Hides the inherited static GetObject so callers get an IHasTransform back.
            /// </summary>
            public static new IHasTransform GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.IHasTransform> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, so a handle to an object that does not implement
            /// SVG$HasTransform is rejected before any wrapper state is set up.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                // The message names the actual Java class and the expected type, for example a
                // plain java.lang.Object would be reported as that class name.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                                JNIEnv.GetClassNameFromInstance (handle), "com.callenia.androidsvg.SVG.HasTransform"));
                return handle;
            }

            /// <summary>
            /// Deletes the per-instance global class reference before the base disposes the object
            /// handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                // Zeroing the field makes a second Dispose skip the delete and not free the same
                // global reference twice.
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// The handle is validated first, then the object's class is turned from a local
            /// reference into a global one so it outlives the current JNI frame.
            /// </summary>
            public IHasTransformInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                // Only the global reference is kept, so the local one from GetObjectClass is freed
                // at once.
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Delegate slot for the interface's setTransform callback. It is filled on first use
            /// by the handler below.
            /// </summary>
            static Delegate cb_setTransform_Landroid_graphics_Matrix_;
#pragma warning disable 0169
            static Delegate GetSetTransform_Landroid_graphics_Matrix_Handler ()
            {
                if (cb_setTransform_Landroid_graphics_Matrix_ == null)
                    cb_setTransform_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransform_Landroid_graphics_Matrix_);
                return cb_setTransform_Landroid_graphics_Matrix_;
            }

            /// <summary>
            /// Java calls this with a HasTransform implementation. The call is passed to the
            /// managed interface method, whichever wrapper implements it.
            /// </summary>
            static void n_SetTransform_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.IHasTransform __this = global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.IHasTransform> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Graphics.Matrix? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.SetTransform (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance field, unlike the static ID slots in the class wrappers above.
            /// </summary>
            IntPtr id_setTransform_Landroid_graphics_Matrix_;
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']"
        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$Image", DoNotGenerateAcw=true)]
        protected internal partial class Image : global::Com.Callenia.Androidsvg.SVG.SvgPreserveAspectRatioContainer, global::Com.Callenia.Androidsvg.SVG.IHasTransform
        {
            /// <summary>
            /// Field IDs for the six Image fields, each looked up once on first access to its
            /// property and shared by all Image instances.
            /// </summary>
            static IntPtr height_jfieldId;
            static IntPtr href_jfieldId;
            static IntPtr transform_jfieldId;
            static IntPtr width_jfieldId;
            static IntPtr x_jfieldId;
            static IntPtr y_jfieldId;
            /// <summary>
            /// Global class handle for SVG$Image, set by class_ref.
            /// </summary>
            internal static IntPtr java_class_handle;
            static IntPtr id_ctor;
            static IntPtr id_setTransform_Landroid_graphics_Matrix_;

            /// <summary>
            /// Wraps an existing Java Image. No Java constructor runs.
            /// </summary>
            protected Image (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            // Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/constructor[count(parameter)=0]"
            [Register (".ctor", "()V", "")]
            protected Image () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // An already attached Java peer means construction must stop here.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // Subclass path: creates the Java peer from the managed subclass's own Java
                    // type.
                    if (GetType () != typeof (Image)) {
                        SetHandle (
                                JNIEnv.StartCreateInstance (GetType (), "()V"),
                                JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (Handle, "()V");
                        return;
                    }

                    // Direct path for Image itself, using the cached no-argument constructor ID.
                    if (id_ctor == IntPtr.Zero)
                        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                    SetHandle (
                            JNIEnv.StartCreateInstance (class_ref, id_ctor),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
                } finally {
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='height']"
            [Register ("height")]
            public global::Com.Callenia.Androidsvg.SVG.Length? Height {
                // Reads the Java height field, declared as SVG$Length. A null Java field comes
                // back as null.
                get {
                    if (height_jfieldId == IntPtr.Zero)
                        height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, height_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Sets the Java height field to the given Length's Java object via a short-lived
                // local reference.
                set {
                    if (height_jfieldId == IntPtr.Zero)
                        height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, height_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='href']"
            [Register ("href")]
            public string? Href {
                // The Java string is copied into a .NET string, and the local reference is handed
                // to GetString to release.
                get {
                    if (href_jfieldId == IntPtr.Zero)
                        href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, href_jfieldId);
                    return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // A new Java string is built from value for each write and released after the
                // field holds it.
                set {
                    if (href_jfieldId == IntPtr.Zero)
                        href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
                    IntPtr native_value = JNIEnv.NewString (value);
                    try {
                        JNIEnv.SetField (Handle, href_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='transform']"
            [Register ("transform")]
            public global::Android.Graphics.Matrix? Transform {
                // Same direct read of a transform field, here on SVG$Image. The nullable result
                // reflects that the Java field may be unset.
                get {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, transform_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                set {
                    if (transform_jfieldId == IntPtr.Zero)
                        transform_jfieldId = JNIEnv.GetFieldID (class_ref, "transform", "Landroid/graphics/Matrix;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, transform_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='width']"
            [Register ("width")]
            public global::Com.Callenia.Androidsvg.SVG.Length? Width {
                // Width is read from the Java width field, so changes on the Java side are seen on
                // every access.
                get {
                    if (width_jfieldId == IntPtr.Zero)
                        width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Each write makes a new local reference and deletes it in the finally block, so
                // nothing is kept between calls.
                set {
                    if (width_jfieldId == IntPtr.Zero)
                        width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, width_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='x']"
            [Register ("x")]
            public global::Com.Callenia.Androidsvg.SVG.Length? X {
                // Reads the x field as an SVG$Length wrapper.
                get {
                    if (x_jfieldId == IntPtr.Zero)
                        x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Writes the x field.
                set {
                    if (x_jfieldId == IntPtr.Zero)
                        x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, x_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Image']/field[@name='y']"
            [Register ("y")]
            public global::Com.Callenia.Androidsvg.SVG.Length? Y {
                // Reads the y field as an SVG$Length wrapper.
                get {
                    if (y_jfieldId == IntPtr.Zero)
                        y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
                    return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
                }
                // Writes the y field. The temporary reference is released after the write.
                set {
                    if (y_jfieldId == IntPtr.Zero)
                        y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
                    IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                    try {
                        JNIEnv.SetField (Handle, y_jfieldId, native_value);
                    } finally {
                        JNIEnv.DeleteLocalRef (native_value);
                    }
                }
            }

            internal static IntPtr class_ref {
                // Resolves SVG$Image once and caches it in java_class_handle.
                get { return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Image", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// Image wrappers compare GetType() against this to choose virtual or non-virtual
            /// dispatch.
            /// </summary>
            protected override System.Type ThresholdType {
                get { return typeof (Image); }
            }

#pragma warning disable 0169
            /// <summary>
            /// Connector for Java calls of setTransform on managed Image subclasses.
            /// </summary>
            static Delegate GetSetTransform_Landroid_graphics_Matrix_Handler ()
            {
                if (cb_setTransform_Landroid_graphics_Matrix_ == null)
                    cb_setTransform_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTransform_Landroid_graphics_Matrix_);
                return cb_setTransform_Landroid_graphics_Matrix_;
            }

            /// <summary>
            /// Turns the Java Image and Matrix handles into wrappers without taking ownership, then
            /// calls SetTransform.
            /// </summary>
            static void n_SetTransform_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Callenia.Androidsvg.SVG.Image __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Image> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.Graphics.Matrix? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.SetTransform (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Starts null and holds the setTransform delegate once it is built.
            /// </summary>
            static Delegate cb_setTransform_Landroid_graphics_Matrix_;
        }

        // Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Length']"
        [global::Android.Runtime.Register("com/callenia/androidsvg/SVG$Length", DoNotGenerateAcw=true)]
        public partial class Length : global::Java.Lang.Object, global::Java.Lang.ICloneable
        {
            /// <summary>
            /// Global class handle for SVG$Length, shared by all Length wrappers.
            /// </summary>
            internal static IntPtr java_class_handle;
            /// <summary>
            /// Constructor ID slots for the (float, SVG$Unit) and (float) Java constructors.
            /// </summary>
            static IntPtr id_ctor_FLcom_callenia_androidsvg_SVG_Unit_;
            static IntPtr id_ctor_F;

            /// <summary>
            /// Wraps an existing Java Length, which keeps its own value.
            /// </summary>
            protected Length (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            internal static IntPtr class_ref {
                // Cached lookup of SVG$Length for all method-ID queries below.
                get { return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Length", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// The type that counts as "not subclassed" when choosing how to call Java methods.
            /// </summary>
            protected override System.Type ThresholdType {
                get { return typeof (Length); }
            }

            /// <summary>
            /// Method ID for isNegative, looked up on the first read of IsNegative.
            /// </summary>
            static IntPtr id_isNegative;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Length']/method[@name='isNegative' and count(parameter)=0]"
            public virtual bool IsNegative {
                // The third Register argument names GetIsNegativeHandler as the connector Java
                // uses to reach overrides of IsNegative in managed subclasses.
                [Register ("isNegative", "()Z", "GetIsNegativeHandler")]
                get {
                    if (id_isNegative == IntPtr.Zero)
                        id_isNegative = JNIEnv.GetMethodID (class_ref, "isNegative", "()Z");
                    try {

                        // A managed subclass (GetType() differs) gets a non-virtual call to Java's
                        // own isNegative. For example, if a subclass overrides IsNegative and
                        // calls base, a virtual call would route back through Java into that
                        // override and never end.
                        if (GetType () == ThresholdType)
                            return JNIEnv.CallBooleanMethod  (Handle, id_isNegative);
                        else
                            return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isNegative", "()Z"));
                    } finally {
                    }
                }
            }

#pragma warning disable 0169
            /// <summary>
            /// Builds the isNegative callback delegate once and returns it on later calls.
            /// </summary>
            static Delegate GetIsNegativeHandler ()
            {
                if (cb_isNegative == null)
                    cb_isNegative = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNegative);
                return cb_isNegative;
            }

            /// <summary>
            /// Java's entry point when a managed subclass overrides IsNegative. It returns whatever
            /// the managed getter returns.
            /// </summary>
            static bool n_IsNegative (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return __this.IsNegative;
            }
#pragma warning restore 0169

            /// <summary>
            /// Null until GetIsNegativeHandler first runs.
            /// </summary>
            static Delegate cb_isNegative;

            /// <summary>
            /// Method ID for isZero, looked up once.
            /// </summary>
            static IntPtr id_isZero;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Length']/method[@name='isZero' and count(parameter)=0]"
            public virtual bool IsZero {
                // GetIsZeroHandler is the connector registered for isZero overrides.
                [Register ("isZero", "()Z", "GetIsZeroHandler")]
                get {
                    if (id_isZero == IntPtr.Zero)
                        id_isZero = JNIEnv.GetMethodID (class_ref, "isZero", "()Z");
                    try {

                        // Uses a virtual call for plain Length wrappers and a non-virtual call for
                        // subclasses. The non-virtual branch looks up the method ID on
                        // ThresholdClass on every call instead of using id_isZero.
                        if (GetType () == ThresholdType)
                            return JNIEnv.CallBooleanMethod  (Handle, id_isZero);
                        else
                            return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isZero", "()Z"));
                    } finally {
                    }
                }
            }

#pragma warning disable 0169
            /// <summary>
            /// Builds the isZero callback delegate on the first call and returns the cached one
            /// afterwards.
            /// </summary>
            static Delegate GetIsZeroHandler ()
            {
                if (cb_isZero == null)
                    cb_isZero = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsZero);
                return cb_isZero;
            }

            /// <summary>
            /// Answers Java's isZero through the managed IsZero, so a managed override decides the
            /// result.
            /// </summary>
            static bool n_IsZero (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return __this.IsZero;
            }
#pragma warning restore 0169

            /// <summary>
            /// Holds the isZero delegate once GetIsZeroHandler creates it.
            /// </summary>
            static Delegate cb_isZero;

            /// <summary>
            /// Method ID for the no-argument floatValue, cached after the first call.
            /// </summary>
            static IntPtr id_floatValue;

            // Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Length']/method[@name='floatValue' and count(parameter)=0]"
            [Register ("floatValue", "()F", "GetFloatValueHandler")]
            public virtual float FloatValue ()
            {
                // The ID comes from class_ref, so it targets SVG$Length's floatValue with
                // signature "()F".
                if (id_floatValue == IntPtr.Zero)
                    id_floatValue = JNIEnv.GetMethodID (class_ref, "floatValue", "()F");
                try {

                    // A subclass instance calls Java's floatValue non-virtually so a managed
                    // override that calls base does not re-enter itself.
                    if (GetType () == ThresholdType)
                        return JNIEnv.CallFloatMethod  (Handle, id_floatValue);
                    else
                        return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "floatValue", "()F"));
                } finally {
                }
            }

#pragma warning disable 0169
            /// <summary>
            /// Connector named in the Register attribute on FloatValue.
            /// </summary>
            static Delegate GetFloatValueHandler ()
            {
                if (cb_floatValue == null)
                    cb_floatValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_FloatValue);
                return cb_floatValue;
            }

            /// <summary>
            /// Runs when Java calls floatValue on a managed subclass instance. It forwards to the
            /// managed FloatValue() and hands its float back to Java.
            /// </summary>
            static float n_FloatValue (IntPtr jnienv, IntPtr native__this)
            {
                global::Com.Callenia.Androidsvg.SVG.Length __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                return __this.FloatValue ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Delegate slot for the floatValue callback. It stays null until the connector first
            /// runs.
            /// </summary>
            static Delegate cb_floatValue;

            /// <summary>
            /// Static ID slot for the floatValue overload that takes an SVGAndroidRenderer. It
            /// starts as IntPtr.Zero.
            /// </summary>
            static IntPtr id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

#pragma warning disable 0169
            /// <summary>
            /// Builds the delegate for n_FloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ on
            /// its first call and returns the cached delegate on later calls. The delegate takes
            /// the JNI environment, the object and the renderer.
            /// </summary>
            static Delegate GetFloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_Handler ()
            {
                if (cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ == null)
                    cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float>) n_FloatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_);
                return cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_;
            }
#pragma warning restore 0169

            /// <summary>
            /// Starts null and holds the delegate built by the handler above.
            /// </summary>
            static Delegate cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

            /// <summary>
            /// Static ID slot for the floatValue overload taking an SVGAndroidRenderer and a float.
            /// </summary>
            static IntPtr id_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F;

            static Delegate cb_floatValue_Lcom_callenia_androidsvg_SVGAndroidRenderer_F;

            /// <summary>
            /// Static ID slot for floatValue(float). Its delegate slot follows.
            /// </summary>
            static IntPtr id_floatValue_F;

            static Delegate cb_floatValue_F;

            /// <summary>
            /// Static slots for floatValueX and floatValueY with an SVGAndroidRenderer argument.
            /// They start as IntPtr.Zero and null, and every Length wrapper shares them.
            /// </summary>
            static IntPtr id_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

            static Delegate cb_floatValueX_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

            static IntPtr id_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

            static Delegate cb_floatValueY_Lcom_callenia_androidsvg_SVGAndroidRenderer_;
        }
    }
}
