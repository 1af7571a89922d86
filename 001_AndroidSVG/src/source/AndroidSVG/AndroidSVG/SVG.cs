/*
 * Binds nested Java classes of the com.callenia.androidsvg SVG type to managed peers over JNI, so
 * .NET code can create them, read and write their public fields, and call getTextRoot and
 * setTextRoot. Each type resolves its own Java class through a class_ref property that caches the
 * handle in a static field. Field and method IDs are looked up on first use and cached in statics
 * shared by all instances. Protected parameterless constructors create the Java object, while
 * handle constructors wrap one that already exists. Every field setter and the TextRoot setter
 * releases the local reference it creates once the JNI call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Com.Callenia.Androidsvg {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']"
	public partial class SVG : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPaint']"
		public abstract partial class SvgPaint : global::Java.Lang.Object, global::Java.Lang.ICloneable {
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPaint']/constructor[@name='SVG.SvgPaint' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgPaint () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a handle is already set when this body runs, a Java object already exists for
				// this peer, and creating another would leave two Java objects behind one managed
				// instance.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// When a managed subclass is being constructed, the Java object is created
					// from that subclass's registered Java type instead of SvgPaint, so Java-side
					// calls can reach the subclass's overrides.
					if (GetType () != typeof (SvgPaint)) {
						// With TransferLocalRef the peer takes ownership of the local reference
						// returned by StartCreateInstance, so the wrapper releases it and the
						// caller does not.
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// FinishCreateInstance runs the Java no-argument constructor on the object
						// that was just allocated, which completes the two-step creation.
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The constructor ID is looked up once and kept in the static id_ctor, so
					// later constructions of this exact type skip the JNI lookup.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// This is the same two-step creation as the subclass branch, but it targets
					// class_ref and the cached constructor ID.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// FindClass stores the resolved class in java_class_handle through the ref argument,
			/// so only the first access looks the class up by name.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgPaint", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the binding runtime which Java class and
			/// managed type this level stands for. Members compare GetType() with ThresholdType to
			/// detect a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SvgPaint); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPaint']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgPaint", DoNotGenerateAcw=true)]
		internal partial class SvgPaintInvoker : SvgPaint {
			/// <summary>
			/// Wraps an existing Java SvgPaint reference. Because SvgPaint is abstract, this
			/// concrete type is what can be instantiated around a handle, and transfer says whether
			/// the wrapper owns that reference.
			/// </summary>
			public SvgPaintInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			/// <summary>
			/// Reports SvgPaintInvoker, so a wrapped instance matches its own ThresholdType.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (SvgPaintInvoker); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPreserveAspectRatioContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgPreserveAspectRatioContainer", DoNotGenerateAcw=true)]
		protected internal partial class SvgPreserveAspectRatioContainer : global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer {

			/// <summary>
			/// Cached JNI field ID for preserveAspectRatio. It is filled on the first get or set
			/// and shared by every instance.
			/// </summary>
			static IntPtr preserveAspectRatio_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPreserveAspectRatioContainer']/field[@name='preserveAspectRatio']"
			[Register ("preserveAspectRatio")]
			public global::Com.Callenia.Androidsvg.PreserveAspectRatio PreserveAspectRatio {
				// The Java field is read on every access, so the result reflects the current Java
				// value. A null field yields a zero handle and therefore a null result.
				get {
					if (preserveAspectRatio_jfieldId == IntPtr.Zero)
						preserveAspectRatio_jfieldId = JNIEnv.GetFieldID (class_ref, "preserveAspectRatio", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, preserveAspectRatio_jfieldId);
                    // TransferLocalRef lets GetObject take over and release the local reference
                    // from GetObjectField while it returns a managed wrapper for that object.
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.PreserveAspectRatio>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (preserveAspectRatio_jfieldId == IntPtr.Zero)
						preserveAspectRatio_jfieldId = JNIEnv.GetFieldID (class_ref, "preserveAspectRatio", "Lcom/callenia/androidsvg/PreserveAspectRatio;");
					// ToLocalJniHandle makes a local reference for the value, or a zero handle for
					// null, which stores a Java null. The finally block deletes the reference even
					// if SetField throws, so repeated sets do not pile up local references.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, preserveAspectRatio_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Holds the Java class handle for SvgPreserveAspectRatioContainer once class_ref has
			/// resolved it.
			/// </summary>
			internal static IntPtr java_class_handle;
			/// <summary>
			/// Declared new so that this type's field and method lookups use its own Java class
			/// rather than the base class's class_ref. The preserveAspectRatio field ID above is
			/// resolved against this class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgPreserveAspectRatioContainer", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java object and passes the handle and ownership mode unchanged up
			/// the base chain.
			/// </summary>
			protected SvgPreserveAspectRatioContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SvgPreserveAspectRatioContainer); }
			}

			/// <summary>
			/// Constructor method ID for this exact class, kept separate from any base class's
			/// id_ctor.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPreserveAspectRatioContainer']/constructor[@name='SVG.SvgPreserveAspectRatioContainer' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgPreserveAspectRatioContainer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Follows the same rule as in SvgPaint: a derived managed type creates its own
					// registered Java type, while this exact type uses class_ref and the cached
					// ID.
					if (GetType () != typeof (SvgPreserveAspectRatioContainer)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgRadialGradient", DoNotGenerateAcw=true)]
		protected internal partial class SvgRadialGradient : global::Com.Callenia.Androidsvg.SVG.GradientElement {

			/// <summary>
			/// Each of cx, cy, fx, fy and r has its own static field ID. All five hold SVG$Length
			/// objects and are read and written with the same lazy-lookup pattern.
			/// </summary>
			static IntPtr cx_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/field[@name='cx']"
			[Register ("cx")]
			public global::Com.Callenia.Androidsvg.SVG.Length Cx {
				get {
					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					// Each get reads the Java field again and wraps whatever Length it holds now,
					// so a change made on the Java side is visible on the next read.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cx_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Length>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (cx_jfieldId == IntPtr.Zero)
						cx_jfieldId = JNIEnv.GetFieldID (class_ref, "cx", "Lcom/callenia/androidsvg/SVG$Length;");
					// The value's local reference lives only for the SetField call and is deleted
					// in finally whether or not the store succeeds.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for cy, looked up against this class's class_ref on the first use of Cy.
			/// </summary>
			static IntPtr cy_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/field[@name='cy']"
			[Register ("cy")]
			public global::Com.Callenia.Androidsvg.SVG.Length Cy {
				get {
					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, cy_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Length>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (cy_jfieldId == IntPtr.Zero)
						cy_jfieldId = JNIEnv.GetFieldID (class_ref, "cy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, cy_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for fx, looked up on the first use of Fx.
			/// </summary>
			static IntPtr fx_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/field[@name='fx']"
			[Register ("fx")]
			public global::Com.Callenia.Androidsvg.SVG.Length Fx {
				get {
					if (fx_jfieldId == IntPtr.Zero)
						fx_jfieldId = JNIEnv.GetFieldID (class_ref, "fx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fx_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Length>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (fx_jfieldId == IntPtr.Zero)
						fx_jfieldId = JNIEnv.GetFieldID (class_ref, "fx", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fx_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for fy, looked up on the first use of Fy.
			/// </summary>
			static IntPtr fy_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/field[@name='fy']"
			[Register ("fy")]
			public global::Com.Callenia.Androidsvg.SVG.Length Fy {
				get {
					if (fy_jfieldId == IntPtr.Zero)
						fy_jfieldId = JNIEnv.GetFieldID (class_ref, "fy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fy_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Length>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (fy_jfieldId == IntPtr.Zero)
						fy_jfieldId = JNIEnv.GetFieldID (class_ref, "fy", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fy_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Field ID for r, looked up on the first use of R.
			/// </summary>
			static IntPtr r_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/field[@name='r']"
			[Register ("r")]
			public global::Com.Callenia.Androidsvg.SVG.Length R {
				get {
					if (r_jfieldId == IntPtr.Zero)
						r_jfieldId = JNIEnv.GetFieldID (class_ref, "r", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, r_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Length>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (r_jfieldId == IntPtr.Zero)
						r_jfieldId = JNIEnv.GetFieldID (class_ref, "r", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, r_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Cached Java class handle for SvgRadialGradient. All five field IDs above are
			/// resolved against it.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgRadialGradient", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java SvgRadialGradient and passes ownership handling on to
			/// GradientElement.
			/// </summary>
			protected SvgRadialGradient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SvgRadialGradient); }
			}

			/// <summary>
			/// Constructor ID for SvgRadialGradient, used only when this exact type is being
			/// constructed.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgRadialGradient']/constructor[@name='SVG.SvgRadialGradient' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgRadialGradient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed type derived from SvgRadialGradient creates its own registered
					// Java type here instead of a plain SvgRadialGradient.
					if (GetType () != typeof (SvgRadialGradient)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgViewBoxContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgViewBoxContainer", DoNotGenerateAcw=true)]
		protected internal partial class SvgViewBoxContainer : global::Com.Callenia.Androidsvg.SVG.SvgPreserveAspectRatioContainer {

			/// <summary>
			/// Field ID for viewBox, whose Java type is SVG$Box rather than Length.
			/// </summary>
			static IntPtr viewBox_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgViewBoxContainer']/field[@name='viewBox']"
			[Register ("viewBox")]
			public global::Com.Callenia.Androidsvg.SVG.Box ViewBox {
				get {
					if (viewBox_jfieldId == IntPtr.Zero)
						viewBox_jfieldId = JNIEnv.GetFieldID (class_ref, "viewBox", "Lcom/callenia/androidsvg/SVG$Box;");
					// TransferLocalRef hands the returned local reference to GetObject, which
					// wraps it as a Box.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, viewBox_jfieldId);
                    var returnObject = GetObject<global::Com.Callenia.Androidsvg.SVG.Box>(__ret, JniHandleOwnership.TransferLocalRef);
					return returnObject;
				}
				set {
					if (viewBox_jfieldId == IntPtr.Zero)
						viewBox_jfieldId = JNIEnv.GetFieldID (class_ref, "viewBox", "Lcom/callenia/androidsvg/SVG$Box;");
					// A null value stores a Java null, and the local reference is deleted in
					// finally after the store.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, viewBox_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Hides the class_ref of SvgPreserveAspectRatioContainer, so viewBox is resolved on
			/// SvgViewBoxContainer. The inherited PreserveAspectRatio property keeps using its own
			/// class's ID.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgViewBoxContainer", ref java_class_handle);
				}
			}

			protected SvgViewBoxContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SvgViewBoxContainer); }
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgViewBoxContainer']/constructor[@name='SVG.SvgViewBoxContainer' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgViewBoxContainer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A derived managed type creates its own registered Java type, while an exact
					// SvgViewBoxContainer uses the cached ID on class_ref.
					if (GetType () != typeof (SvgViewBoxContainer)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Switch']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Switch", DoNotGenerateAcw=true)]
		protected internal partial class Switch : global::Com.Callenia.Androidsvg.SVG.Group {
			/// <summary>
			/// Switch adds no fields and only needs its own constructor ID, Java class handle and
			/// the Group ancestry it inherits.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Switch']/constructor[@name='SVG.Switch' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Switch () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of Switch creates its own registered Java type instead of
					// a plain Switch.
					if (GetType () != typeof (Switch)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java Switch class, so the constructor ID above is looked up on Switch
			/// and not on Group.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Switch", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java Switch, with the ownership mode passed through to Group.
			/// </summary>
			protected Switch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Switch); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Symbol']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Symbol", DoNotGenerateAcw=true)]
		protected internal partial class Symbol : global::Com.Callenia.Androidsvg.SVG.SvgViewBoxContainer, global::Com.Callenia.Androidsvg.SVG.INotDirectlyRendered {
			/// <summary>
			/// Constructor ID for Symbol. The type inherits the viewBox and preserveAspectRatio
			/// properties through SvgViewBoxContainer.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Symbol']/constructor[@name='SVG.Symbol' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Symbol () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass of Symbol creates its own registered Java type here.
					if (GetType () != typeof (Symbol)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			internal static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java Symbol class and caches it in java_class_handle on first access.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Symbol", ref java_class_handle);
				}
			}

			/// <summary>
			/// Wraps an existing Java Symbol, with the ownership mode passed through to
			/// SvgViewBoxContainer.
			/// </summary>
			protected Symbol (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Symbol); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TRef']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TRef", DoNotGenerateAcw=true)]
		protected internal partial class TRef : global::Com.Callenia.Androidsvg.SVG.TextContainer, global::Com.Callenia.Androidsvg.SVG.ITextChild {

			/// <summary>
			/// Field ID for href. Its Java type is java.lang.String, so it is converted to and from
			/// a .NET string instead of going through GetObject.
			/// </summary>
			static IntPtr href_jfieldId;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TRef']/field[@name='href']"
			[Register ("href")]
			public string Href {
				get {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, href_jfieldId);
					// GetString copies the Java string into a .NET string and, because of
					// TransferLocalRef, releases the local reference. A null field gives null.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (href_jfieldId == IntPtr.Zero)
						href_jfieldId = JNIEnv.GetFieldID (class_ref, "href", "Ljava/lang/String;");
					// NewString builds a Java string from value. Its local reference is deleted in
					// finally after the field has been stored.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, href_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			internal static IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TRef", ref java_class_handle);
				}
			}

			protected TRef (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TRef); }
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TRef']/constructor[@name='SVG.TRef' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected TRef () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (TRef)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Cached callback delegate for getTextRoot. It is built once and reached through the
			/// connector name in the Register attribute on the TextRoot getter.
			/// </summary>
			static Delegate cb_getTextRoot;
			/// <summary>
			/// Returns the delegate that Java invokes for getTextRoot on objects whose managed type
			/// overrides TextRoot, and creates it on the first request.
			/// </summary>
			static Delegate GetGetTextRootHandler ()
			{
				if (cb_getTextRoot == null)
					cb_getTextRoot = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextRoot);
				return cb_getTextRoot;
			}

			/// <summary>
			/// Java calls enter here. The managed peer is fetched with DoNotTransfer because
			/// native__this belongs to the JNI call. Reading TextRoot runs any managed override,
			/// and the result goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_GetTextRoot (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.TRef __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TRef> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TextRoot);
			}

			static Delegate cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			/// <summary>
			/// Same lazy one-time creation as the getter handler, for the setTextRoot callback.
			/// </summary>
			static Delegate GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler ()
			{
				if (cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == null)
					cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_);
				return cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			}

			/// <summary>
			/// Java-side setTextRoot calls land here. Both references belong to the caller, hence
			/// DoNotTransfer, and assigning TextRoot dispatches to any managed override.
			/// </summary>
			static void n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.TRef __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TRef> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.ITextRoot p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TextRoot = p0;
			}

			/// <summary>
			/// Method IDs for the virtual call path, each looked up once on the first get or set.
			/// </summary>
			static IntPtr id_getTextRoot;
			static IntPtr id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			public virtual unsafe global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TRef']/method[@name='getTextRoot' and count(parameter)=0]"
				[Register ("getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;", "GetGetTextRootHandler")]
				get {
					if (id_getTextRoot == IntPtr.Zero)
						id_getTextRoot = JNIEnv.GetMethodID (class_ref, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;");
					try {

						// For an exact TRef the call is virtual, so the Java object's own method
						// runs. For a managed subclass it is nonvirtual on ThresholdClass, which
						// reaches the Java TRef implementation instead of the Java override that
						// would call back into the managed override and recurse. The nonvirtual
						// path looks up its method ID on every call.
						if (GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallObjectMethod (Handle, id_getTextRoot), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				[Register ("setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V", "GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler")]
				set {
					if (id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == IntPtr.Zero)
						id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNIEnv.GetMethodID (class_ref, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V");
					// The value's local reference is released in finally whichever branch runs. A
					// null value passes a zero handle to setTextRoot.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						// Makes the same virtual-or-nonvirtual choice as the getter, for the same
						// reason.
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_, new JValue (native_value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V"), new JValue (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TSpan']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TSpan", DoNotGenerateAcw=true)]
		protected internal partial class TSpan : global::Com.Callenia.Androidsvg.SVG.TextPositionedContainer, global::Com.Callenia.Androidsvg.SVG.ITextChild {
			/// <summary>
			/// TSpan keeps its own static slots for the constructor ID, class handle, TextRoot
			/// callbacks and method IDs, separate from those of TRef.
			/// </summary>
			static IntPtr id_ctor;

			internal static IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java TSpan, with the handle and transfer mode passed through to
			/// TextPositionedContainer.
			/// </summary>
			protected TSpan (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_getTextRoot;

			static Delegate cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;

			static IntPtr id_getTextRoot;
			static IntPtr id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
		}

	}
}
