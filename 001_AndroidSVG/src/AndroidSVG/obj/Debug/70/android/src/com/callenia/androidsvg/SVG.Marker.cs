/*
 * Exposes the Java SVG$Marker object's sizing and placement fields to managed code. markerWidth,
 * markerHeight, refX and refY are Length objects, orient is a boxed java.lang.Float, and
 * markerUnitsAreUser is a primitive boolean. Each property looks up its field ID lazily against
 * class_ref, then reads or writes the field of the Java object behind Handle, so a property works
 * only after the instance has a handle. Object fields move through GetObject and ToLocalJniHandle,
 * while the boolean goes straight through GetBooleanField and SetField. The constructors either
 * adopt an existing Java object or create a new one.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Marker", DoNotGenerateAcw=true)]
		protected internal partial class Marker : global::Com.Callenia.Androidsvg.SVG.SvgViewBoxContainer, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered
		{
			/// <summary>
			/// There is one cached JNI field ID per Java field, shared by all Marker instances, and
			/// each stays IntPtr.Zero until its property is first used.
			/// </summary>
			static IntPtr markerHeight_jfieldId;
			static IntPtr markerUnitsAreUser_jfieldId;
			static IntPtr markerWidth_jfieldId;
			static IntPtr orient_jfieldId;
			static IntPtr refX_jfieldId;
			static IntPtr refY_jfieldId;

			[Register ("markerHeight")]
			public global::Com.Callenia.Androidsvg.SVG.Length MarkerHeight {
				get {
					if (markerHeight_jfieldId == IntPtr.Zero)
						markerHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "markerHeight", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, markerHeight_jfieldId);
					// The wrapper takes over the local reference from GetObjectField, so nothing
					// is deleted here.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (markerHeight_jfieldId == IntPtr.Zero)
						markerHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "markerHeight", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, markerHeight_jfieldId, native_value);
					} finally {
						// Deleting the temporary local reference in finally keeps local references
						// from growing, even when the write throws.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("markerUnitsAreUser")]
			public bool MarkerUnitsAreUser {
				get {
					if (markerUnitsAreUser_jfieldId == IntPtr.Zero)
						markerUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "markerUnitsAreUser", "Z");
					bool __ret = JNIEnv.GetBooleanField (Handle, markerUnitsAreUser_jfieldId);
					return __ret;
				}
				set {
					if (markerUnitsAreUser_jfieldId == IntPtr.Zero)
						markerUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "markerUnitsAreUser", "Z");
					try {
						JNIEnv.SetField (Handle, markerUnitsAreUser_jfieldId, value);
					} finally {
					}
				}
			}

			[Register ("markerWidth")]
			public global::Com.Callenia.Androidsvg.SVG.Length MarkerWidth {
				get {
					if (markerWidth_jfieldId == IntPtr.Zero)
						markerWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "markerWidth", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, markerWidth_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (markerWidth_jfieldId == IntPtr.Zero)
						markerWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "markerWidth", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, markerWidth_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Orient is a java.lang.Float object rather than a primitive float, so the Java field
			/// can hold null as well as an angle value, and the getter returns a Java.Lang.Float
			/// wrapper.
			/// </summary>
			[Register ("orient")]
			public global::Java.Lang.Float Orient {
				get {
					if (orient_jfieldId == IntPtr.Zero)
						orient_jfieldId = JNIEnv.GetFieldID (class_ref, "orient", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, orient_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (orient_jfieldId == IntPtr.Zero)
						orient_jfieldId = JNIEnv.GetFieldID (class_ref, "orient", "Ljava/lang/Float;");
					// A managed Float is turned into a local handle that the finally releases once
					// the field holds its own reference.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, orient_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// RefX and RefY follow the same Length pattern as MarkerWidth and MarkerHeight.
			/// </summary>
			[Register ("refX")]
			public global::Com.Callenia.Androidsvg.SVG.Length RefX {
				get {
					if (refX_jfieldId == IntPtr.Zero)
						refX_jfieldId = JNIEnv.GetFieldID (class_ref, "refX", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, refX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (refX_jfieldId == IntPtr.Zero)
						refX_jfieldId = JNIEnv.GetFieldID (class_ref, "refX", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, refX_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("refY")]
			public global::Com.Callenia.Androidsvg.SVG.Length RefY {
				get {
					if (refY_jfieldId == IntPtr.Zero)
						refY_jfieldId = JNIEnv.GetFieldID (class_ref, "refY", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, refY_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (refY_jfieldId == IntPtr.Zero)
						refY_jfieldId = JNIEnv.GetFieldID (class_ref, "refY", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, refY_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			/// <summary>
			/// This hides the base SvgViewBoxContainer handle, so Marker looks up SVG$Marker
			/// itself.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
				// The first call stores the class handle through ref, and later calls return it
				// without a new lookup.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Marker", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the Java.Lang.Object base which Java class and managed type this wrapper level
			/// stands for.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Marker); }
			}

			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an existing Java Marker; transfer says whether this wrapper now owns the
			/// reference.
			/// </summary>
			protected Marker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			protected Marker () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object is already attached, the constructor returns without creating
				// another one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the Java object is created from the subclass type
					// with signature ()V, not from SVG$Marker's own constructor.
					if (GetType () != typeof (Marker)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// For Marker itself, the <init>()V ID is cached once, then the object is
					// allocated and its constructor is run in two JNIEnv steps.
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
