/*
 * Exposes the Java SVG$TSpan class to .NET as a positioned text container that also implements
 * ITextChild, so it carries a TextRoot link. The Java class is looked up by name on first use and
 * cached in java_class_handle. The constructor and the TextRoot accessors resolve method IDs
 * against that class. The n_ handlers let Java calls to getTextRoot and setTextRoot reach the
 * managed property, including overrides in .NET subclasses.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG {

		protected internal partial class TSpan : global::Com.Callenia.Androidsvg.SVG.TextPositionedContainer, global::Com.Callenia.Androidsvg.SVG.ITextChild {

			/// <summary>
			/// FindClass with a ref handle resolves the class on the first access and returns the
			/// cached handle afterward.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$TSpan", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TSpan); }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.TSpan']/constructor[@name='SVG.TSpan' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected TSpan () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java object is already bound to this wrapper, so no
				// second Java instance is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a .NET subclass, the Java instance is created from the runtime .NET type
					// rather than SVG$TSpan itself, so Java calls on it can reach the subclass.
					if (GetType () != typeof (TSpan)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// Creation is split so the handle is bound to this managed object by
						// SetHandle before the Java constructor runs.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// Only an exact TSpan uses the cached <init> ID; the ID is resolved once and
					// then reused by later constructions.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate GetGetTextRootHandler ()
			{
				if (cb_getTextRoot == null)
					cb_getTextRoot = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextRoot);
				return cb_getTextRoot;
			}

			/// <summary>
			/// Called from Java with a borrowed reference (DoNotTransfer). It returns the managed
			/// TextRoot as a fresh local reference.
			/// </summary>
			static IntPtr n_GetTextRoot (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Callenia.Androidsvg.SVG.TSpan __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.TextRoot);
			}

			static Delegate GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler ()
			{
				if (cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == null)
					cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNINativeWrapper.CreateDelegate ((Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_);
				return cb_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_;
			}

			static void n_SetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Looks up the managed TSpan behind the Java object and forwards the converted
				// argument to the TextRoot setter.
				global::Com.Callenia.Androidsvg.SVG.TSpan __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.TSpan> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Callenia.Androidsvg.SVG.ITextRoot p0 = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TextRoot = p0;
			}

			public virtual global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				[Register ("getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;", "GetGetTextRootHandler")]
				get {
					if (id_getTextRoot == IntPtr.Zero)
						id_getTextRoot = JNIEnv.GetMethodID (class_ref, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;");
					// An exact TSpan calls getTextRoot virtually. A subclass calls it
					// non-virtually on ThresholdClass, so a .NET override that calls base reaches
					// the Java implementation instead of looping back into itself.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallObjectMethod (Handle, id_getTextRoot), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.ITextRoot> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;")), JniHandleOwnership.TransferLocalRef);
				}
				[Register ("setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V", "GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler")]
				set {
					if (id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ == IntPtr.Zero)
						id_setTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_ = JNIEnv.GetMethodID (class_ref, "setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V");
					// The argument's local reference is released in finally whether or not the
					// Java call throws.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						// Same dispatch rule as the getter: virtual for an exact TSpan,
						// non-virtual through ThresholdClass for subclasses.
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
	}
}
