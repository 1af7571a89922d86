/*
 * Declares four Java enum wrappers and one Java interface binding that has no members of its own.
 * Each enum wrapper caches its Java class through its own java_class_handle and reports that class
 * and its own sealed type as threshold values. It can be built only from an existing Java
 * reference through an internal constructor, so values come from Java and are never created in
 * managed code. The interface adds nothing beyond IJavaObject, and its Register attribute names
 * the invoker type that wraps Java objects implementing it.
 */
using System;
using Android.Runtime;

// Types that DataManSystem and its listeners take as parameters (enableLiveImage, setLogger, onBinaryDataTransferProgress).
namespace Com.Cognex.Dataman.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='ImageFormat']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/ImageFormat", DoNotGenerateAcw=true)]
	public sealed partial class ImageFormat : global::Java.Lang.Enum {

		/// <summary>
		/// Each enum keeps its own static handle, so looking up one enum's Java class never touches
		/// another's.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/ImageFormat", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The type is sealed, so GetType() on any instance always equals this ThresholdType.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ImageFormat); }
		}

		/// <summary>
		/// This constructor is internal, so only this assembly can wrap a Java enum reference, and
		/// managed code has no public way to make a new constant.
		/// </summary>
		internal ImageFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='ImageQuality']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/ImageQuality", DoNotGenerateAcw=true)]
	public sealed partial class ImageQuality : global::Java.Lang.Enum {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/ImageQuality", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImageQuality); }
		}

		internal ImageQuality (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='ImageSize']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/ImageSize", DoNotGenerateAcw=true)]
	public sealed partial class ImageSize : global::Java.Lang.Enum {

		/// <summary>
		/// This handle has the same name as the ones above, but as a static of a separate class it
		/// holds only the ImageSize Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/ImageSize", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImageSize); }
		}

		internal ImageSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='TransferDirection']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/TransferDirection", DoNotGenerateAcw=true)]
	public sealed partial class TransferDirection : global::Java.Lang.Enum {

		/// <summary>
		/// The same caching pattern again, through FindClass by ref, applies to the
		/// TransferDirection Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/TransferDirection", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TransferDirection); }
		}

		/// <summary>
		/// Wraps an existing Java constant and takes the handle according to transfer.
		/// </summary>
		internal TransferDirection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='Logger']"
	[Register ("com/cognex/dataman/sdk/Logger", "", "Com.Cognex.Dataman.Sdk.ILoggerInvoker")]
	public interface ILogger : IJavaObject {
	}
}
