/*
 * Exposes a Java scanner class to C# through JNI. It offers a static int field that can be read
 * and written, a default constructor, and a static scan method that turns a byte array into a
 * result object. Each member looks up its JNI ID once, caches it in a static field and reuses it
 * on later calls. The class reference is resolved lazily through a cached handle. A nested wrapper
 * maps a Java inner class but offers only the constructor that adopts an existing handle.
 */
using System;
using Android.Runtime;

namespace Com.Valtetix //com/valtetix/MWImageScanner.java 
{
    [Register("com/valtetix/MWImageScanner", DoNotGenerateAcw = true)]
    public class MWImageScanner : Java.Lang.Object //com/valtetix/MWImageScanner.java 
    {
        /// <summary>
        /// Zero until MaxImageSize is first used; the getter and the setter each fill it, so either
        /// may run first.
        /// </summary>
        static IntPtr MAX_IMAGE_SIZE_jfieldId;
        internal static IntPtr java_class_handle;
        static IntPtr id_ctor;
        static IntPtr id_scanImage_arrayB;

        [Register("MAX_IMAGE_SIZE")]
        public static int MaxImageSize
        {
            get
            {
                if (MAX_IMAGE_SIZE_jfieldId == IntPtr.Zero)
                    MAX_IMAGE_SIZE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MAX_IMAGE_SIZE", "I");
                return JNIEnv.GetStaticIntField(class_ref, MAX_IMAGE_SIZE_jfieldId);
            }
            set
            {
                if (MAX_IMAGE_SIZE_jfieldId == IntPtr.Zero)
                    MAX_IMAGE_SIZE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MAX_IMAGE_SIZE", "I");
                JNIEnv.SetStaticField(class_ref, MAX_IMAGE_SIZE_jfieldId, value);
            }
        }

        /// <summary>
        /// FindClass stores the handle in java_class_handle on first use and returns the stored
        /// handle afterwards.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/valtetix/MWImageScanner", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(MWImageScanner); }
        }

        /// <summary>
        /// The runtime calls this to wrap an existing Java object; transfer tells whether this
        /// wrapper takes ownership of that reference.
        /// </summary>
        protected MWImageScanner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public MWImageScanner() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already set means the Java object exists, so nothing more is created.
            if (Handle != IntPtr.Zero)
                return;

            // A C# subclass needs its own Java peer type, so it is created by type rather than
            // through this class's constructor ID.
            if (GetType() != typeof(MWImageScanner))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V");
                return;
            }

            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
        }

        [Register("scanImage", "([B)Lcom/valtetix/BarcodeScanner$MWResult;", "")]
        public static unsafe BarcodeScanner.MWResult ScanImage(byte[] p0)
        {
            if (id_scanImage_arrayB == IntPtr.Zero)
                id_scanImage_arrayB = JNIEnv.GetStaticMethodID(class_ref, "scanImage", "([B)Lcom/valtetix/BarcodeScanner$MWResult;");
            // The managed bytes are copied into a new Java array, and the Java method works on
            // that copy rather than on p0.
            IntPtr native_p0 = JNIEnv.NewArray(p0);
            BarcodeScanner.MWResult result;
            try
            {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(native_p0);
                // TransferLocalRef hands the returned local reference to the wrapper, which
                // becomes responsible for releasing it.
                result = Java.Lang.Object.GetObject<BarcodeScanner.MWResult>(JNIEnv.CallStaticObjectMethod(class_ref, id_scanImage_arrayB, args), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Copies the Java array back into p0 so changes made on the Java side show up,
                // then frees the local reference; this step is skipped when p0 is null.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
            GC.KeepAlive(p0);
            return result;
        }

        [Register("com/valtetix/MWImageScanner$ImageInfo", DoNotGenerateAcw = true)]
        public class ImageInfo : Java.Lang.Object
        {
            internal static IntPtr java_class_handle;

            internal static IntPtr class_ref
            {
                get { return JNIEnv.FindClass("com/valtetix/MWImageScanner$ImageInfo", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override Type ThresholdType
            {
                get { return typeof(MWImageScanner.ImageInfo); }
            }

            /// <summary>
            /// This is the only constructor, so ImageInfo instances come only from the runtime
            /// wrapping Java objects.
            /// </summary>
            protected ImageInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
