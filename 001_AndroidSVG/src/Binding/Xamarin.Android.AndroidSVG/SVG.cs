/*
 * Exposes Java SVG object classes to .NET through JNI. These are the SVG object, element base,
 * element, linear gradient and paint classes, a conditional element and a container interface
 * wrapper. Each property looks up a JNI field or method ID once, stores it, then reads or writes
 * through the instance's Handle. Returned local references are wrapped with TransferLocalRef, and
 * local references made for arguments are deleted in finally blocks. Each class resolves its own
 * Java class through class_ref, and ThresholdClass and ThresholdType pick the dispatch and
 * construction path. The static n_ callbacks, exposed through cached Get…Handler delegates, let
 * Java calls reach managed members.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Callenia.Androidsvg;

namespace Com.Callenia.Androidsvg {

	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']"
	public partial class SVG : global::Java.Lang.Object {
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgConditionalElement']"
		protected internal partial class SvgConditionalElement : global::Com.Callenia.Androidsvg.SVG.SvgElement, global::Com.Callenia.Androidsvg.SVG.ISvgConditional {
			/// <summary>
			/// Builds the delegate for the Java-to-managed setSystemLanguage callback named in the
			/// Register attribute on the setter. It is created on the first request and the same
			/// instance is returned afterwards, so JNINativeWrapper wraps the callback only once.
			/// </summary>
			static System.Delegate GetSetSystemLanguage_Ljava_util_Set_Handler ()
			{
				if (cb_setSystemLanguage_Ljava_util_Set_ == null)
					cb_setSystemLanguage_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSystemLanguage_Ljava_util_Set_);
				return cb_setSystemLanguage_Ljava_util_Set_;
			}
			
			/// <summary>
			/// Runs when Java calls setSystemLanguage on an object with a managed peer. Both the
			/// this pointer and the Set argument use DoNotTransfer because those references belong
			/// to the calling JNI frame. The value is assigned through the virtual SystemLanguage
			/// setter, so a managed override receives it.
			/// </summary>
			static void n_SetSystemLanguage_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Callenia.Androidsvg.SVG.SvgConditionalElement __this = global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.SvgConditionalElement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				System.Collections.Generic.ICollection<string> p0 = Android.Runtime.JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SystemLanguage = p0;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgConditionalElement']/method[@name='getSystemLanguage' and count(parameter)=0]"
			public virtual unsafe global::System.Collections.Generic.ICollection<string> SystemLanguage {
				// The getter returns a string collection wrapping the java.util.Set that the Java
				// getSystemLanguage returns. The wrapper takes ownership of the returned local
				// reference.
				[Register ("getSystemLanguage", "()Ljava/util/Set;", "GetGetSystemLanguageHandler")]
				get {
					if (id_getSystemLanguage == IntPtr.Zero)
						id_getSystemLanguage = JNIEnv.GetMethodID (class_ref, "getSystemLanguage", "()Ljava/util/Set;");
					try {
						// When the object's runtime type is exactly ThresholdType, a normal
						// virtual JNI call is made. For a managed subclass, the nonvirtual call on
						// ThresholdClass runs that class's Java implementation rather than
						// dispatching back to a managed override. In that path the method ID is
						// looked up on every call instead of being cached.
						if (((object) this).GetType () == ThresholdType)
							return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getSystemLanguage), JniHandleOwnership.TransferLocalRef);
						else
							return global::Android.Runtime.JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSystemLanguage", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				[Register ("setSystemLanguage", "(Ljava/util/Set;)V", "GetSetSystemLanguage_Ljava_util_Set_Handler")]
				set {
					if (id_setSystemLanguage_Ljava_util_Set_ == IntPtr.Zero)
						id_setSystemLanguage_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setSystemLanguage", "(Ljava/util/Set;)V");
					// Converts the managed collection into a new local Java Set reference for the
					// call. The finally block deletes it whether the call succeeds or throws, so
					// repeated sets do not fill the JNI local reference table.
					IntPtr native_value = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (value);
					try {
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod (Handle, id_setSystemLanguage_Ljava_util_Set_, new JValue (native_value));
						else
							JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSystemLanguage", "(Ljava/util/Set;)V"), new JValue (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			
		}
		
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgContainer", DoNotGenerateAcw=true)]
		internal partial class ISvgContainerInvoker : global::Java.Lang.Object, global::Com.Callenia.Androidsvg.SVG.ISvgContainer {
			/// <summary>
			/// Per-instance global reference to the wrapped object's own runtime Java class, not
			/// the interface. It serves as ThresholdClass and as the class for method ID lookups.
			/// It stays valid across JNI frames until Dispose releases it.
			/// </summary>
			IntPtr class_ref;
			

			/// <summary>
			/// Validate runs before the base constructor takes the handle, so a Java object of the
			/// wrong type throws before any wrapper exists. The class reference from GetObjectClass
			/// is local to the current frame. It is therefore promoted to a global reference and
			/// the local one is deleted at once.
			/// </summary>
			public ISvgContainerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ISvgContainerInvoker); }
			}

			/// <summary>
			/// Returns the managed peer for a Java handle typed as the container interface. The
			/// transfer argument decides whether the caller's local reference is handed over.
			/// </summary>
			public static new Com.Callenia.Androidsvg.SVG.ISvgContainer GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.ISvgContainer> (handle, transfer);
			}

			/// <summary>
			/// Checks the handle against java_class_ref, the interface class resolved once at type
			/// initialization. For an object whose Java class does not implement it, the message
			/// reads "Unable to convert instance of type '&lt;its class&gt;' to type
			/// 'com.callenia.androidsvg.SVG.SvgContainer'." On success the same handle is returned
			/// unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.callenia.androidsvg.SVG.SvgContainer"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base releases the instance handle.
			/// Zeroing class_ref makes a repeated Dispose skip the DeleteGlobalRef, so the same
			/// global reference is never freed twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Holds the JNI callback delegate for getChildren, created lazily by the handler
			/// below.
			/// </summary>
			static Delegate cb_getChildren;
			static Delegate GetGetChildrenHandler ()
			{
				if (cb_getChildren == null)
					cb_getChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChildren);
				return cb_getChildren;
			}
			
			/// <summary>
			/// Serves a Java call to getChildren by reading the managed Children list and copying
			/// it into a new Java List local reference. That reference is returned to the Java
			/// caller, which is why it is not deleted here.
			/// </summary>
			static IntPtr n_GetChildren (IntPtr jnienv, IntPtr native__this)
			{
				Com.Callenia.Androidsvg.SVG.ISvgContainer __this = global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.ISvgContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return Android.Runtime.JavaList<Com.Callenia.Androidsvg.SVG.SvgObject>.ToLocalJniHandle (__this.Children);
			}
			
			/// <summary>
			/// An instance field rather than a static one, because each invoker resolves the ID
			/// against its own class_ref. Different wrapped objects may have different concrete
			/// classes.
			/// </summary>
			IntPtr id_getChildren;
			public unsafe global::System.Collections.Generic.IList<Com.Callenia.Androidsvg.SVG.SvgObject> Children {
				get {
					if (id_getChildren == IntPtr.Zero)
						id_getChildren = JNIEnv.GetMethodID (class_ref, "getChildren", "()Ljava/util/List;");
					// A plain virtual call suffices here because the invoker has no managed
					// subclass behaviour to bypass. The List's local reference is handed to the
					// JavaList wrapper.
					return Android.Runtime.JavaList<Com.Callenia.Androidsvg.SVG.SvgObject>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_getChildren), JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler ()
			{
				if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
					cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
				return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			}
			
			/// <summary>
			/// Serves a Java call to addChild. It resolves the container peer and the SvgObject
			/// argument with DoNotTransfer, since both references belong to the JNI caller, then
			/// forwards to the managed AddChild.
			/// </summary>
			static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Com.Callenia.Androidsvg.SVG.ISvgContainer __this = global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.ISvgContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Com.Callenia.Androidsvg.SVG.SvgObject p0 = global::Java.Lang.Object.GetObject<Com.Callenia.Androidsvg.SVG.SvgObject> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddChild (p0);
			}
			
			IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			
			/// <summary>
			/// Static reference to the container interface class, found once when the type
			/// initializes. It is used by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgContainer");
		}
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElement']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgElement", DoNotGenerateAcw=true)]
		public partial class SvgElement : global::Com.Callenia.Androidsvg.SVG.SvgElementBase {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElement']/field[@name='boundingBox']"
			[Register ("boundingBox")]
			public global::Com.Callenia.Androidsvg.SVG.Box BoundingBox {
				// Reads the Java field directly with GetObjectField, so no Java getter or virtual
				// dispatch is involved. The field ID is cached in the static id_boundingBox, which
				// the getter and setter share, so whichever runs first performs the lookup for all
				// instances.
				get {
					if (id_boundingBox == IntPtr.Zero)
						id_boundingBox = JNIEnv.GetFieldID (class_ref, "boundingBox", "Lcom/callenia/androidsvg/SVG$Box;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_boundingBox);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_boundingBox == IntPtr.Zero)
						id_boundingBox = JNIEnv.GetFieldID (class_ref, "boundingBox", "Lcom/callenia/androidsvg/SVG$Box;");
					// The value gets a temporary local reference for SetField. Deleting that
					// reference afterwards does not clear the field, because the Java field keeps
					// its own reference to the object.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_boundingBox, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_boundingBox;
			/// <summary>
			/// Backing cache for class_ref. FindClass with a ref argument fills it on the first
			/// call and returns the stored handle afterwards.
			/// </summary>
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// Hides the base class_ref so that field and method IDs for this class are looked up
			/// on its own Java class. The boundingBox field is declared there.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgElement", ref java_class_handle);
				}
			}
			
			/// <summary>
			/// Tells the runtime which Java class this managed type stands for. The default
			/// constructor and nonvirtual calls rely on it to tell an exact instance from a managed
			/// subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (SvgElement); }
			}

			/// <summary>
			/// Wraps an existing Java object without creating one. The transfer argument says
			/// whether this peer takes ownership of the reference.
			/// </summary>
			protected SvgElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElement']/constructor[@name='SVG.SvgElement' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgElement () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base is called with IntPtr.Zero, so a nonzero Handle here means the Java
				// object already exists and is bound to this peer. Nothing more is created in that
				// case.
				if (Handle != IntPtr.Zero)
					return;
				try {
					// For a managed subclass, the Java instance is created from the subclass's own
					// type with the "()V" signature rather than from SvgElement's class.
					// Allocation and the constructor call are split so SetHandle binds this peer
					// before the Java constructor runs.
					if (GetType () != typeof (SvgElement)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// Exact-type path: the no-argument <init> ID is cached once in id_ctor. The
					// instance is then allocated and constructed on class_ref.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgElementBase", DoNotGenerateAcw=true)]
		public partial class SvgElementBase : global::Com.Callenia.Androidsvg.SVG.SvgObject {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/field[@name='baseStyle']"
			[Register ("baseStyle")]
			public global::Com.Callenia.Androidsvg.SVG.Style BaseStyle {
				// Reads baseStyle straight from the Java field. A null field yields a null Style,
				// and otherwise the peer takes over the local reference.
				get {
					if (id_baseStyle == IntPtr.Zero)
						id_baseStyle = JNIEnv.GetFieldID (class_ref, "baseStyle", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_baseStyle);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_baseStyle == IntPtr.Zero)
						id_baseStyle = JNIEnv.GetFieldID (class_ref, "baseStyle", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_baseStyle, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_baseStyle;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/field[@name='classNames']"
			[Register ("classNames")]
			public global::System.Collections.IList ClassNames {
				// The field is exposed as a non-generic IList, so its elements are untyped.
				// Readers must cast each item themselves.
				get {
					if (id_classNames == IntPtr.Zero)
						id_classNames = JNIEnv.GetFieldID (class_ref, "classNames", "Ljava/util/List;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_classNames);
					return Android.Runtime.JavaList.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_classNames == IntPtr.Zero)
						id_classNames = JNIEnv.GetFieldID (class_ref, "classNames", "Ljava/util/List;");
					// Converts the managed list into a new local Java List reference. The finally
					// block deletes it after storing.
					IntPtr native_value = Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_classNames, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_classNames;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/field[@name='id']"
			[Register ("id")]
			public string Id {
				get {
					if (id_id == IntPtr.Zero)
						id_id = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_id);
					// GetString with TransferLocalRef turns the Java string into a .NET string and
					// releases the local reference.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_id == IntPtr.Zero)
						id_id = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
					// NewString makes a new local Java string for the assignment. It is deleted in
					// finally once the field holds its own reference.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, id_id, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_id;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/field[@name='spacePreserve']"
			[Register ("spacePreserve")]
			public global::Java.Lang.Boolean SpacePreserve {
				// The field holds a boxed java.lang.Boolean rather than a primitive. It can
				// therefore be null as well as true or false, and callers must handle the null
				// case.
				get {
					if (id_spacePreserve == IntPtr.Zero)
						id_spacePreserve = JNIEnv.GetFieldID (class_ref, "spacePreserve", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_spacePreserve);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_spacePreserve == IntPtr.Zero)
						id_spacePreserve = JNIEnv.GetFieldID (class_ref, "spacePreserve", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_spacePreserve, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_spacePreserve;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/field[@name='style']"
			[Register ("style")]
			public global::Com.Callenia.Androidsvg.SVG.Style Style {
				// Same direct field access as BaseStyle, but for the separate style field. Each
				// has its own cached ID, id_style and id_baseStyle, so the two values are read and
				// written independently.
				get {
					if (id_style == IntPtr.Zero)
						id_style = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_style);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_style == IntPtr.Zero)
						id_style = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_style, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_style;
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// Resolves SvgElementBase's own Java class, where baseStyle, classNames, id,
			/// spacePreserve and style are declared. Subclasses hide this with their own class_ref,
			/// so these IDs come from the declaring class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgElementBase", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (SvgElementBase); }
			}

			protected SvgElementBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgElementBase']/constructor[@name='SVG.SvgElementBase' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgElementBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				try {
					// Same split as in SvgElement: a managed subclass creates its Java instance
					// from its own type. An exact SvgElementBase uses the cached <init> ID on
					// class_ref.
					if (GetType () != typeof (SvgElementBase)) {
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
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgLinearGradient", DoNotGenerateAcw=true)]
		protected internal partial class SvgLinearGradient : global::Com.Callenia.Androidsvg.SVG.GradientElement {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']/field[@name='x1']"
			[Register ("x1")]
			public global::Com.Callenia.Androidsvg.SVG.Length X1 {
				// The four coordinates x1, y1, x2 and y2 are separate Java Length fields. Each has
				// its own cached field ID, and a getter returns a peer that owns the fetched local
				// reference.
				get {
					if (id_x1 == IntPtr.Zero)
						id_x1 = JNIEnv.GetFieldID (class_ref, "x1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_x1);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_x1 == IntPtr.Zero)
						id_x1 = JNIEnv.GetFieldID (class_ref, "x1", "Lcom/callenia/androidsvg/SVG$Length;");
					// Local reference for the Length value, deleted in finally after the field is
					// set. The same pattern repeats for X2, Y1 and Y2.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_x1, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_x1;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']/field[@name='x2']"
			[Register ("x2")]
			public global::Com.Callenia.Androidsvg.SVG.Length X2 {
				get {
					if (id_x2 == IntPtr.Zero)
						id_x2 = JNIEnv.GetFieldID (class_ref, "x2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_x2);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_x2 == IntPtr.Zero)
						id_x2 = JNIEnv.GetFieldID (class_ref, "x2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_x2, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_x2;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']/field[@name='y1']"
			[Register ("y1")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y1 {
				get {
					if (id_y1 == IntPtr.Zero)
						id_y1 = JNIEnv.GetFieldID (class_ref, "y1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_y1);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_y1 == IntPtr.Zero)
						id_y1 = JNIEnv.GetFieldID (class_ref, "y1", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_y1, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_y1;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']/field[@name='y2']"
			[Register ("y2")]
			public global::Com.Callenia.Androidsvg.SVG.Length Y2 {
				get {
					if (id_y2 == IntPtr.Zero)
						id_y2 = JNIEnv.GetFieldID (class_ref, "y2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_y2);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_y2 == IntPtr.Zero)
						id_y2 = JNIEnv.GetFieldID (class_ref, "y2", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_y2, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_y2;
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// Field IDs for x1 to y2 are resolved on this class, where the fields are declared,
			/// not on the base gradient class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgLinearGradient", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (SvgLinearGradient); }
			}

			protected SvgLinearGradient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgLinearGradient']/constructor[@name='SVG.SvgLinearGradient' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgLinearGradient () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				try {
					// A managed subclass gets its Java instance created from its own type.
					// Otherwise the no-argument <init> ID is cached and used on
					// SvgLinearGradient's Java class.
					if (GetType () != typeof (SvgLinearGradient)) {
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
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgObject']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgObject", DoNotGenerateAcw=true)]
		public partial class SvgObject : global::Java.Lang.Object {
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgObject']/field[@name='document']"
			[Register ("document")]
			public global::Com.Callenia.Androidsvg.SVG Document {
				// Reads the document field, which is typed as the outer SVG class. The returned
				// peer owns the fetched local reference.
				get {
					if (id_document == IntPtr.Zero)
						id_document = JNIEnv.GetFieldID (class_ref, "document", "Lcom/callenia/androidsvg/SVG;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_document);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_document == IntPtr.Zero)
						id_document = JNIEnv.GetFieldID (class_ref, "document", "Lcom/callenia/androidsvg/SVG;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_document, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_document;
			
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgObject']/field[@name='parent']"
			[Register ("parent")]
			public global::Com.Callenia.Androidsvg.SVG.ISvgContainer Parent {
				// The Java field's signature names the SvgContainer type. The value is returned
				// through the container interface, so any class implementing it can be read here.
				get {
					if (id_parent == IntPtr.Zero)
						id_parent = JNIEnv.GetFieldID (class_ref, "parent", "Lcom/callenia/androidsvg/SVG$SvgContainer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, id_parent);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ISvgContainer> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (id_parent == IntPtr.Zero)
						id_parent = JNIEnv.GetFieldID (class_ref, "parent", "Lcom/callenia/androidsvg/SVG$SvgContainer;");
					// Local reference to the new parent, deleted in finally after SetField stores
					// it. A null parent is passed through to the call unchanged.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, id_parent, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr id_parent;
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// Resolves SvgObject's Java class, where document and parent are declared. Those field
			/// IDs are looked up against it.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$SvgObject", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (SvgObject); }
			}

			protected SvgObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgObject']/constructor[@name='SVG.SvgObject' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected SvgObject () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;
				try {
					// A managed subclass is created from its own Java type. An exact SvgObject
					// uses the cached <init> ID on class_ref.
					if (GetType () != typeof (SvgObject)) {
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
					JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, class_ref, id_ctor);
				} finally {
				}
			}
		}
		
				
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.SvgPaint']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgPaint", DoNotGenerateAcw=true)]
		public abstract partial class SvgPaint : global::Java.Lang.Object, global::Java.Lang.ICloneable {
			
			internal static IntPtr java_class_handle;
			
			/// <summary>
			/// SvgPaint is abstract, so this constructor serves subclasses wrapping an existing
			/// Java paint object. The transfer argument sets who owns the reference.
			/// </summary>
			protected SvgPaint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			static IntPtr id_ctor;
		}
	}
}
