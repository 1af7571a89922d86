/*
 * Binds Honeywell's Java BarcodeReader and TriggerStateChangeEvent classes to managed peers. Each
 * BarcodeReader method looks up its Java method ID on first use and caches it in a static field.
 * It then calls that ID on the wrapped instance's Handle, turning string and map arguments into
 * JNI local references that are freed right after the call. Listeners implementing
 * IBarcodeListener go to addBarcodeListener. Java then calls back through
 * IBarcodeListenerInvoker's handlers, which wrap the event handles and dispatch to OnBarcodeEvent
 * or OnFailureEvent.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Honeywell.Aidc {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReader']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeReader", DoNotGenerateAcw=true)]
	public sealed class BarcodeReader : global::Java.Lang.Object {
		/// <summary>
		/// Register ties each constant to the Java static field of that name; both values are plain
		/// strings suited to SetProperty's key and value.
		/// </summary>
		[Register ("PROPERTY_TRIGGER_CONTROL_MODE")]
		public const string PropertyTriggerControlMode = (string) "TRIG_CONTROL_MODE";
		[Register ("TRIGGER_CONTROL_MODE_AUTO_CONTROL")]
		public const string TriggerControlModeAutoControl = (string) "autoControl";

		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass stores the class in java_class_handle on the first read and returns the cached
		/// handle afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/BarcodeReader", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeReader); }
		}

		/// <summary>
		/// Internal, so callers cannot construct a reader, only receive one wrapped from a Java
		/// handle; transfer says whether the wrapper takes over that reference.
		/// </summary>
		internal BarcodeReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_addBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_;
		[Register ("addBarcodeListener", "(Lcom/honeywell/aidc/BarcodeReader$BarcodeListener;)V", "")]
		public void AddBarcodeListener (global::Com.Honeywell.Aidc.BarcodeReader.IBarcodeListener p0)
		{
			// A zero ID means not yet looked up; the lookup by name and JNI signature happens on
			// the first call only, and later calls reuse the cached ID.
			if (id_addBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_ == IntPtr.Zero)
				id_addBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_ = JNIEnv.GetMethodID (class_ref, "addBarcodeListener", "(Lcom/honeywell/aidc/BarcodeReader$BarcodeListener;)V");
			// JValue of the listener passes its Java handle, so the listener must be a Java-backed
			// peer for Java to call it back.
			JNIEnv.CallVoidMethod (Handle, id_addBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_, new JValue (p0));
		}

		static IntPtr id_removeBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_;
		[Register ("removeBarcodeListener", "(Lcom/honeywell/aidc/BarcodeReader$BarcodeListener;)V", "")]
		public void RemoveBarcodeListener (global::Com.Honeywell.Aidc.BarcodeReader.IBarcodeListener p0)
		{
			if (id_removeBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_ == IntPtr.Zero)
				id_removeBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_ = JNIEnv.GetMethodID (class_ref, "removeBarcodeListener", "(Lcom/honeywell/aidc/BarcodeReader$BarcodeListener;)V");
			// Takes the same Java-handle route as AddBarcodeListener, calling
			// removeBarcodeListener instead.
			JNIEnv.CallVoidMethod (Handle, id_removeBarcodeListener_Lcom_honeywell_aidc_BarcodeReader_BarcodeListener_, new JValue (p0));
		}

		static IntPtr id_captureImage;
		[Register ("captureImage", "()Landroid/graphics/Bitmap;", "")]
		public global::Android.Graphics.Bitmap CaptureImage ()
		{
			if (id_captureImage == IntPtr.Zero)
				id_captureImage = JNIEnv.GetMethodID (class_ref, "captureImage", "()Landroid/graphics/Bitmap;");
			// TransferLocalRef hands the returned local reference to the Bitmap wrapper, which
			// becomes responsible for releasing it.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod (Handle, id_captureImage), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_claim;
		[Register ("claim", "()V", "")]
		public void Claim ()
		{
			if (id_claim == IntPtr.Zero)
				id_claim = JNIEnv.GetMethodID (class_ref, "claim", "()V");
			// Takes no arguments, so nothing needs converting or freeing around the call.
			JNIEnv.CallVoidMethod (Handle, id_claim);
		}

		static IntPtr id_release;
		[Register ("release", "()V", "")]
		public void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			JNIEnv.CallVoidMethod (Handle, id_release);
		}

		static IntPtr id_close;
		[Register ("close", "()V", "")]
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		static IntPtr id_setProperty_Ljava_lang_String_Ljava_lang_String_;
		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public void SetProperty (string p0, string p1)
		{
			if (id_setProperty_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setProperty_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each string becomes a JNI local reference that must live through the call and is
			// deleted after it; without the deletes every call would leave two references in the
			// current frame.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JNIEnv.CallVoidMethod (Handle, id_setProperty_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static IntPtr id_setProperties_Ljava_util_Map_;
		[Register ("setProperties", "(Ljava/util/Map;)V", "")]
		public void SetProperties (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0)
		{
			if (id_setProperties_Ljava_util_Map_ == IntPtr.Zero)
				id_setProperties_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setProperties", "(Ljava/util/Map;)V");
			// The dictionary is turned into a Java Map local reference for the call, then
			// released.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
			JNIEnv.CallVoidMethod (Handle, id_setProperties_Ljava_util_Map_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.honeywell.aidc']/interface[@name='BarcodeReader.BarcodeListener']"
		[Register ("com/honeywell/aidc/BarcodeReader$BarcodeListener", "", "Com.Honeywell.Aidc.BarcodeReader/IBarcodeListenerInvoker")]
		public interface IBarcodeListener : global::Java.Util.IEventListener {

			/// <summary>
			/// The third Register argument names the static handler getter, its class and the
			/// HoneywellSDK assembly; the runtime asks that getter for the delegate Java's
			/// onBarcodeEvent calls.
			/// </summary>
			[Register ("onBarcodeEvent", "(Lcom/honeywell/aidc/BarcodeReadEvent;)V", "GetOnBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_Handler:Com.Honeywell.Aidc.BarcodeReader/IBarcodeListenerInvoker, HoneywellSDK")]
			void OnBarcodeEvent (global::Com.Honeywell.Aidc.BarcodeReadEvent p0);

			/// <summary>
			/// Same wiring as onBarcodeEvent, pointing at the failure handler getter.
			/// </summary>
			[Register ("onFailureEvent", "(Lcom/honeywell/aidc/BarcodeFailureEvent;)V", "GetOnFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_Handler:Com.Honeywell.Aidc.BarcodeReader/IBarcodeListenerInvoker, HoneywellSDK")]
			void OnFailureEvent (global::Com.Honeywell.Aidc.BarcodeFailureEvent p0);
		}

		// The connectors through which the reader's Java side calls an app's barcode listener.
		[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeReader$BarcodeListener", DoNotGenerateAcw=true)]
		internal static class IBarcodeListenerInvoker {

			static Delegate cb_onBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_;
			static Delegate GetOnBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_Handler ()
			{
				// Built once and kept in the static field, so later requests get the same delegate
				// and it stays referenced.
				if (cb_onBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_ == null)
					cb_onBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_);
				return cb_onBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_;
			}

			static void n_OnBarcodeEvent_Lcom_honeywell_aidc_BarcodeReadEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both handles belong to the Java caller, hence DoNotTransfer; the listener peer
				// is looked up and the event wrapped without taking ownership.
				IBarcodeListener __this = global::Java.Lang.Object.GetObject<IBarcodeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Honeywell.Aidc.BarcodeReadEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeReadEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnBarcodeEvent (p0);
			}

			static Delegate cb_onFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_;
			static Delegate GetOnFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_Handler ()
			{
				// Same caching pattern as the barcode handler.
				if (cb_onFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_ == null)
					cb_onFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_);
				return cb_onFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_;
			}

			static void n_OnFailureEvent_Lcom_honeywell_aidc_BarcodeFailureEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Same path as the barcode handler: look up the listener, wrap the failure event,
				// then dispatch.
				IBarcodeListener __this = global::Java.Lang.Object.GetObject<IBarcodeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Honeywell.Aidc.BarcodeFailureEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeFailureEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnFailureEvent (p0);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='TriggerStateChangeEvent']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/TriggerStateChangeEvent", DoNotGenerateAcw=true)]
	public sealed class TriggerStateChangeEvent : global::Java.Util.EventObject {
		/// <summary>
		/// Only the class lookup and the handle constructor are bound here; any further members
		/// come from the EventObject base.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/TriggerStateChangeEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TriggerStateChangeEvent); }
		}

		/// <summary>
		/// Internal, so events are only wrapped from Java handles, never created in managed code.
		/// </summary>
		internal TriggerStateChangeEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
