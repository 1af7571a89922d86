/*
 * Exposes the read-only properties of a Java com.honeywell.aidc.BarcodeReaderInfo object to C# by
 * calling its Java getters through JNI. Each property looks up its Java method ID once, stores it
 * in a static field, and then calls the method on the wrapped object's Handle. String results
 * arrive as JNI local references, which are converted to managed strings and released in the same
 * call. The two int properties return the Java int directly. The class is sealed, so every getter
 * makes a plain virtual Java call with no subclass check.
 */
using System;
using Android.Runtime;

namespace Com.Honeywell.Aidc {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeReaderInfo", DoNotGenerateAcw=true)]
	public sealed class BarcodeReaderInfo : global::Java.Lang.Object {
		/// <summary>
		/// Cached class reference that JNIEnv.FindClass fills in on the first read of class_ref. It
		/// is declared new to hide the same-named base member, so lookups resolve to this Java
		/// class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			// FindClass returns the stored handle when java_class_handle is already set; otherwise
			// it resolves the class by its JNI name and stores the result.
			get { return JNIEnv.FindClass ("com/honeywell/aidc/BarcodeReaderInfo", ref java_class_handle); }
		}

		/// <summary>
		/// Base-class hook that reports which Java class this wrapper binds; it works together with
		/// ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeReaderInfo); }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer tells the base class how to treat the
		/// given JNI handle. The constructor is internal, so code outside the assembly cannot
		/// construct instances itself.
		/// </summary>
		internal BarcodeReaderInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getControlLogicVersion' and count(parameter)=0]"
		public string ControlLogicVersion {
			[Register ("getControlLogicVersion", "()Ljava/lang/String;", "GetGetControlLogicVersionHandler")]
			get {
				// The method ID is resolved on the first read and reused on every later read. The
				// JNI signature must match the Java getter exactly, or GetMethodID fails.
				if (id_getControlLogicVersion == IntPtr.Zero)
					id_getControlLogicVersion = JNIEnv.GetMethodID (class_ref, "getControlLogicVersion", "()Ljava/lang/String;");
				try {

					// CallObjectMethod returns a local reference. TransferLocalRef lets GetString
					// delete that reference after copying the text, so repeated reads do not build
					// up local references.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getControlLogicVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		/// <summary>
		/// Held as a static field shared by all instances, because a method ID belongs to the class
		/// rather than to one object.
		/// </summary>
		static IntPtr id_getControlLogicVersion;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getFastDecodeVersion' and count(parameter)=0]"
		public string FastDecodeVersion {
			[Register ("getFastDecodeVersion", "()Ljava/lang/String;", "GetGetFastDecodeVersionHandler")]
			get {
				if (id_getFastDecodeVersion == IntPtr.Zero)
					id_getFastDecodeVersion = JNIEnv.GetMethodID (class_ref, "getFastDecodeVersion", "()Ljava/lang/String;");
				try {

					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFastDecodeVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getFastDecodeVersion;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getFrameHeight' and count(parameter)=0]"
		public int FrameHeight {
			[Register ("getFrameHeight", "()I", "GetGetFrameHeightHandler")]
			get {
				if (id_getFrameHeight == IntPtr.Zero)
					id_getFrameHeight = JNIEnv.GetMethodID (class_ref, "getFrameHeight", "()I");
				try {

					// The int result is a primitive, so it needs no reference cleanup, unlike the
					// string getters.
					return JNIEnv.CallIntMethod  (Handle, id_getFrameHeight);
				} finally {
				}
			}
		}
		/// <summary>
		/// This cache is filled by the first FrameHeight read.
		/// </summary>
		static IntPtr id_getFrameHeight;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getFrameWidth' and count(parameter)=0]"
		public int FrameWidth {
			[Register ("getFrameWidth", "()I", "GetGetFrameWidthHandler")]
			get {
				if (id_getFrameWidth == IntPtr.Zero)
					id_getFrameWidth = JNIEnv.GetMethodID (class_ref, "getFrameWidth", "()I");
				try {

					return JNIEnv.CallIntMethod  (Handle, id_getFrameWidth);
				} finally {
				}
			}
		}
		static IntPtr id_getFrameWidth;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getFriendlyName' and count(parameter)=0]"
		public string FriendlyName {
			[Register ("getFriendlyName", "()Ljava/lang/String;", "GetGetFriendlyNameHandler")]
			get {
				if (id_getFriendlyName == IntPtr.Zero)
					id_getFriendlyName = JNIEnv.GetMethodID (class_ref, "getFriendlyName", "()Ljava/lang/String;");
				try {

					// Uses the same lookup-then-transfer pattern as ControlLogicVersion.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFriendlyName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getFriendlyName;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getFullDecodeVersion' and count(parameter)=0]"
		public string FullDecodeVersion {
			[Register ("getFullDecodeVersion", "()Ljava/lang/String;", "GetGetFullDecodeVersionHandler")]
			get {
				if (id_getFullDecodeVersion == IntPtr.Zero)
					id_getFullDecodeVersion = JNIEnv.GetMethodID (class_ref, "getFullDecodeVersion", "()Ljava/lang/String;");
				try {

					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getFullDecodeVersion), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getFullDecodeVersion;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getName' and count(parameter)=0]"
		public string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				try {

					// Each read makes a fresh JNI call; only the method ID is cached, never the
					// returned string.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getName;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getScannerId' and count(parameter)=0]"
		public string ScannerId {
			[Register ("getScannerId", "()Ljava/lang/String;", "GetGetScannerIdHandler")]
			get {
				if (id_getScannerId == IntPtr.Zero)
					id_getScannerId = JNIEnv.GetMethodID (class_ref, "getScannerId", "()Ljava/lang/String;");
				try {

					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getScannerId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getScannerId;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReaderInfo']/method[@name='getScannerVersionNumber' and count(parameter)=0]"
		public string ScannerVersionNumber {
			[Register ("getScannerVersionNumber", "()Ljava/lang/String;", "GetGetScannerVersionNumberHandler")]
			get {
				if (id_getScannerVersionNumber == IntPtr.Zero)
					id_getScannerVersionNumber = JNIEnv.GetMethodID (class_ref, "getScannerVersionNumber", "()Ljava/lang/String;");
				try {

					// This getter also converts the returned string and releases its local
					// reference in one step.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getScannerVersionNumber), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		static IntPtr id_getScannerVersionNumber;
	}
}
