/*
 * Wraps the Java class SVGAndroidRenderer$MarkerVector. Its four float fields x, y, dx and dy
 * become properties, and Java can reach a managed add(float, float) through n_Add_FF. Each
 * property reads or writes the Java field on every access, so only the Java object holds the
 * values.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.MarkerVector']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$MarkerVector", DoNotGenerateAcw=true)]
		public partial class MarkerVector : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.MarkerVector']/field[@name='dx']"
			[Register ("dx")]
			public float Dx {
				// The field ID is looked up on first use with JNI type F, for float, and kept in
				// dx_jfieldId.
				get {
					if (dx_jfieldId == IntPtr.Zero)
						dx_jfieldId = JNIEnv.GetFieldID (class_ref, "dx", "F");
					// Nothing is cached on the managed side, so two reads can differ if Java code
					// changed dx in between.
					return JNIEnv.GetFloatField (Handle, dx_jfieldId);
				}
				set {
					if (dx_jfieldId == IntPtr.Zero)
						dx_jfieldId = JNIEnv.GetFieldID (class_ref, "dx", "F");
					try {
						// Writes straight into the Java field; a float needs no local reference,
						// so there is nothing to release.
						JNIEnv.SetField (Handle, dx_jfieldId, value);
					} finally {
					}
				}
			}
			/// <summary>
			/// Field ID shared by the getter and the setter; whichever runs first fills it.
			/// </summary>
			static IntPtr dx_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.MarkerVector']/field[@name='dy']"
			[Register ("dy")]
			public float Dy {
				get {
					if (dy_jfieldId == IntPtr.Zero)
						dy_jfieldId = JNIEnv.GetFieldID (class_ref, "dy", "F");
					return JNIEnv.GetFloatField (Handle, dy_jfieldId);
				}
				set {
					if (dy_jfieldId == IntPtr.Zero)
						dy_jfieldId = JNIEnv.GetFieldID (class_ref, "dy", "F");
					try {
						JNIEnv.SetField (Handle, dy_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr dy_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.MarkerVector']/field[@name='x']"
			[Register ("x")]
			public float X {
				get {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "F");
					return JNIEnv.GetFloatField (Handle, x_jfieldId);
				}
				set {
					if (x_jfieldId == IntPtr.Zero)
						x_jfieldId = JNIEnv.GetFieldID (class_ref, "x", "F");
					try {
						JNIEnv.SetField (Handle, x_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr x_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.MarkerVector']/field[@name='y']"
			[Register ("y")]
			public float Y {
				get {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "F");
					return JNIEnv.GetFloatField (Handle, y_jfieldId);
				}
				set {
					if (y_jfieldId == IntPtr.Zero)
						y_jfieldId = JNIEnv.GetFieldID (class_ref, "y", "F");
					try {
						JNIEnv.SetField (Handle, y_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr y_jfieldId;

			/// <summary>
			/// Class reference for MarkerVector itself, filled by class_ref; the field IDs above
			/// are looked up against it.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_FFFF;

			/// <summary>
			/// Wrapper constructor for Java objects that already exist; it creates nothing on the
			/// Java side.
			/// </summary>
			protected MarkerVector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$MarkerVector", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MarkerVector); }
			}

			static Delegate cb_add_FF;
#pragma warning disable 0169
			/// <summary>
			/// Returns the cached delegate for add, which takes the environment and this pointers
			/// and two floats.
			/// </summary>
			static Delegate GetAdd_FFHandler ()
			{
				if (cb_add_FF == null)
					cb_add_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_Add_FF);
				return cb_add_FF;
			}

			static void n_Add_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				global::Com.Callenia.Androidsvg.SVGAndroidRenderer.MarkerVector __this = global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVGAndroidRenderer.MarkerVector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls the managed Add with the two floats as Java passed them.
				__this.Add (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_add_FF;

		}
	}
}
