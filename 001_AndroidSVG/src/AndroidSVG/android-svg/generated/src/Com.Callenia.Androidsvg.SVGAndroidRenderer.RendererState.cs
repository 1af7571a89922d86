/*
 * Wraps the Java class SVGAndroidRenderer$RendererState, which also implements Java Cloneable. It
 * exposes the state's fields as properties: the booleans directRendering, hasFill, hasStroke and
 * spacePreserve, the Paints fillPaint and strokePaint, an SVG.Style and two SVG.Box values.
 * Getters read the Java field each time and setters write it at once, with no managed copy. Field
 * IDs are looked up lazily and kept in static slots. Object-valued getters return wrappers around
 * the same Java object the field holds, so changing a returned Paint or Box changes the state
 * itself.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGAndroidRenderer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVGAndroidRenderer$RendererState", DoNotGenerateAcw=true)]
		public partial class RendererState : global::Java.Lang.Object, global::Java.Lang.ICloneable {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='directRendering']"
			[Register ("directRendering")]
			public bool DirectRendering {
				// The field ID for directRendering uses JNI type Z, for boolean, and is looked up
				// once.
				get {
					if (directRendering_jfieldId == IntPtr.Zero)
						directRendering_jfieldId = JNIEnv.GetFieldID (class_ref, "directRendering", "Z");
					// Reads the Java boolean every time; no value is kept on the managed side.
					return JNIEnv.GetBooleanField (Handle, directRendering_jfieldId);
				}
				set {
					if (directRendering_jfieldId == IntPtr.Zero)
						directRendering_jfieldId = JNIEnv.GetFieldID (class_ref, "directRendering", "Z");
					try {
						// A boolean is a primitive, so nothing needs releasing after the write.
						JNIEnv.SetField (Handle, directRendering_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr directRendering_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='fillPaint']"
			[Register ("fillPaint")]
			public global::Android.Graphics.Paint FillPaint {
				// The object field descriptor Landroid/graphics/Paint; is looked up on first use.
				get {
					if (fillPaint_jfieldId == IntPtr.Zero)
						fillPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "fillPaint", "Landroid/graphics/Paint;");
					// Gets a local reference to the Paint the field holds, or a null reference
					// when the Java field is null.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, fillPaint_jfieldId);
					// The wrapper takes over the local reference. It points at the same Paint
					// object the state stores, not a copy, so changing its settings changes the
					// Paint held in the state.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (fillPaint_jfieldId == IntPtr.Zero)
						fillPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "fillPaint", "Landroid/graphics/Paint;");
					// The managed Paint must become a JNI reference before SetField can store it.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, fillPaint_jfieldId, native_value);
					} finally {
						// Released in finally, so the local reference does not outlive the call
						// even if SetField throws; the field holds its own reference.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr fillPaint_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='hasFill']"
			[Register ("hasFill")]
			public bool HasFill {
				// hasFill is read from Java on every access, like directRendering.
				get {
					if (hasFill_jfieldId == IntPtr.Zero)
						hasFill_jfieldId = JNIEnv.GetFieldID (class_ref, "hasFill", "Z");
					return JNIEnv.GetBooleanField (Handle, hasFill_jfieldId);
				}
				set {
					if (hasFill_jfieldId == IntPtr.Zero)
						hasFill_jfieldId = JNIEnv.GetFieldID (class_ref, "hasFill", "Z");
					try {
						JNIEnv.SetField (Handle, hasFill_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr hasFill_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='hasStroke']"
			[Register ("hasStroke")]
			public bool HasStroke {
				get {
					if (hasStroke_jfieldId == IntPtr.Zero)
						hasStroke_jfieldId = JNIEnv.GetFieldID (class_ref, "hasStroke", "Z");
					return JNIEnv.GetBooleanField (Handle, hasStroke_jfieldId);
				}
				set {
					if (hasStroke_jfieldId == IntPtr.Zero)
						hasStroke_jfieldId = JNIEnv.GetFieldID (class_ref, "hasStroke", "Z");
					try {
						JNIEnv.SetField (Handle, hasStroke_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr hasStroke_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='spacePreserve']"
			[Register ("spacePreserve")]
			public bool SpacePreserve {
				get {
					if (spacePreserve_jfieldId == IntPtr.Zero)
						spacePreserve_jfieldId = JNIEnv.GetFieldID (class_ref, "spacePreserve", "Z");
					return JNIEnv.GetBooleanField (Handle, spacePreserve_jfieldId);
				}
				set {
					if (spacePreserve_jfieldId == IntPtr.Zero)
						spacePreserve_jfieldId = JNIEnv.GetFieldID (class_ref, "spacePreserve", "Z");
					try {
						JNIEnv.SetField (Handle, spacePreserve_jfieldId, value);
					} finally {
					}
				}
			}
			static IntPtr spacePreserve_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='strokePaint']"
			[Register ("strokePaint")]
			public global::Android.Graphics.Paint StrokePaint {
				// strokePaint is read the same way as fillPaint and refers to the same Paint
				// object the state holds.
				get {
					if (strokePaint_jfieldId == IntPtr.Zero)
						strokePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "strokePaint", "Landroid/graphics/Paint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokePaint_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (strokePaint_jfieldId == IntPtr.Zero)
						strokePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "strokePaint", "Landroid/graphics/Paint;");
					// Same local-reference handling as FillPaint: create, store, delete.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokePaint_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr strokePaint_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='style']"
			[Register ("style")]
			public global::Com.Callenia.Androidsvg.SVG.Style Style {
				// The descriptor names the nested class SVG$Style; the $ marks Style as nested
				// inside SVG.
				get {
					if (style_jfieldId == IntPtr.Zero)
						style_jfieldId = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, style_jfieldId);
					// Wraps the Style object the field holds, so edits to it change this state's
					// style.
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Style> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (style_jfieldId == IntPtr.Zero)
						style_jfieldId = JNIEnv.GetFieldID (class_ref, "style", "Lcom/callenia/androidsvg/SVG$Style;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, style_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr style_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='viewBox']"
			[Register ("viewBox")]
			public global::Com.Callenia.Androidsvg.SVG.Box ViewBox {
				// viewBox and viewPort share the type SVG$Box but have separate field IDs, so each
				// property reaches its own field.
				get {
					if (viewBox_jfieldId == IntPtr.Zero)
						viewBox_jfieldId = JNIEnv.GetFieldID (class_ref, "viewBox", "Lcom/callenia/androidsvg/SVG$Box;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, viewBox_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (viewBox_jfieldId == IntPtr.Zero)
						viewBox_jfieldId = JNIEnv.GetFieldID (class_ref, "viewBox", "Lcom/callenia/androidsvg/SVG$Box;");
					// Stores a reference to the given Box, not a copy, so later changes to that
					// Box are seen through this field.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, viewBox_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr viewBox_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVGAndroidRenderer.RendererState']/field[@name='viewPort']"
			[Register ("viewPort")]
			public global::Com.Callenia.Androidsvg.SVG.Box ViewPort {
				get {
					if (viewPort_jfieldId == IntPtr.Zero)
						viewPort_jfieldId = JNIEnv.GetFieldID (class_ref, "viewPort", "Lcom/callenia/androidsvg/SVG$Box;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, viewPort_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG.Box> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (viewPort_jfieldId == IntPtr.Zero)
						viewPort_jfieldId = JNIEnv.GetFieldID (class_ref, "viewPort", "Lcom/callenia/androidsvg/SVG$Box;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, viewPort_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr viewPort_jfieldId;

			/// <summary>
			/// Class reference filled by class_ref and used for every field ID above.
			/// </summary>
			internal static IntPtr java_class_handle;

			static IntPtr id_ctor_Lcom_callenia_androidsvg_SVGAndroidRenderer_;

			/// <summary>
			/// Wraps an existing RendererState; no Java constructor runs here.
			/// </summary>
			protected RendererState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVGAndroidRenderer$RendererState", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RendererState); }
			}

		}
	}
}
