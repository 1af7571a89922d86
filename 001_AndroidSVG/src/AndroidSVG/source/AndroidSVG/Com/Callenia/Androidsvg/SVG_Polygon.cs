/*
 * Binds the Java SVG$Polygon as a subclass of the PolyLine wrapper, so it adds no fields of its
 * own and reads and writes Points through the inherited accessor. It keeps its own class handle
 * and constructor ID, so a Polygon is created as a Java SVG$Polygon and not as a PolyLine.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg
{
	public partial class SVG
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Polygon']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$Polygon", DoNotGenerateAcw=true)]
		protected internal class Polygon : SVG.PolyLine
		{
			/// <summary>
			/// Declared new so the cached reference is for SVG$Polygon; if PolyLine's handle were
			/// shared and resolved first, class_ref would return the PolyLine class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Polygon", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Polygon); }
			}

			protected Polygon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Polygon']/constructor[@name='SVG.Polygon' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected Polygon ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A subclass of Polygon is created through its own registered Java type; only
					// an exact Polygon uses the cached SVG$Polygon constructor.
					if (GetType () != typeof (Polygon)) {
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
		}
	}
}
