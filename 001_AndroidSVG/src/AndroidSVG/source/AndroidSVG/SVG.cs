/*
 * Exposes the Java style object com/callenia/androidsvg/SVG$Style to managed code by reading and
 * writing its Java fields and calling its Java methods over JNI. Each property looks up its JNI
 * field ID once, caches it in a static, then reads or writes the field on the Java peer behind
 * Handle. Object-valued getters wrap the returned local reference and release it. Setters create a
 * temporary local reference, store it, and delete it in a finally block. Method calls resolve
 * their IDs against class_ref, and the handler and n_ callbacks route Java-side calls back into
 * managed overrides. The nested FillRule and FontStyle types bind Java enums in the same way.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {
	public partial class SVG : Java.Lang.Object {

		public partial class Style : Java.Lang.Object, Java.Lang.ICloneable {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='mask']"
			[Register ("mask")]
			public string Mask {
				// Getter: resolve the field ID, read the object field, then turn the Java string
				// into a .NET string.
				get {
					// A zero ID means the field has not been resolved yet, so the lookup by name
					// and JNI signature runs only on the first access; later accesses reuse the
					// cached ID.
					if (mask_jfieldId == IntPtr.Zero)
						mask_jfieldId = JNIEnv.GetFieldID (class_ref, "mask", "Ljava/lang/String;");
					// GetObjectField returns a new local reference that the caller must release,
					// which is why the next line passes TransferLocalRef.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, mask_jfieldId);
					// TransferLocalRef lets GetString free the local reference once the characters
					// are copied out; a null Java field comes back as a null string.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					// The setter repeats the lazy lookup because it may be the first member used
					// on this field.
					if (mask_jfieldId == IntPtr.Zero)
						mask_jfieldId = JNIEnv.GetFieldID (class_ref, "mask", "Ljava/lang/String;");
					// NewString builds a Java string and returns a local reference to it, so
					// assigning a .NET string costs one JNI allocation.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						// Once stored, the Java object holds its own reference from the field, so
						// the local reference is no longer needed after this call.
						JNIEnv.SetField (Handle, mask_jfieldId, native_value);
					} finally {
						// Deleting in finally frees the local reference even if SetField throws;
						// local references are limited per JNI frame, and repeated sets on a
						// long-running native thread would otherwise pile up.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='opacity']"
			[Register ("opacity")]
			public Java.Lang.Float Opacity {
				// The JNI signature is the boxed Ljava/lang/Float; rather than primitive F, so the
				// field can be null and callers pass a Java.Lang.Float rather than a float.
				get {
					if (opacity_jfieldId == IntPtr.Zero)
						opacity_jfieldId = JNIEnv.GetFieldID (class_ref, "opacity", "Ljava/lang/Float;");
					// Same read pattern as Mask: a cached field ID, then a local reference to the
					// stored Float object.
					IntPtr __ret = JNIEnv.GetObjectField (Handle, opacity_jfieldId);
					// GetObject returns the managed wrapper for the Float and takes over the local
					// reference; a null field gives null, which callers must check before
					// unboxing.
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (opacity_jfieldId == IntPtr.Zero)
						opacity_jfieldId = JNIEnv.GetFieldID (class_ref, "opacity", "Ljava/lang/Float;");
					// ToLocalJniHandle yields a local reference for the wrapper's Java object
					// (zero for null), which must be released after storing.
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, opacity_jfieldId, local_value);
					} finally {
						// Released here for the same reason as the string in Mask; the field keeps
						// the object alive on the Java side.
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='overflow']"
			[Register ("overflow")]
			public Java.Lang.Boolean Overflow {
				// Boxed Ljava/lang/Boolean; field, so three states are possible: true, false and
				// null.
				get {
					if (overflow_jfieldId == IntPtr.Zero)
						overflow_jfieldId = JNIEnv.GetFieldID (class_ref, "overflow", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, overflow_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (overflow_jfieldId == IntPtr.Zero)
						overflow_jfieldId = JNIEnv.GetFieldID (class_ref, "overflow", "Ljava/lang/Boolean;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, overflow_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='solidColor']"
			[Register ("solidColor")]
			public SVG.SvgPaint SolidColor {
				// SvgPaint is itself a bound Java type, so the field signature names the nested
				// class with $ as JNI requires for inner classes.
				get {
					if (solidColor_jfieldId == IntPtr.Zero)
						solidColor_jfieldId = JNIEnv.GetFieldID (class_ref, "solidColor", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, solidColor_jfieldId);
					return Java.Lang.Object.GetObject<SVG.SvgPaint> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (solidColor_jfieldId == IntPtr.Zero)
						solidColor_jfieldId = JNIEnv.GetFieldID (class_ref, "solidColor", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, solidColor_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='solidOpacity']"
			[Register ("solidOpacity")]
			public Java.Lang.Float SolidOpacity {
				// Same boxed-Float read and write path as Opacity, applied to the solidOpacity
				// field.
				get {
					if (solidOpacity_jfieldId == IntPtr.Zero)
						solidOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "solidOpacity", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, solidOpacity_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (solidOpacity_jfieldId == IntPtr.Zero)
						solidOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "solidOpacity", "Ljava/lang/Float;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, solidOpacity_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='specifiedFlags']"
			[Register ("specifiedFlags")]
			public long SpecifiedFlags {
				// This field uses the primitive signature J, a Java long, so no object references
				// are created or freed.
				get {
					if (specifiedFlags_jfieldId == IntPtr.Zero)
						specifiedFlags_jfieldId = JNIEnv.GetFieldID (class_ref, "specifiedFlags", "J");
					// GetLongField returns the 64-bit value directly; there is no local reference
					// to transfer.
					return JNIEnv.GetLongField (Handle, specifiedFlags_jfieldId);
				} set {
					if (specifiedFlags_jfieldId == IntPtr.Zero)
						specifiedFlags_jfieldId = JNIEnv.GetFieldID (class_ref, "specifiedFlags", "J");
					try {
						// The finally block is empty because a primitive long needs no cleanup.
						JNIEnv.SetField (Handle, specifiedFlags_jfieldId, value);
					} finally {
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='stopColor']"
			[Register ("stopColor")]
			public SVG.SvgPaint StopColor {
				// Same SvgPaint field pattern as SolidColor, bound to the stopColor field.
				get {
					if (stopColor_jfieldId == IntPtr.Zero)
						stopColor_jfieldId = JNIEnv.GetFieldID (class_ref, "stopColor", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, stopColor_jfieldId);
					return Java.Lang.Object.GetObject<SVG.SvgPaint> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (stopColor_jfieldId == IntPtr.Zero)
						stopColor_jfieldId = JNIEnv.GetFieldID (class_ref, "stopColor", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, stopColor_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='stopOpacity']"
			[Register ("stopOpacity")]
			public Java.Lang.Float StopOpacity {
				get {
					if (stopOpacity_jfieldId == IntPtr.Zero)
						stopOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "stopOpacity", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, stopOpacity_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (stopOpacity_jfieldId == IntPtr.Zero)
						stopOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "stopOpacity", "Ljava/lang/Float;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, stopOpacity_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='stroke']"
			[Register ("stroke")]
			public SVG.SvgPaint Stroke {
				get {
					if (stroke_jfieldId == IntPtr.Zero)
						stroke_jfieldId = JNIEnv.GetFieldID (class_ref, "stroke", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, stroke_jfieldId);
					return Java.Lang.Object.GetObject<SVG.SvgPaint> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (stroke_jfieldId == IntPtr.Zero)
						stroke_jfieldId = JNIEnv.GetFieldID (class_ref, "stroke", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, stroke_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeDashArray']"
			[Register ("strokeDashArray")]
			public System.Collections.Generic.IList<SVG.Length> StrokeDashArray {
				// The field is a Java array of SVG$Length, as the leading [ in the signature
				// marks; the getter and setter convert between that array and an IList.
				get {
					if (strokeDashArray_jfieldId == IntPtr.Zero)
						strokeDashArray_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeDashArray", "[Lcom/callenia/androidsvg/SVG$Length;");
					// FromJniHandle wraps the array reference and takes ownership of the local
					// reference; a null array field yields null.
					return JavaArray<SVG.Length>.FromJniHandle (JNIEnv.GetObjectField (Handle, strokeDashArray_jfieldId), JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeDashArray_jfieldId == IntPtr.Zero)
						strokeDashArray_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeDashArray", "[Lcom/callenia/androidsvg/SVG$Length;");
					// JavaArray.ToLocalJniHandle turns the managed list into a local reference to
					// a Java array of Length, which is deleted after the assignment.
					IntPtr local_value = JavaArray<SVG.Length>.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeDashArray_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeDashOffset']"
			[Register ("strokeDashOffset")]
			public SVG.Length StrokeDashOffset {
				// A single Length object, handled with the same wrap-and-release steps as the
				// other object fields.
				get {
					if (strokeDashOffset_jfieldId == IntPtr.Zero)
						strokeDashOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeDashOffset", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeDashOffset_jfieldId);
					return Java.Lang.Object.GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeDashOffset_jfieldId == IntPtr.Zero)
						strokeDashOffset_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeDashOffset", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeDashOffset_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeLineCap']"
			[Register ("strokeLineCap")]
			public SVG.Style.LineCaps StrokeLineCap {
				// Holds a Java enum constant of the nested LineCaps type; the value is an object
				// reference and may be null.
				get {
					if (strokeLineCap_jfieldId == IntPtr.Zero)
						strokeLineCap_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeLineCap", "Lcom/callenia/androidsvg/SVG$Style$LineCaps;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeLineCap_jfieldId);
					return Java.Lang.Object.GetObject<SVG.Style.LineCaps> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeLineCap_jfieldId == IntPtr.Zero)
						strokeLineCap_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeLineCap", "Lcom/callenia/androidsvg/SVG$Style$LineCaps;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeLineCap_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeLineJoin']"
			[Register ("strokeLineJoin")]
			public SVG.Style.LineJoin StrokeLineJoin {
				// Same enum-field pattern as StrokeLineCap, using the LineJoin type.
				get {
					if (strokeLineJoin_jfieldId == IntPtr.Zero)
						strokeLineJoin_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeLineJoin", "Lcom/callenia/androidsvg/SVG$Style$LineJoin;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeLineJoin_jfieldId);
					return Java.Lang.Object.GetObject<SVG.Style.LineJoin> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeLineJoin_jfieldId == IntPtr.Zero)
						strokeLineJoin_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeLineJoin", "Lcom/callenia/androidsvg/SVG$Style$LineJoin;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeLineJoin_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeMiterLimit']"
			[Register ("strokeMiterLimit")]
			public Java.Lang.Float StrokeMiterLimit {
				// Boxed Float like Opacity, so a null here is distinct from any number.
				get {
					if (strokeMiterLimit_jfieldId == IntPtr.Zero)
						strokeMiterLimit_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeMiterLimit", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeMiterLimit_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeMiterLimit_jfieldId == IntPtr.Zero)
						strokeMiterLimit_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeMiterLimit", "Ljava/lang/Float;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeMiterLimit_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeOpacity']"
			[Register ("strokeOpacity")]
			public Java.Lang.Float StrokeOpacity {
				// Same boxed-Float read and write path, applied to the strokeOpacity field.
				get {
					if (strokeOpacity_jfieldId == IntPtr.Zero)
						strokeOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeOpacity", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeOpacity_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeOpacity_jfieldId == IntPtr.Zero)
						strokeOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeOpacity", "Ljava/lang/Float;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeOpacity_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='strokeWidth']"
			[Register ("strokeWidth")]
			public SVG.Length StrokeWidth {
				// Length object field, read and written the same way as StrokeDashOffset.
				get {
					if (strokeWidth_jfieldId == IntPtr.Zero)
						strokeWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeWidth", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, strokeWidth_jfieldId);
					return Java.Lang.Object.GetObject<SVG.Length> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (strokeWidth_jfieldId == IntPtr.Zero)
						strokeWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "strokeWidth", "Lcom/callenia/androidsvg/SVG$Length;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, strokeWidth_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='viewportFill']"
			[Register ("viewportFill")]
			public SVG.SvgPaint ViewportFill {
				// SvgPaint field using the same nested-class signature as Stroke and StopColor.
				get {
					if (viewportFill_jfieldId == IntPtr.Zero)
						viewportFill_jfieldId = JNIEnv.GetFieldID (class_ref, "viewportFill", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, viewportFill_jfieldId);
					return Java.Lang.Object.GetObject<SVG.SvgPaint> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (viewportFill_jfieldId == IntPtr.Zero)
						viewportFill_jfieldId = JNIEnv.GetFieldID (class_ref, "viewportFill", "Lcom/callenia/androidsvg/SVG$SvgPaint;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, viewportFill_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='viewportFillOpacity']"
			[Register ("viewportFillOpacity")]
			public Java.Lang.Float ViewportFillOpacity {
				// Boxed Float, handled like the other opacity fields.
				get {
					if (viewportFillOpacity_jfieldId == IntPtr.Zero)
						viewportFillOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "viewportFillOpacity", "Ljava/lang/Float;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, viewportFillOpacity_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Float> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (viewportFillOpacity_jfieldId == IntPtr.Zero)
						viewportFillOpacity_jfieldId = JNIEnv.GetFieldID (class_ref, "viewportFillOpacity", "Ljava/lang/Float;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, viewportFillOpacity_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/field[@name='visibility']"
			[Register ("visibility")]
			public Java.Lang.Boolean Visibility {
				// Boxed Boolean like Overflow, so null, true and false are all possible.
				get {
					if (visibility_jfieldId == IntPtr.Zero)
						visibility_jfieldId = JNIEnv.GetFieldID (class_ref, "visibility", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, visibility_jfieldId);
					return Java.Lang.Object.GetObject<Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				} set {
					if (visibility_jfieldId == IntPtr.Zero)
						visibility_jfieldId = JNIEnv.GetFieldID (class_ref, "visibility", "Ljava/lang/Boolean;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, visibility_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// Every field and method ID in Style is resolved against this class reference.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					// FindClass with a ref handle looks the class up once and stores it in the
					// handle, so later accesses return the stored handle without searching again.
					return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Style", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used by ResetNonInheritingProperties to make a non-virtual call on the bound Java
			/// class when a managed subclass is involved.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Compared with GetType() to tell whether this instance is exactly Style or a managed
			/// subclass of it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Style); }
			}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/method[@name='getDefaultStyle' and count(parameter)=0]"
			public static SVG.Style DefaultStyle {
				// The Register attribute on the getter maps it to the Java static method
				// getDefaultStyle with no parameters, returning SVG$Style.
				[Register ("getDefaultStyle", "()Lcom/callenia/androidsvg/SVG$Style;", "GetGetDefaultStyleHandler")]
				get {
					// Static method IDs are resolved with GetStaticMethodID and cached just like
					// the field IDs.
					if (id_getDefaultStyle == IntPtr.Zero)
						id_getDefaultStyle = JNIEnv.GetStaticMethodID (class_ref, "getDefaultStyle", "()Lcom/callenia/androidsvg/SVG$Style;");
					try {
						// Calls the static Java method and wraps the returned local reference;
						// whether each call returns a fresh style object depends on the Java side.
						return Java.Lang.Object.GetObject<SVG.Style> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDefaultStyle), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// The name of this method is given in the Register attribute below, so the runtime can
			/// find it and bind Java's resetNonInheritingProperties to managed code when a subclass
			/// overrides it.
			/// </summary>
			static Delegate GetResetNonInheritingPropertiesHandler ()
			{
				// The delegate is created once and cached; JNINativeWrapper wraps
				// n_ResetNonInheritingProperties so managed exceptions are handled at the JNI
				// boundary.
				if (cb_resetNonInheritingProperties == null)
					cb_resetNonInheritingProperties = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetNonInheritingProperties);
				return cb_resetNonInheritingProperties;
			}

			/// <summary>
			/// Entry point called from Java: jnienv is the JNI environment and native__this is the
			/// Java object the call was made on.
			/// </summary>
			static void n_ResetNonInheritingProperties (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because the reference belongs to the JNI caller and must
				// not be freed here; the lookup returns the existing managed peer, so an override
				// in a subclass runs.
				var __this = Java.Lang.Object.GetObject<SVG.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ResetNonInheritingProperties ();
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style']/method[@name='resetNonInheritingProperties' and count(parameter)=0]"
			[Register ("resetNonInheritingProperties", "()V", "GetResetNonInheritingPropertiesHandler")]
			public virtual void ResetNonInheritingProperties ()
			{
				if (id_resetNonInheritingProperties == IntPtr.Zero)
					id_resetNonInheritingProperties = JNIEnv.GetMethodID (class_ref, "resetNonInheritingProperties", "()V");
				try {

					// For an exact Style, a normal virtual JNI call is enough. For a managed
					// subclass, a virtual call would go to the Java override, which calls back
					// into the managed override, which calls base again and loops without end. So
					// the else branch calls Style's Java implementation non-virtually, looking up
					// that method ID on each call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_resetNonInheritingProperties);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "resetNonInheritingProperties", "()V"));
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Registration handler for the overload that takes a bool, built and cached the same
			/// way as the one above.
			/// </summary>
			static Delegate GetResetNonInheritingProperties_ZHandler ()
			{
				if (cb_resetNonInheritingProperties_Z == null)
					cb_resetNonInheritingProperties_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ResetNonInheritingProperties_Z);
				return cb_resetNonInheritingProperties_Z;
			}

			/// <summary>
			/// Java-to-managed entry for the overload with a boolean argument; p0 arrives already
			/// converted to a .NET bool.
			/// </summary>
			static void n_ResetNonInheritingProperties_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// Looks up the managed peer without taking ownership, then forwards p0 to the
				// managed overload so subclass overrides are honored.
				var __this = Java.Lang.Object.GetObject<SVG.Style> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ResetNonInheritingProperties (p0);
			}
#pragma warning restore 0169


			/// <summary>
			/// Binds the Java enum SVG$Style$FillRule; DoNotGenerateAcw tells the build not to
			/// generate a Java callable wrapper, because the Java class already exists.
			/// </summary>
			[Register ("com/callenia/androidsvg/SVG$Style$FillRule", DoNotGenerateAcw=true)]
			public sealed class FillRule : Java.Lang.Enum {
				/// <summary>
				/// Cached static field ID for the EvenOdd constant, resolved on the first read of
				/// EvenOdd.
				/// </summary>
				static IntPtr EvenOdd_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style.FillRule']/field[@name='EvenOdd']"
				[Register ("EvenOdd")]
				public static SVG.Style.FillRule EvenOdd {
					// Each read fetches the Java enum constant and returns its managed wrapper.
					get {
						if (EvenOdd_jfieldId == IntPtr.Zero)
							EvenOdd_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EvenOdd", "Lcom/callenia/androidsvg/SVG$Style$FillRule;");
						// Static fields are read against the class reference instead of an
						// instance handle.
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EvenOdd_jfieldId);
						return Java.Lang.Object.GetObject<SVG.Style.FillRule> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}

				static IntPtr NonZero_jfieldId;

				// Metadata.xml XPath field reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style.FillRule']/field[@name='NonZero']"
				[Register ("NonZero")]
				public static SVG.Style.FillRule NonZero {
					get {
						if (NonZero_jfieldId == IntPtr.Zero)
							NonZero_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NonZero", "Lcom/callenia/androidsvg/SVG$Style$FillRule;");
						IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NonZero_jfieldId);
						return Java.Lang.Object.GetObject<SVG.Style.FillRule> (__ret, JniHandleOwnership.TransferLocalRef);
					}
				}


				/// <summary>
				/// Cached method ID for valueOf(String); stays zero until ValueOf is first called.
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;


				static IntPtr id_values;

				/// <summary>
				/// Stores the FillRule class handle once FindClass has resolved it, separate from
				/// Style's own handle.
				/// </summary>
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						// Same lazy class lookup as Style's class_ref, but for the nested enum
						// class.
						return JNIEnv.FindClass ("com/callenia/androidsvg/SVG$Style$FillRule", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (FillRule); }
				}

				/// <summary>
				/// Wraps an existing Java enum object; transfer says whether this wrapper takes
				/// ownership of the reference passed in.
				/// </summary>
				internal FillRule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style.FillRule']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("valueOf", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$Style$FillRule;", "")]
				public static SVG.Style.FillRule ValueOf (string p0)
				{
					// Resolves the static valueOf method once, keyed by its exact JNI signature.
					if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
						id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/callenia/androidsvg/SVG$Style$FillRule;");
					// The name is passed to Java as a new local string reference.
					IntPtr native_p0 = JNIEnv.NewString (p0);
					// Java's Enum.valueOf matches constant names exactly, so "EvenOdd" returns the
					// EvenOdd constant, while an unknown or differently cased name makes the Java
					// call throw.
					SVG.Style.FillRule __ret = global::Java.Lang.Object.GetObject<SVG.Style.FillRule> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
					// Frees the argument string once the call has returned its result.
					JNIEnv.DeleteLocalRef (native_p0);
					return __ret;
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG.Style.FillRule']/method[@name='values' and count(parameter)=0]"
				[Register ("values", "()[Lcom/callenia/androidsvg/SVG$Style$FillRule;", "")]
				public static SVG.Style.FillRule[] Values ()
				{
					// Resolves the static values method, which returns every constant of the Java
					// enum.
					if (id_values == IntPtr.Zero)
						id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/callenia/androidsvg/SVG$Style$FillRule;");
					try {
						// GetArray turns the returned Java array into a managed FillRule[] of
						// wrappers, in the order the Java enum declares its constants.
						return (SVG.Style.FillRule[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (SVG.Style.FillRule));
					} finally {
					}
				}

			}

			[Register ("com/callenia/androidsvg/SVG$Style$FontStyle", DoNotGenerateAcw=true)]
			public sealed partial class FontStyle : Java.Lang.Enum {

				/// <summary>
				/// Cached static field IDs for the FontStyle constants; each stays IntPtr.Zero
				/// until its first lookup.
				/// </summary>
				static IntPtr Italic_jfieldId;
				static IntPtr Normal_jfieldId;
				static IntPtr Oblique_jfieldId;

				/// <summary>
				/// Cached method ID for FontStyle's valueOf(String), filled on its first use.
				/// </summary>
				static IntPtr id_valueOf_Ljava_lang_String_;


				static IntPtr id_values;

				/// <summary>
				/// Holds the FontStyle class handle once it has been looked up, separate from the
				/// handles of the other bound classes.
				/// </summary>
				internal static IntPtr java_class_handle;

				/// <summary>
				/// Wraps an existing FontStyle Java reference under the given ownership, as
				/// FillRule's constructor does.
				/// </summary>
				internal FontStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}
	}
}
