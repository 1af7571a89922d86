/*
 * Declares a managed wrapper for the Java external file resolver class that only adopts existing
 * Java objects and reports that class and its own type as the threshold values used for JNI
 * dispatch.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGExternalFileResolver", DoNotGenerateAcw=true)]
	public class SVGExternalFileResolver : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass takes java_class_handle by ref, so the class found on first read can
				// be kept there for later reads.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SVGExternalFileResolver", ref java_class_handle);
			}
		}

		protected SVGExternalFileResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Subclasses of this wrapper compare their runtime type against ThresholdType, and when
		/// the two differ they make non-virtual calls on this class.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SVGExternalFileResolver); }
		}
	}
}
