/*
 * Wraps three Java enum types nested in the style class and forwards a one-boolean reset call to
 * the Java object behind the wrapper. The enum constructors are internal and only adopt existing
 * Java references, so code outside this assembly cannot create new enum values.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVG {
		public partial class Style {

			[Register ("com/callenia/androidsvg/SVG$Style$LineCaps", DoNotGenerateAcw=true)]
			public sealed class LineCaps : Java.Lang.Enum {
				internal LineCaps (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			[Register ("com/callenia/androidsvg/SVG$Style$LineJoin", DoNotGenerateAcw=true)]
			public sealed class LineJoin : Java.Lang.Enum {
				internal LineJoin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			[Register ("com/callenia/androidsvg/SVG$Style$TextDirection", DoNotGenerateAcw=true)]
			public sealed class TextDirection : Java.Lang.Enum {
				internal TextDirection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			[Register ("resetNonInheritingProperties", "(Z)V", "GetResetNonInheritingProperties_ZHandler")]
			public virtual unsafe void ResetNonInheritingProperties (bool p0)
			{
				// The method ID is looked up only while the field is still zero, so later calls
				// reuse it.
				if (id_resetNonInheritingProperties_Z == IntPtr.Zero)
					id_resetNonInheritingProperties_Z = JNIEnv.GetMethodID (class_ref, "resetNonInheritingProperties", "(Z)V");
				// If the runtime type is exactly the binding type, the call goes through Java
				// virtual dispatch. For a managed subclass it goes non-virtually to
				// ThresholdClass, so an override that calls base reaches the Java code and does
				// not re-enter itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_resetNonInheritingProperties_Z, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resetNonInheritingProperties", "(Z)V"), new JValue (p0));
			}
		}
	}
}
