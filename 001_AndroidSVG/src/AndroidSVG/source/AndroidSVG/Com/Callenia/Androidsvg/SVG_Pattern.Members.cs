/*
 * Binds the nested Java pattern class to a managed type, with static slots for the JNI field IDs
 * of its Java fields and a protected constructor that adopts an existing Java object instead of
 * creating one.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Pattern", DoNotGenerateAcw=true)]
		protected internal partial class Pattern {

			static IntPtr height_jfieldId;
			static IntPtr href_jfieldId;
			static IntPtr patternContentUnitsAreUser_jfieldId;
			static IntPtr patternTransform_jfieldId;
			static IntPtr patternUnitsAreUser_jfieldId;
			static IntPtr width_jfieldId;
			static IntPtr x_jfieldId;
			static IntPtr y_jfieldId;

			/// <summary>
			/// The new modifier hides the inherited static of this name, so this class keeps its
			/// own Java class handle instead of sharing its base type's.
			/// </summary>
			internal static new IntPtr java_class_handle;
			static IntPtr id_ctor;

			protected Pattern (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
