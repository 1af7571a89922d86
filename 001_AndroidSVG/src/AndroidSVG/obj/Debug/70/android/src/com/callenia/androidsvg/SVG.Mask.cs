/*
 * Maps the Java SVG$Mask object's region fields into managed properties. x, y, width and height
 * are Length objects, and maskUnitsAreUser and maskContentUnitsAreUser are boxed java.lang.Boolean
 * objects. Each property resolves its JNI field ID against class_ref on first use and caches it
 * statically, then works on the Java object behind Handle. Getters give the returned local
 * reference to a managed wrapper, and setters create a temporary local handle and delete it in
 * finally. The constructors either adopt an existing Java object or build a new one, choosing the
 * subclass path when the managed type is not Mask itself.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Mask", DoNotGenerateAcw=true)]
		protected internal partial class Mask : global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered
		{
			/// <summary>
			/// These static field IDs are shared by all Mask instances; IntPtr.Zero marks an ID
			/// that has not been resolved yet.
			/// </summary>
			static IntPtr height_jfieldId;
			static IntPtr maskContentUnitsAreUser_jfieldId;
			static IntPtr maskUnitsAreUser_jfieldId;
			static IntPtr width_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;

			[Register ("height")]
			public global::Com.Callenia.Androidsvg.SVG.Length Height {
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, height_jfieldId);
					// TransferLocalRef moves ownership of the local reference to the wrapper, so
					// the getter does not delete it.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					// The local handle made here is released in finally, whether SetField succeeds
					// or throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, height_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Unlike Marker's primitive flag, both unit flags here are java.lang.Boolean objects,
			/// so a field can be null as well as true or false. A null field leaves no boolean
			/// value to read.
			/// </summary>
			[Register ("maskContentUnitsAreUser")]
			public global::Java.Lang.Boolean MaskContentUnitsAreUser {
				get {
					if (maskContentUnitsAreUser_jfieldId == IntPtr.Zero)
						maskContentUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "maskContentUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, maskContentUnitsAreUser_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (maskContentUnitsAreUser_jfieldId == IntPtr.Zero)
						maskContentUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "maskContentUnitsAreUser", "Ljava/lang/Boolean;");
					// Even a boxed Boolean crosses JNI as an object reference, so it needs the
					// same local handle and cleanup as the Length fields.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, maskContentUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// MaskUnitsAreUser follows the same boxed-Boolean pattern as MaskContentUnitsAreUser
			/// and reads a separate Java field.
			/// </summary>
			[Register ("maskUnitsAreUser")]
			public global::Java.Lang.Boolean MaskUnitsAreUser {
				get {
					if (maskUnitsAreUser_jfieldId == IntPtr.Zero)
						maskUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "maskUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, maskUnitsAreUser_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (maskUnitsAreUser_jfieldId == IntPtr.Zero)
						maskUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "maskUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, maskUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Width, X and Y repeat the Height pattern, with only the field name and the cached ID
			/// changing.
			/// </summary>
			[Register ("width")]
			public global::Com.Callenia.Androidsvg.SVG.Length Width {
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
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

			[Register ("x")]
			public global::Com.Callenia.Androidsvg.SVG.Length X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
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

			[Register ("y")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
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
			/// <summary>
			/// This hides SvgConditionalContainer's class handle, so Mask resolves SVG$Mask itself.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
				// The lookup result is kept in java_class_handle through ref, so only the first
				// access searches for the class.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Mask", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports SVG$Mask and Mask as this wrapper's Java class and managed type to the base
			/// object.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Mask); }
			}

			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an already existing Java Mask; the transfer mode decides who owns the
			/// reference.
			/// </summary>
			protected Mask (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			protected Mask () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An attached handle means a Java object already exists, so nothing more is
				// created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass gets its Java object created from its own runtime type
					// with the ()V signature.
					if (GetType () != typeof (Mask)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// For Mask itself, the <init>()V ID is looked up once, then
					// StartCreateInstance allocates the object and FinishCreateInstance runs its
					// constructor.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}
	}
}
