/*
 * Maps the Java class SVG$Svg to a managed peer. It has static slots for three JNI field IDs and
 * the class handle, and a constructor that wraps an existing Java reference.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Svg", DoNotGenerateAcw=true)]
		protected internal partial class Svg {

			static IntPtr width_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;

			internal static new IntPtr java_class_handle;

			protected Svg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
