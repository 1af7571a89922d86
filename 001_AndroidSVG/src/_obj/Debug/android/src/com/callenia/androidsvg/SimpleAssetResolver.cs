/*
 * Wraps a Java class for .NET through JNI: class_ref finds and caches the Java class handle, and
 * ThresholdClass and ThresholdType report it and this type to the base class.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	[global::Android.Runtime.RegisterAttribute ("com/callenia/androidsvg/SimpleAssetResolver", DoNotGenerateAcw=true)]
	public class SimpleAssetResolver : global::Com.Callenia.Androidsvg.SVGExternalFileResolver {
		internal new static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_res_AssetManager_;


		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the handle, so later reads
				// can reuse it.
				return JNIEnv.FindClass ("com/callenia/androidsvg/SimpleAssetResolver", ref java_class_handle);
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states who owns the reference.
		/// </summary>
		protected SimpleAssetResolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SimpleAssetResolver); }
		}

	}
}
