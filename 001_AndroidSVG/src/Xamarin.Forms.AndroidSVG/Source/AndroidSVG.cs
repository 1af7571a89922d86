/*
 * Exposes Java classes nested in the com.callenia.androidsvg SVG class to C# as wrapper types
 * whose properties and methods call across JNI. Each wrapper resolves its Java class through
 * class_ref on first use and keeps the handle in a static field. Field and method IDs are likewise
 * looked up the first time a member is touched and cached in static fields. Getters wrap the
 * returned local reference with ownership transferred, and setters create a temporary local
 * reference, store it and then delete it. Constructors either adopt an existing Java object or
 * create one, and GradientElement also supplies callbacks that let Java calls reach managed
 * overrides.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Callenia.Androidsvg
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']"
	public partial class SVG : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.ClipPath']"
		protected internal partial class ClipPath : global::Com.Callenia.Androidsvg.SVG.Group, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.ClipPath']/field[@name='clipPathUnitsAreUser']"
			[Register ("clipPathUnitsAreUser")]
			public global::Java.Lang.Boolean ClipPathUnitsAreUser {
				// The Java field is a boxed java.lang.Boolean ("Ljava/lang/Boolean;"), not the
				// primitive "Z", so it is an object reference and may hold no object at all, which
				// a plain bool could not express.
				get {
					// The field ID is looked up by name and descriptor only while the cached value
					// is zero. JNI field IDs stay valid while the class is loaded, so every later
					// access reuses it without searching again.
					if (clipPathUnitsAreUser_jfieldId == IntPtr.Zero)
						clipPathUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "clipPathUnitsAreUser", "Ljava/lang/Boolean;");
					// GetObjectField returns a new local reference. Passing TransferLocalRef on
					// the next line hands it to the wrapper, which releases it, so repeated reads
					// do not fill the JNI local reference table.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, clipPathUnitsAreUser_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					// The setter repeats the lazy lookup because a set can happen before any get
					// has filled the cached ID.
					if (clipPathUnitsAreUser_jfieldId == IntPtr.Zero)
						clipPathUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "clipPathUnitsAreUser", "Ljava/lang/Boolean;");
					// ToLocalJniHandle makes a local reference to the Java object behind value,
					// and the finally block deletes it even if SetField throws. Deleting it
					// afterwards does not clear the field, because the Java field holds its own
					// reference once assigned.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, clipPathUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			/// <summary>
			/// Resolves SVG$ClipPath, where "$" marks a nested class in JNI names. The handle is
			/// cached through java_class_handle, so FindClass searches only on the first call, and
			/// every field lookup in this class depends on it.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$ClipPath", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
			/// binds. Binding code compares GetType() with ThresholdType to tell a plain wrapper
			/// from a managed subclass, as the Children getter further down does.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ClipPath); }
			}
		} // SVG.ClipPath

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Colour']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Colour", DoNotGenerateAcw=true)]
		public class Colour : global::Com.Callenia.Androidsvg.SVG.SvgPaint {
			// SVG.Colour is an SVG.SvgPaint

			static IntPtr BLACK_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Colour']/field[@name='BLACK']"
			[Register ("BLACK")]
			public static global::Com.Callenia.Androidsvg.SVG.Colour Black {
				// Black is a static Java field, so it is read through class_ref rather than Handle
				// and needs no Colour instance.
				get {
					if (BLACK_jfieldId == IntPtr.Zero)
						BLACK_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLACK", "Lcom/callenia/androidsvg/SVG$Colour;");
					// Nothing is cached on the managed side, so each read reflects whatever object
					// the static Java field holds at that moment.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BLACK_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.Colour> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Starts at zero and holds the JNI field ID of Current once the first get or set has
			/// looked it up.
			/// </summary>
			static IntPtr Current_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Colour']/field[@name='Current']"
			[Register ("Current")]
			public int Current {
				// Current is a primitive int field (descriptor "I"), so get and set move the value
				// directly and no object references are created or deleted.
				get {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "I");
					return JNIEnv.GetIntField (Handle, Current_jfieldId);
				} set {
					if (Current_jfieldId == IntPtr.Zero)
						Current_jfieldId = JNIEnv.GetFieldID (class_ref, "Current", "I");
					JNIEnv.SetField (Handle, Current_jfieldId, value);
				}
			}

			/// <summary>
			/// new hides the inherited handle so that Colour caches its own Java class rather than
			/// sharing the slot of SvgPaint.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Colour", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Colour); }
			}

			/// <summary>
			/// Wraps a Java object that already exists. transfer tells the runtime whether this
			/// wrapper takes over the given reference or leaves its release to the caller.
			/// </summary>
			protected Colour (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_I;
		} // SVG.Colour

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.CurrentColor']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$CurrentColor", DoNotGenerateAcw=true)]
		protected internal class CurrentColor : global::Com.Callenia.Androidsvg.SVG.SvgPaint {
			// SVG.CurrentColor is an SVG.SvgPaint

			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves SVG$CurrentColor once and caches the class handle in the java_class_handle
			/// field declared just above.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$CurrentColor", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CurrentColor); }
			}

			/// <summary>
			/// The only constructor shown here is this protected wrapping one, so managed code does
			/// not create new Java CurrentColor objects through it.
			/// </summary>
			protected CurrentColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_getInstance;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.CurrentColor']/method[@name='getInstance' and count(parameter)=0]"
			public static global::Com.Callenia.Androidsvg.SVG.CurrentColor Instance {
				// The Register attribute records the Java method name, its JNI signature and the
				// handler name, tying this getter to getInstance on the Java side.
				[Register ("getInstance", "()Lcom/callenia/androidsvg/SVG$CurrentColor;", "GetGetInstanceHandler")]
				get {
					// The static method ID is fetched from class_ref once and cached in
					// id_getInstance.
					if (id_getInstance == IntPtr.Zero)
						id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/callenia/androidsvg/SVG$CurrentColor;");
					try {
					  // Every read of Instance calls the static Java method getInstance; the
					  // result is not cached in managed code, and the returned local reference is
					  // given to the wrapper.
					  return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.CurrentColor> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

		} // SVG.CurrentColor

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Defs']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Defs", DoNotGenerateAcw=true)]
		protected internal class Defs : global::Com.Callenia.Androidsvg.SVG.Group, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered {

			/// <summary>
			/// Each nested wrapper declares its own handle, so the Java class for Defs is cached
			/// separately from the one for Group.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Defs", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Defs); }
			}

			/// <summary>
			/// Used when a Java Defs object already exists and only needs a managed wrapper.
			/// </summary>
			protected Defs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Caches the method ID of the Java no-argument constructor "&lt;init&gt;" with
			/// signature "()V".
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Defs']/constructor[@name='SVG.Defs' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Defs () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call passes IntPtr.Zero, so a non-zero Handle here means this managed
				// object is already bound to a Java instance. Returning early prevents a second
				// Java object from being created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the Java object is created from GetType(), so that
					// Java instantiates the subclass's own peer class and overrides written in C#
					// are reachable from Java. Only an exact Defs uses the constructor ID of
					// SVG$Defs.
					if (GetType () != typeof (Defs)) {
						// StartCreateInstance allocates the Java object without running its
						// constructor. SetHandle binds it to this wrapper first, and
						// FinishCreateInstance then runs the ()V constructor, so the managed peer
						// is in place before any Java constructor code runs.
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// On the exact-type path, the constructor ID is looked up once from class_ref
					// and reused by later instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		} // SVG.Defs

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Ellipse", DoNotGenerateAcw=true)]
		protected internal class Ellipse : global::Com.Callenia.Androidsvg.SVG.GraphicsElement {

			/// <summary>
			/// Holds the JNI field ID of cx; it stays zero until Cx is first read or written.
			/// </summary>
			static IntPtr cx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']/field[@name='cx']"
			[Register ("cx")]
			public global::Com.Callenia.Androidsvg.SVG.Length Cx {
				// Cx reads the SVG$Length object held in the Java field cx. The descriptor must
				// match the declared Java type exactly, or the field lookup fails.
				get {
					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cx_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					// A temporary local reference for value is stored into cx and then deleted in
					// the finally block, so no reference is left behind even if SetField throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr cy_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']/field[@name='cy']"
			[Register ("cy")]
			public global::Com.Callenia.Androidsvg.SVG.Length Cy {
				// Cy follows the same pattern as Cx: a lazy field ID, then GetObjectField with
				// ownership of the local reference handed to the wrapper.
				get {
					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cy_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					// The local reference made here exists only for the duration of SetField and
					// is deleted in the finally block.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cy_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr rx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']/field[@name='rx']"
			[Register ("rx")]
			public global::Com.Callenia.Androidsvg.SVG.Length Rx {
				// Rx has the same lazy-ID, transfer-on-read pattern, and the getter returns a
				// fresh wrapper for whichever Length the field holds.
				get {
					if (rx_jfieldId == IntPtr.Zero)
						rx_jfieldId = JNIEnv.GetFieldID (class_ref, "rx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, rx_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (rx_jfieldId == IntPtr.Zero)
						rx_jfieldId = JNIEnv.GetFieldID (class_ref, "rx", "Lcom/callenia/androidsvg/SVG$Length;");
					// As in the other setters, value becomes a temporary local reference that is
					// deleted once the field holds it.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, rx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr ry_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']/field[@name='ry']"
			[Register ("ry")]
			public global::Com.Callenia.Androidsvg.SVG.Length Ry {
				// Ry completes the four Length fields. Each field caches its own static ID, so
				// touching one does not resolve the others.
				get {
					if (ry_jfieldId == IntPtr.Zero)
						ry_jfieldId = JNIEnv.GetFieldID (class_ref, "ry", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, ry_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (ry_jfieldId == IntPtr.Zero)
						ry_jfieldId = JNIEnv.GetFieldID (class_ref, "ry", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, ry_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves SVG$Ellipse once and caches the class handle in the field declared above.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Ellipse", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Ellipse); }
			}

			/// <summary>
			/// Wraps an existing Java Ellipse, passing the handle and ownership flag up through
			/// GraphicsElement.
			/// </summary>
			protected Ellipse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Ellipse']/constructor[@name='SVG.Ellipse' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Ellipse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same early return as in Defs: an Ellipse that is already bound to a Java
				// object must not create another one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass gets a Java instance of its own peer type, while an exact
					// Ellipse is built with the cached SVG$Ellipse constructor ID.
					if (GetType () != typeof (Ellipse)) {
						// The object is allocated, bound with SetHandle, and only then constructed
						// by FinishCreateInstance, mirroring the two-step creation in Defs.
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Fetched once per process on the exact-type path, then reused by later
					// instances.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		} // SVG.Ellipse

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$GradientElement", DoNotGenerateAcw=true)]
		protected internal partial class GradientElement : global::Com.Callenia.Androidsvg.SVG.SvgElementBase, global::Com.Callenia.Androidsvg.SVG.ISvgContainer {

			static IntPtr gradientTransform_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/field[@name='gradientTransform']"
			[Register ("gradientTransform")]
			public global::Android.Graphics.Matrix GradientTransform {
				// GradientTransform returns a wrapper for the android.graphics.Matrix object held
				// in the Java field. It is a reference to that Matrix, so changes made through it
				// act on the object the Java field holds.
				get {
					if (gradientTransform_jfieldId == IntPtr.Zero)
						gradientTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "gradientTransform", "Landroid/graphics/Matrix;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, gradientTransform_jfieldId);
					return global::Java.Lang.Object.GetObject<Android.Graphics.Matrix> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (gradientTransform_jfieldId == IntPtr.Zero)
						gradientTransform_jfieldId = JNIEnv.GetFieldID (class_ref, "gradientTransform", "Landroid/graphics/Matrix;");
					// Assigning stores a reference to the given Matrix object in the field; the
					// temporary local reference is then deleted.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, gradientTransform_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr gradientUnitsAreUser_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/field[@name='gradientUnitsAreUser']"
			[Register ("gradientUnitsAreUser")]
			public global::Java.Lang.Boolean GradientUnitsAreUser {
				// Like ClipPathUnitsAreUser, this is a boxed Java Boolean, so the field may hold
				// no object.
				get {
					if (gradientUnitsAreUser_jfieldId == IntPtr.Zero)
						gradientUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "gradientUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, gradientUnitsAreUser_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (gradientUnitsAreUser_jfieldId == IntPtr.Zero)
						gradientUnitsAreUser_jfieldId = JNIEnv.GetFieldID (class_ref, "gradientUnitsAreUser", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, gradientUnitsAreUser_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr href_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/field[@name='href']"
			[Register ("href")]
			public string Href {
				// JNIEnv.GetString builds a managed string from the Java string, and
				// TransferLocalRef releases the local reference that GetObjectField returned.
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, href_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					// NewString creates a Java string from value as a local reference. It is
					// deleted in the finally block after the field has been assigned.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, href_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr spreadMethod_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/field[@name='spreadMethod']"
			[Register ("spreadMethod")]
			public global::Com.Callenia.Androidsvg.SVG.GradientSpread SpreadMethod {
				// The field holds one of the GradientSpread enum constants, such as Pad, Reflect
				// or Repeat, as a Java object reference.
				get {
					if (spreadMethod_jfieldId == IntPtr.Zero)
						spreadMethod_jfieldId = JNIEnv.GetFieldID (class_ref, "spreadMethod", "Lcom/callenia/androidsvg/SVG$GradientSpread;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, spreadMethod_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.GradientSpread> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (spreadMethod_jfieldId == IntPtr.Zero)
						spreadMethod_jfieldId = JNIEnv.GetFieldID (class_ref, "spreadMethod", "Lcom/callenia/androidsvg/SVG$GradientSpread;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, spreadMethod_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves SVG$GradientElement once; the Children getter below also uses it, through
			/// ThresholdClass.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$GradientElement", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (GradientElement); }
			}

			/// <summary>
			/// Wraps an existing Java GradientElement, for example when a child list or callback
			/// hands one to managed code.
			/// </summary>
			protected GradientElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/constructor[@name='SVG.GradientElement' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected GradientElement () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early when the managed object is already bound to a Java instance, so
				// only unbound objects create one.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Chooses the subclass peer type when GetType() is not exactly
					// GradientElement, so that Children and AddChild overrides in C# can be
					// reached from Java.
					if (GetType () != typeof (GradientElement)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// On the exact-type path, the no-argument constructor ID is cached in id_ctor
					// on first use.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Stores the marshaling delegate for getChildren. Keeping it in a static field keeps
			/// it reachable for as long as Java may call through it.
			/// </summary>
			static Delegate cb_getChildren;
			/// <summary>
			/// Named by the Register attribute on Children. It builds the delegate on the first
			/// request and returns the same one afterwards.
			/// </summary>
			static Delegate GetGetChildrenHandler ()
			{
				if (cb_getChildren == null)
					cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
				return cb_getChildren;
			}

			/// <summary>
			/// Runs when Java calls getChildren on an object whose class is a managed subclass. It
			/// finds the managed peer for native__this with DoNotTransfer, because that reference
			/// belongs to the JNI caller, and returns the managed Children as a new Java list local
			/// reference.
			/// </summary>
			static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.GradientElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.GradientElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.Children);
			}

			static IntPtr id_getChildren;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientElement']/method[@name='getChildren' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.SVG.SvgObject> Children {
				// Links this getter to the Java method getChildren and to GetGetChildrenHandler,
				// through which managed overrides are exposed to Java.
				[Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler")]
				get {
					// The ID used for the ordinary virtual call is cached. The subclass branch
					// below looks up its own ID on every call instead of using this cache.
					if (id_getChildren == IntPtr.Zero)
						id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
					try {
						// For an exact GradientElement, a normal virtual call is made. For a
						// managed subclass, the nonvirtual call targets the Java getChildren of
						// ThresholdClass, so that base.Children inside an override reaches the
						// Java implementation instead of dispatching back through n_GetChildren
						// into the override and recursing.
						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildren", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Stores the marshaling delegate for addChild statically, for the same reason as
			/// cb_getChildren.
			/// </summary>
			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			/// <summary>
			/// Builds the addChild delegate only on the first request and returns the cached one
			/// after that.
			/// </summary>
			static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler ()
			{
				if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
					cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
				return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			}

			/// <summary>
			/// Entry point for Java calls to addChild on a managed subclass. Both references are
			/// converted with DoNotTransfer because JNI owns the arguments of a native call, and
			/// the call is then forwarded to AddChild on the managed peer.
			/// </summary>
			static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.GradientElement __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.GradientElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.SvgObject p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddChild (p0);
			}

			static IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
		} // SVG.GradientElement

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientSpread']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$GradientSpread", DoNotGenerateAcw=true)]
		protected internal sealed class GradientSpread : global::Java.Lang.Enum {

			/// <summary>
			/// Caches the static field ID of the Java enum constant pad.
			/// </summary>
			static IntPtr pad_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientSpread']/field[@name='pad']"
			[Register ("pad")]
			public static global::Com.Callenia.Androidsvg.SVG.GradientSpread Pad {
				// Reads the Pad constant through class_ref, because enum constants are static
				// fields of the Java enum class.
				get {
					if (pad_jfieldId == IntPtr.Zero)
						pad_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "pad", "Lcom/callenia/androidsvg/SVG$GradientSpread;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, pad_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.GradientSpread> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr reflect_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientSpread']/field[@name='reflect']"
			[Register ("reflect")]
			public static global::Com.Callenia.Androidsvg.SVG.GradientSpread Reflect {
				// Reflect reads its constant the same way as Pad, with its own cached field ID.
				get {
					if (reflect_jfieldId == IntPtr.Zero)
						reflect_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "reflect", "Lcom/callenia/androidsvg/SVG$GradientSpread;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, reflect_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.GradientSpread> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr repeat_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientSpread']/field[@name='repeat']"
			[Register ("repeat")]
			public static global::Com.Callenia.Androidsvg.SVG.GradientSpread Repeat {
				// Repeat completes the three constants exposed here, and each is resolved
				// independently on first use.
				get {
					if (repeat_jfieldId == IntPtr.Zero)
						repeat_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "repeat", "Lcom/callenia/androidsvg/SVG$GradientSpread;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, repeat_jfieldId);
					return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.GradientSpread> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The constructor is internal and only wraps existing Java objects; no member here
			/// creates new Java enum values.
			/// </summary>
			internal GradientSpread (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
			}

			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves SVG$GradientSpread once; the constant getters and Values all go through it.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$GradientSpread", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (GradientSpread); }
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GradientSpread']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/callenia/androidsvg/SVG$GradientSpread;", "")]
			public static unsafe global::Com.Callenia.Androidsvg.SVG.GradientSpread[] Values ()
			{
				// The static method ID of values() is fetched once and cached.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/SVG$GradientSpread;");
				try {
					// Java's values() returns an array of all the enum constants. JNIEnv.GetArray
					// builds a managed GradientSpread[] from it and, with TransferLocalRef,
					// releases the Java array reference.
					return (Com.Callenia.Androidsvg.SVG.GradientSpread[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Callenia.Androidsvg.SVG.GradientSpread));
				} finally {
				}
			}

		} // SVG.GradientSpread

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.GraphicsElement']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$GraphicsElement", DoNotGenerateAcw=true)]
		protected internal abstract partial class GraphicsElement : global::Com.Callenia.Androidsvg.SVG.SvgConditionalElement, global::Com.Callenia.Androidsvg.SVG.IHasTransform {

			static IntPtr transform_jfieldId;

			/// <summary>
			/// GraphicsElement keeps its own class-handle slot, separate from the slot of its base
			/// type.
			/// </summary>
			internal new static IntPtr java_class_handle;

			/// <summary>
			/// GraphicsElement is abstract, so this wrapping constructor is reached only from
			/// subclasses such as Ellipse, which pass their handle and ownership flag up through
			/// it.
			/// </summary>
			protected GraphicsElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;

			static Delegate cb_setTransform_Landroid_graphics_Matrix_;
			static IntPtr id_setTransform_Landroid_graphics_Matrix_;

		} // SVG.GraphicsElement
	}
}
