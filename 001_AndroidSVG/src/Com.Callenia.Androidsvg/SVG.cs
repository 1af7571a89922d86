/*
 * Gives managed code access to Java classes nested in SVG: two container elements, SolidColor and
 * Stop, and the Style property set. Each property getter and setter goes through JNI. It looks up
 * its field or method ID on first use, caches that ID in a static field, and converts between JNI
 * references and managed wrappers. When Java dispatches getChildren or addChild to a managed
 * override, the call arrives through a static n_ method, whose delegate is created once by the
 * handler method named in the Register attribute. Constructors allocate the Java object, bind its
 * handle to the managed peer, and only then run the Java constructor.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG : global::Java.Lang.Object {


		protected internal partial class SolidColor : global::Com.Callenia.Androidsvg.SVG.SvgElementBase, global::Com.Callenia.Androidsvg.SVG.ISvgContainer {
			/// <summary>
			/// Returns the Java element's children as a managed list wrapper. Each read calls
			/// getChildren through JNI again; no managed field stores the list between reads.
			/// </summary>
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.SVG.SvgObject> Children {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SolidColor']/method[@name='getChildren' and count(parameter)=0]"
				[Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler")]
				get {
					// A method ID stays valid while its class is loaded, so the lookup runs once
					// and every later read reuses the cached value.
					if (id_getChildren == IntPtr.Zero)
						id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
					try {

						// When the peer is exactly this binding type, an ordinary virtual call is
						// made. For a managed subclass, the Java class's own getChildren is called
						// nonvirtually, so a subclass override reached from Java through
						// n_GetChildren does not loop back into itself. TransferLocalRef hands the
						// returned local reference to the list wrapper, which then owns it.
						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildren", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Supplies the native callback for getChildren, as named in the Register attribute on
			/// Children. The delegate is built on the first request and kept in a static field, so
			/// every caller gets the same instance and it stays reachable while Java can still call
			/// it.
			/// </summary>
			static Delegate GetGetChildrenHandler ()
			{
				if (cb_getChildren == null)
					cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
				return cb_getChildren;
			}

			/// <summary>
			/// Java enters here when getChildren is dispatched to a managed override. The method
			/// finds the managed peer, reads Children, which runs any override, and returns the
			/// list as a new local reference to the Java caller.
			/// </summary>
			static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer, because the reference belongs to the Java caller's frame and the
				// managed side must not delete it.
				global::Com.Callenia.Androidsvg.SVG.SolidColor __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SolidColor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.Children);
			}
#pragma warning restore 0169

			#pragma warning disable 0169
			/// <summary>
			/// Uses the same lazy, cached delegate pattern as the getChildren handler, here for
			/// addChild with one object argument.
			/// </summary>
			static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler ()
			{
				if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
					cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
				return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			}

			/// <summary>
			/// Maps the Java receiver and the argument to their managed wrappers without taking
			/// ownership of either reference. It then forwards to AddChild, so a managed override
			/// receives the call.
			/// </summary>
			static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.SolidColor __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SolidColor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.SvgObject p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddChild (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Reports this class so the Children getter can tell a plain SolidColor, which gets a
			/// virtual call, from a managed subclass, which gets a nonvirtual one.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.SolidColor); }
			}
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Stop']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Stop", DoNotGenerateAcw=true)]
		protected internal partial class Stop : global::Com.Callenia.Androidsvg.SVG.SvgElementBase, global::Com.Callenia.Androidsvg.SVG.ISvgContainer {
			/// <summary>
			/// JNI field ID for Stop.offset, shared by all instances. It stays zero until the
			/// Offset getter or setter first needs it.
			/// </summary>
			static IntPtr offset_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Stop']/field[@name='offset']"
			[Register ("offset")]
			public global::Java.Lang.Float Offset {
				get {
					if (offset_jfieldId == IntPtr.Zero)
						offset_jfieldId = JNIEnv.GetFieldID (class_ref, "offset", "Ljava/lang/Float;");
					// GetObjectField returns a new local reference. TransferLocalRef lets the
					// Float wrapper take it over, so the reference is released once and not
					// leaked.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, offset_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (offset_jfieldId == IntPtr.Zero)
						offset_jfieldId = JNIEnv.GetFieldID (class_ref, "offset", "Ljava/lang/Float;");
					// The value becomes a local reference only for the SetField call. The finally
					// block deletes it even if SetField throws, so repeated sets do not fill the
					// JNI local reference table.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, offset_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Cache for the Java class handle of SVG$Stop. It is declared new so that Stop keeps
			/// its own slot instead of sharing the inherited one.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// FindClass resolves the class by its JNI name on the first call and stores
					// the handle through the ref parameter, so later reads reuse it.
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Stop", ref java_class_handle);
				}
			}

			/// <summary>
			/// Gives the nonvirtual call in Children the Java class that holds Stop's own method
			/// bodies.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::Com.Callenia.Androidsvg.SVG.Stop); }
			}

			/// <summary>
			/// Wraps an existing Java object. The transfer argument says whether the wrapper takes
			/// over javaReference; GetObject in the callbacks below produces wrappers this way.
			/// </summary>
			protected Stop (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// Cached ID of the no-argument Java constructor, set the first time a Stop is
			/// constructed directly.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Stop']/constructor[@name='SVG.Stop' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected unsafe Stop () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already attached means the Java object exists, for example when
				// Java created it and the peer is being activated, so no second instance is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass has its own Java type. The instance is therefore created
					// from GetType() with the ()V signature, so that type's constructor runs
					// rather than Stop's.
					if (GetType () != typeof (Stop)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Allocation and construction are split. SetHandle binds the new object to
					// this peer between StartCreateInstance and FinishCreateInstance, so any call
					// the Java constructor makes back into managed code finds this object.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the getChildren callback; it stays null until
			/// GetGetChildrenHandler first runs.
			/// </summary>
			static Delegate cb_getChildren;
#pragma warning disable 0169
			static Delegate GetGetChildrenHandler ()
			{
				if (cb_getChildren == null)
					cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
				return cb_getChildren;
			}

			/// <summary>
			/// Called from Java when a managed subclass overrides Children. It resolves the peer
			/// without taking ownership of its reference and returns the list to the Java caller as
			/// a new local reference.
			/// </summary>
			static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.Stop __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Stop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.Children);
			}
#pragma warning restore 0169

			static IntPtr id_getChildren;
			/// <summary>
			/// Stop's children, read through JNI on every access. The method ID is cached in
			/// id_getChildren after the first read.
			/// </summary>
			public virtual unsafe global::System.Collections.Generic.IList<global::Com.Callenia.Androidsvg.SVG.SvgObject> Children {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Stop']/method[@name='getChildren' and count(parameter)=0]"
				[Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler")]
				get {
					if (id_getChildren == IntPtr.Zero)
						id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
					try {

						// Exact Stop instances use a virtual call. Subclasses call the Java
						// Stop.getChildren nonvirtually, so an override reached from Java through
						// n_GetChildren is not entered again. In both cases the list wrapper takes
						// over the returned reference.
						if (GetType () == ThresholdType)
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaList<global::Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChildren", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Holds the addChild callback delegate once its handler has created it.
			/// </summary>
			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			#pragma warning disable 0169
			static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler ()
			{
				if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
					cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
				return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			}

			/// <summary>
			/// Bridges a Java addChild call to the managed AddChild. Both the receiver and the
			/// child are converted to wrappers without taking ownership of either reference.
			/// </summary>
			static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.Stop __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Stop> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.SvgObject p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddChild (p0);
			}
#pragma warning restore 0169

			static IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Style", DoNotGenerateAcw=true)]
		public partial class Style : global::Java.Lang.Object, global::Java.Lang.ICloneable {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='FONT_WEIGHT_BOLD']"
			[Register ("FONT_WEIGHT_BOLD")]
			public const int FontWeightBold = (int) 700;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='FONT_WEIGHT_BOLDER']"
			[Register ("FONT_WEIGHT_BOLDER")]
			public const int FontWeightBolder = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='FONT_WEIGHT_LIGHTER']"
			[Register ("FONT_WEIGHT_LIGHTER")]
			public const int FontWeightLighter = (int) -1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='FONT_WEIGHT_NORMAL']"
			[Register ("FONT_WEIGHT_NORMAL")]
			public const int FontWeightNormal = (int) 400;
			/// <summary>
			/// JNI field ID for Style.clip. It is found by name and type signature on first access
			/// and then shared by every Style.
			/// </summary>
			static IntPtr clip_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='clip']"
			[Register ("clip")]
			public global::Com.Callenia.Androidsvg.SVG.CSSClipRect Clip {
				get {
					if (clip_jfieldId == IntPtr.Zero)
						clip_jfieldId = JNIEnv.GetFieldID (class_ref, "clip", "Lcom/callenia/androidsvg/SVG$CSSClipRect;");
					// TransferLocalRef hands the local reference from GetObjectField to the
					// CSSClipRect wrapper, so the getter leaves no reference behind.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, clip_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.CSSClipRect> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (clip_jfieldId == IntPtr.Zero)
						clip_jfieldId = JNIEnv.GetFieldID (class_ref, "clip", "Lcom/callenia/androidsvg/SVG$CSSClipRect;");
					// The local reference made for the new value lives only across SetField and is
					// deleted in finally, whether or not the store succeeds.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, clip_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr clipPath_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='clipPath']"
			[Register ("clipPath")]
			public string ClipPath {
				get {
					if (clipPath_jfieldId == IntPtr.Zero)
						clipPath_jfieldId = JNIEnv.GetFieldID (class_ref, "clipPath", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, clipPath_jfieldId);
					// GetString builds a separate managed string from the Java one and releases
					// the local reference. A later change to the field does not alter a string
					// returned earlier.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (clipPath_jfieldId == IntPtr.Zero)
						clipPath_jfieldId = JNIEnv.GetFieldID (class_ref, "clipPath", "Ljava/lang/String;");
					// NewString creates a Java string from the managed value. The local reference
					// is deleted after SetField because the field then holds its own reference to
					// the string.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, clipPath_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr clipRule_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='clipRule']"
			[Register ("clipRule")]
			public global::Com.Callenia.Androidsvg.SVG.Style.FillRule ClipRule {
				get {
					if (clipRule_jfieldId == IntPtr.Zero)
						clipRule_jfieldId = JNIEnv.GetFieldID (class_ref, "clipRule", "Lcom/callenia/androidsvg/SVG$Style$FillRule;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, clipRule_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style.FillRule> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (clipRule_jfieldId == IntPtr.Zero)
						clipRule_jfieldId = JNIEnv.GetFieldID (class_ref, "clipRule", "Lcom/callenia/androidsvg/SVG$Style$FillRule;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, clipRule_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr color_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='color']"
			[Register ("color")]
			public global::Com.Callenia.Androidsvg.SVG.Colour Color {
				get {
					if (color_jfieldId == IntPtr.Zero)
						color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/callenia/androidsvg/SVG$Colour;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, color_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Colour> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (color_jfieldId == IntPtr.Zero)
						color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/callenia/androidsvg/SVG$Colour;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, color_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr direction_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='direction']"
			[Register ("direction")]
			public global::Com.Callenia.Androidsvg.SVG.Style.TextDirection Direction {
				get {
					if (direction_jfieldId == IntPtr.Zero)
						direction_jfieldId = JNIEnv.GetFieldID (class_ref, "direction", "Lcom/callenia/androidsvg/SVG$Style$TextDirection;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, direction_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style.TextDirection> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (direction_jfieldId == IntPtr.Zero)
						direction_jfieldId = JNIEnv.GetFieldID (class_ref, "direction", "Lcom/callenia/androidsvg/SVG$Style$TextDirection;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, direction_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr display_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='display']"
			[Register ("display")]
			public global::Java.Lang.Boolean Display {
				get {
					if (display_jfieldId == IntPtr.Zero)
						display_jfieldId = JNIEnv.GetFieldID (class_ref, "display", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, display_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (display_jfieldId == IntPtr.Zero)
						display_jfieldId = JNIEnv.GetFieldID (class_ref, "display", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, display_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr fill_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='fill']"
			[Register ("fill")]
			public global::Com.Callenia.Androidsvg.SVG.SvgPaint Fill {
				get {
					if (fill_jfieldId == IntPtr.Zero)
						fill_jfieldId = JNIEnv.GetFieldID (class_ref, "fill", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fill_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgPaint> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fill_jfieldId == IntPtr.Zero)
						fill_jfieldId = JNIEnv.GetFieldID (class_ref, "fill", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fill_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr fillOpacity_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='fillOpacity']"
			[Register ("fillOpacity")]
			public global::Java.Lang.Float FillOpacity {
				get {
					if (fillOpacity_jfieldId == IntPtr.Zero)
						fillOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "fillOpacity", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fillOpacity_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fillOpacity_jfieldId == IntPtr.Zero)
						fillOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "fillOpacity", "Ljava/lang/Float;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fillOpacity_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr fontFamily_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='fontFamily']"
			[Register ("fontFamily")]
			public global::System.Collections.IList FontFamily {
				get {
					if (fontFamily_jfieldId == IntPtr.Zero)
						fontFamily_jfieldId = JNIEnv.GetFieldID (class_ref, "fontFamily", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fontFamily_jfieldId);
					return global::Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fontFamily_jfieldId == IntPtr.Zero)
						fontFamily_jfieldId = JNIEnv.GetFieldID (class_ref, "fontFamily", "Ljava/util/List;");
					// JavaList.ToLocalJniHandle turns the managed list into a local reference to a
					// Java list. As in the other setters, that reference is deleted after the
					// store.
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fontFamily_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr fontSize_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='fontSize']"
			[Register ("fontSize")]
			public global::Com.Callenia.Androidsvg.SVG.Length FontSize {
				get {
					if (fontSize_jfieldId == IntPtr.Zero)
						fontSize_jfieldId = JNIEnv.GetFieldID (class_ref, "fontSize", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fontSize_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fontSize_jfieldId == IntPtr.Zero)
						fontSize_jfieldId = JNIEnv.GetFieldID (class_ref, "fontSize", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fontSize_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr fontWeight_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='fontWeight']"
			[Register ("fontWeight")]
			public global::Java.Lang.Integer FontWeight {
				get {
					if (fontWeight_jfieldId == IntPtr.Zero)
						fontWeight_jfieldId = JNIEnv.GetFieldID (class_ref, "fontWeight", "Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fontWeight_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fontWeight_jfieldId == IntPtr.Zero)
						fontWeight_jfieldId = JNIEnv.GetFieldID (class_ref, "fontWeight", "Ljava/lang/Integer;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fontWeight_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr markerEnd_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='markerEnd']"
			[Register ("markerEnd")]
			public string MarkerEnd {
				get {
					if (markerEnd_jfieldId == IntPtr.Zero)
						markerEnd_jfieldId = JNIEnv.GetFieldID (class_ref, "markerEnd", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, markerEnd_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (markerEnd_jfieldId == IntPtr.Zero)
						markerEnd_jfieldId = JNIEnv.GetFieldID (class_ref, "markerEnd", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, markerEnd_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr markerMid_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='markerMid']"
			[Register ("markerMid")]
			public string MarkerMid {
				get {
					if (markerMid_jfieldId == IntPtr.Zero)
						markerMid_jfieldId = JNIEnv.GetFieldID (class_ref, "markerMid", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, markerMid_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (markerMid_jfieldId == IntPtr.Zero)
						markerMid_jfieldId = JNIEnv.GetFieldID (class_ref, "markerMid", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, markerMid_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr markerStart_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='markerStart']"
			[Register ("markerStart")]
			public string MarkerStart {
				get {
					if (markerStart_jfieldId == IntPtr.Zero)
						markerStart_jfieldId = JNIEnv.GetFieldID (class_ref, "markerStart", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, markerStart_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (markerStart_jfieldId == IntPtr.Zero)
						markerStart_jfieldId = JNIEnv.GetFieldID (class_ref, "markerStart", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, markerStart_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr mask_jfieldId;
			static IntPtr opacity_jfieldId;
			static IntPtr overflow_jfieldId;
			static IntPtr solidColor_jfieldId;
			static IntPtr solidOpacity_jfieldId;
			static IntPtr specifiedFlags_jfieldId;
			static IntPtr stopColor_jfieldId;
			static IntPtr stopOpacity_jfieldId;
			static IntPtr stroke_jfieldId;
			static IntPtr strokeDashArray_jfieldId;
			static IntPtr strokeDashOffset_jfieldId;
			static IntPtr strokeLineCap_jfieldId;
			static IntPtr strokeLineJoin_jfieldId;
			static IntPtr strokeMiterLimit_jfieldId;
			static IntPtr strokeOpacity_jfieldId;
			static IntPtr strokeWidth_jfieldId;
			static IntPtr viewportFill_jfieldId;
			static IntPtr viewportFillOpacity_jfieldId;
			static IntPtr visibility_jfieldId;

			/// <summary>
			/// Declared new, so it hides the inherited field of the same name and Style has a
			/// separate class handle slot.
			/// </summary>
			internal static new IntPtr java_class_handle;

			/// <summary>
			/// Wraps an existing Java Style object. The transfer argument decides whether the
			/// wrapper takes ownership of javaReference.
			/// </summary>
			protected Style (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/constructor[@name='SVG.Style' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected unsafe Style () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached to this peer.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass, the subclass's own Java type is instantiated with
					// its no-argument constructor.
					if (GetType () != typeof (Style)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The Style constructor ID is looked up once and reused. SetHandle sits
					// between allocation and FinishCreateInstance, so the peer is bound before the
					// Java constructor body runs.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static IntPtr id_getDefaultStyle;
			static Delegate cb_resetNonInheritingProperties;
			static IntPtr id_resetNonInheritingProperties;
			static Delegate cb_resetNonInheritingProperties_Z;
			static IntPtr id_resetNonInheritingProperties_Z;

		}
	}
}
