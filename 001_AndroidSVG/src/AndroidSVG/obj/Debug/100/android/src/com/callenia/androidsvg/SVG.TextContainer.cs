/*
 * Binds the Java SVG$TextContainer class, a conditional container for text content, and lets
 * Java's addChild calls reach AddChild on a .NET instance. One constructor creates a new Java
 * object and the other wraps an existing handle. The Java class handle and the constructor method
 * ID are cached in static fields on first use.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextContainer", DoNotGenerateAcw=true)]
		public partial class TextContainer : global::Com.Callenia.Androidsvg.SVG.SvgConditionalContainer {

			/// <summary>
			/// Declared new so this class caches its own Java class handle rather than the one
			/// inherited from SvgConditionalContainer.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TextContainer", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TextContainer); }
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TextContainer']/constructor[@name='SVG.TextContainer' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected TextContainer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle that is already set means a Java object exists for this wrapper, so
				// construction stops here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Subclasses build their Java object from the runtime .NET type; only an exact
					// TextContainer uses the cached <init> ID.
					if (GetType () != typeof (TextContainer)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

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
			/// Wraps an existing Java object without creating one; the transfer value decides who
			/// releases the reference.
			/// </summary>
			protected TextContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			static Delegate cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			/// <summary>
			/// Builds the JNI-callable delegate for n_AddChild once and hands out the same instance
			/// afterward.
			/// </summary>
			static Delegate GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler ()
			{
				if (cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ == null)
					cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_);
				return cb_addChild_Lcom_callenia_androidsvg_SVG_SvgObject_;
			}

			/// <summary>
			/// Handler for Java calls: it looks up the managed container and child behind the
			/// borrowed handles and forwards to AddChild.
			/// </summary>
			static void n_AddChild_Lcom_callenia_androidsvg_SVG_SvgObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Callenia.Androidsvg.SVG.TextContainer __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TextContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.SvgObject p0 = (global::Com.Callenia.Androidsvg.SVG.SvgObject)global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.SvgObject> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AddChild (p0);
			}

		}
	}
}
