/*
 * Gives managed code access to the Java SVG$Line object's four Length fields (x1, y1, x2, y2) and
 * lets it create new Line instances. Each property resolves its JNI field ID against class_ref the
 * first time it is used, then reads or writes that field on the Java object behind Handle. Getters
 * pass the returned local reference to GetObject with TransferLocalRef, so the wrapper takes it
 * over. Setters create a temporary local handle for the value and delete it in a finally block.
 * The constructors either adopt an existing Java object or create a new one through JNIEnv.
 */
using Android.Runtime;
using System;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Line", DoNotGenerateAcw=true)]
		protected internal partial class Line : global::Com.Callenia.Androidsvg.SVG.GraphicsElement
		{
			/// <summary>
			/// The field IDs are static, so they are shared by every Line. IntPtr.Zero means the ID
			/// has not been looked up yet.
			/// </summary>
			static IntPtr x1_jfieldId;
			static IntPtr x2_jfieldId;
			static IntPtr y1_jfieldId;
			static IntPtr y2_jfieldId;

			[Register ("x1")]
			public global::Com.Callenia.Androidsvg.SVG.Length X1 {
				get {
					if (x1_jfieldId == IntPtr.Zero)
						x1_jfieldId = JNIEnv.GetFieldID (class_ref, "x1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x1_jfieldId);
					// TransferLocalRef hands the reference from GetObjectField to the wrapper, so
					// this getter does not delete it.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (x1_jfieldId == IntPtr.Zero)
						x1_jfieldId = JNIEnv.GetFieldID (class_ref, "x1", "Lcom/callenia/androidsvg/SVG$Length;");
					// ToLocalJniHandle makes a new local reference for value. The finally deletes
					// it even if SetField throws, so repeated sets do not pile up local
					// references.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, x1_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// X2, Y1 and Y2 repeat the X1 pattern. Only the Java field name and the cached ID
			/// differ.
			/// </summary>
			[Register ("x2")]
			public global::Com.Callenia.Androidsvg.SVG.Length X2 {
				get {
					if (x2_jfieldId == IntPtr.Zero)
						x2_jfieldId = JNIEnv.GetFieldID (class_ref, "x2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (x2_jfieldId == IntPtr.Zero)
						x2_jfieldId = JNIEnv.GetFieldID (class_ref, "x2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, x2_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("y1")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y1 {
				get {
					if (y1_jfieldId == IntPtr.Zero)
						y1_jfieldId = JNIEnv.GetFieldID (class_ref, "y1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y1_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (y1_jfieldId == IntPtr.Zero)
						y1_jfieldId = JNIEnv.GetFieldID (class_ref, "y1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, y1_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			[Register ("y2")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y2 {
				get {
					if (y2_jfieldId == IntPtr.Zero)
						y2_jfieldId = JNIEnv.GetFieldID (class_ref, "y2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y2_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (y2_jfieldId == IntPtr.Zero)
						y2_jfieldId = JNIEnv.GetFieldID (class_ref, "y2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, y2_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			/// <summary>
			/// The new modifier hides the base class members, so Line resolves its own Java class
			/// rather than GraphicsElement's.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
				// FindClass fills java_class_handle through the ref argument on the first call,
				// and later property and constructor calls reuse that handle.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Line", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports SVG$Line and Line as this level's Java class and managed type to the
			/// Java.Lang.Object base.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Line); }
			}

			static IntPtr id_ctor;
			/// <summary>
			/// Adopts a Java object that already exists; transfer decides whether this wrapper
			/// takes over the reference.
			/// </summary>
			protected Line (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			protected Line () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means a Java object is already attached, so no
				// second object is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs its own Java class, so the object is created from
					// GetType() with the ()V signature instead of SVG$Line's constructor ID.
					if (GetType () != typeof (Line)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The <init> ID for Line is looked up once and cached. StartCreateInstance
					// allocates the object and FinishCreateInstance runs the no-argument
					// constructor on it.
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
