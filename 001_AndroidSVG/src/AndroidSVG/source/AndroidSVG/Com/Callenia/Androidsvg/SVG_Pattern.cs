/*
 * Binds the Java SVG$Pattern object to C#, so each property reads or writes one field of the Java
 * instance through JNI and the values live on the Java side. The class reference is resolved once
 * and then shared by the constructor and every accessor. The constructor must create or attach the
 * Java object first, because every accessor works on the non-zero Handle. Each getter looks up its
 * field ID on first use, fetches the field as a local reference and hands it to a wrapper that
 * takes ownership. Each setter makes a temporary local reference for the value, stores it and
 * deletes that reference.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']"
		protected internal partial class Pattern : SVG.SvgViewBoxContainer, SVG.INotDirectlyRendered
		{
			/// <summary>
			/// JNIEnv.FindClass keeps the resolved class reference in java_class_handle, so later
			/// reads reuse it instead of searching again; the constructor ID and all field IDs are
			/// looked up against this reference.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Pattern", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the base Java.Lang.Object code which Java class this wrapper binds, so it can
			/// tell an exact Pattern apart from a managed subclass when dispatching calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Pattern); }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/constructor[@name='SVG.Pattern' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Pattern ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A Handle set during base construction means a Java object already exists for
				// this wrapper, and creating another would bind two Java objects to one peer.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs a Java object of its own registered Java type, so
					// it is created from GetType() and the no-argument signature rather than
					// through Pattern's constructor ID; that lets Java calls reach the subclass.
					if (GetType () != typeof (Pattern)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Allocation and the constructor call are split, so SetHandle binds this
						// wrapper to the new object before the Java constructor body runs.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// The constructor method ID is looked up only once and kept in a static that
					// every later Pattern reuses.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// TransferLocalRef hands the local reference from StartCreateInstance to this
					// wrapper, so the wrapper takes it over instead of leaving it to leak.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='height']"
			[Register ("height")]
			public SVG.Length Height {
				// Reads the Java field on every call, so a change made on the Java side shows up
				// on the next read; GetFieldID fails unless both the name and the SVG$Length
				// descriptor match the Java field.
				get {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, height_jfieldId);
					// GetObject with TransferLocalRef takes over the local reference returned by
					// GetObjectField, so no DeleteLocalRef is needed here.
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (height_jfieldId == IntPtr.Zero)
						height_jfieldId = JNIEnv.GetFieldID (class_ref, "height", "Lcom/callenia/androidsvg/SVG$Length;");
					// ToLocalJniHandle makes a temporary local reference to the value's Java
					// object; once SetField stores it, the Java field holds its own reference.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, height_jfieldId, native_value);
					} finally {
						// The delete sits in finally, so the temporary reference is freed even if
						// SetField throws and repeated sets do not fill the JNI local reference
						// table.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='href']"
			[Register ("href")]
			public string Href {
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, href_jfieldId);
					// GetString turns the Java string into C# text and also consumes the local
					// reference.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					// NewString builds a new Java string from the C# text, and that new string is
					// what the field ends up holding.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, href_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='patternContentUnitsAreUser']"
			[Register ("patternContentUnitsAreUser")]
			public global::Java.Lang.Boolean PatternContentUnitsAreUser {
				// The field type is the boxed java.lang.Boolean, so the Java side can hold null as
				// a third state besides true and false.
				get {
					if (patternContentUnitsAreUser_jfieldId == IntPtr.Zero)
						patternContentUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "patternContentUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, patternContentUnitsAreUser_jfieldId);
					return GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (patternContentUnitsAreUser_jfieldId == IntPtr.Zero)
						patternContentUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "patternContentUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, patternContentUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='patternTransform']"
			[Register ("patternTransform")]
			public global::Android.Graphics.Matrix PatternTransform {
				// Follows the same steps as the Length fields but uses the android.graphics.Matrix
				// descriptor; GetFieldID fails if the Java field has any other type.
				get {
					if (patternTransform_jfieldId == IntPtr.Zero)
						patternTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "patternTransform", "Landroid/graphics/Matrix;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, patternTransform_jfieldId);
					return GetObject<global::Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (patternTransform_jfieldId == IntPtr.Zero)
						patternTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "patternTransform", "Landroid/graphics/Matrix;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, patternTransform_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='patternUnitsAreUser']"
			[Register ("patternUnitsAreUser")]
			public global::Java.Lang.Boolean PatternUnitsAreUser {
				get {
					if (patternUnitsAreUser_jfieldId == IntPtr.Zero)
						patternUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "patternUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, patternUnitsAreUser_jfieldId);
					return GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (patternUnitsAreUser_jfieldId == IntPtr.Zero)
						patternUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "patternUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, patternUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='width']"
			[Register ("width")]
			public SVG.Length Width {
				// Width, X and Y repeat the Height steps: a lazy field-ID lookup, a fresh read on
				// each get and a temporary local reference on each set.
				get {
					if (width_jfieldId == IntPtr.Zero)
						width_jfieldId = JNIEnv.GetFieldID (class_ref, "width", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, width_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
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

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='x']"
			[Register ("x")]
			public SVG.Length X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, x_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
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

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Pattern']/field[@name='y']"
			[Register ("y")]
			public SVG.Length Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, y_jfieldId);
					return GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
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
		}
	}
}
