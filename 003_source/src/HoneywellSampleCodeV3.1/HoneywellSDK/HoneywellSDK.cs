/*
 * Lets C# code on Android drive a Java barcode-scanning library through JNI by wrapping its Java
 * objects in Java.Lang.Object subclasses whose members forward each call to the matching Java
 * method. Each wrapper finds its Java class on first use and caches method IDs in static fields
 * the first time each member is called. An app calls AidcManager.Create with a Context and an
 * ICreatedCallback, and gets the manager through OnCreated. From the manager it creates readers,
 * lists devices and registers an IBarcodeDeviceListener that receives BarcodeDeviceConnectionEvent
 * objects. The invoker classes run in both directions: their n_ methods pass Java calls into C#
 * implementations, and their instance methods let C# call Java implementations.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;


namespace Com.Honeywell.Aidc {
	/// <summary>
	/// <para>This exception may be thrown by various methods in the aidc package</para>
	/// </summary>
	/// <java-name>com/honeywell/aidc/AidcException</java-name>
	[global::Android.Runtime.Register ("com/honeywell/aidc/AidcException", DoNotGenerateAcw=true)]
	public class AidcException : global::Java.Lang.Exception {

// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcException']"
		protected AidcException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// <para>Provides access to device capabilities including creating barcode readers and enumerating barcode devices.</para>
	/// </summary>
	/// <java-name>com/honeywell/aidc/AidcManager</java-name>
	[global::Android.Runtime.Register ("com/honeywell/aidc/AidcManager", DoNotGenerateAcw=true)]
	public sealed class AidcManager : global::Java.Lang.Object {
		/// <java-name>BARCODE_DEVICE_CONNECTED</java-name>
		[Register ("BARCODE_DEVICE_CONNECTED")]
		public const int BarcodeDeviceConnected = (int) 1;
		/// <java-name>BARCODE_DEVICE_DISCONNECTED</java-name>
		[Register ("BARCODE_DEVICE_DISCONNECTED")]
		public const int BarcodeDeviceDisconnected = (int) 0;
		/// <summary>
		/// Cached JNI class reference for the manager's Java class. It stays zero until class_ref
		/// is first read, and FindClass fills it through the ref argument so later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class lazily. Every method-ID lookup below and the static Create call
		/// go through this property, so the class is located on first need rather than at type
		/// load.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/AidcManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper binds, using the same
		/// cached class reference as the member lookups.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass to tell the base class which C# type is bound to the Java
		/// class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (AidcManager); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over that
		/// reference. The constructor is internal, so in this document instances come from
		/// GetObject, as in n_OnCreated, rather than from app code calling new.
		/// </summary>
		internal AidcManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID for addBarcodeDeviceListener. It is static because a method ID belongs to the
		/// class, not to one object, so every manager instance shares it once it has been looked
		/// up.
		/// </summary>
		static IntPtr id_addBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='addBarcodeDeviceListener' and count(parameter)=1 and parameter[1][@type='com.honeywell.aidc.AidcManager.BarcodeDeviceListener']]"
		// Java source name : com.honeywell.aidc.AidcManager.addBarcodeDeviceListener    (BarcodeDeviceListener)
		// Specified return  : void
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("addBarcodeDeviceListener", "(Lcom/honeywell/aidc/AidcManager$BarcodeDeviceListener;)V", "")]
		public void AddBarcodeDeviceListener (global::Com.Honeywell.Aidc.AidcManager.IBarcodeDeviceListener p0)
		{
			// Looks up the method ID only while the cache is still zero, so the JNI search runs
			// once and later calls skip straight to the invoke.
			if (id_addBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_ == IntPtr.Zero)
				id_addBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_ = JNIEnv.GetMethodID (class_ref, "addBarcodeDeviceListener", "(Lcom/honeywell/aidc/AidcManager$BarcodeDeviceListener;)V");
			// JValue(p0) passes the listener's Java handle. IBarcodeDeviceListener derives from
			// IEventListener, so the argument is a Java-backed object, and a C# class implementing
			// it gets a Java peer whose callbacks reach n_OnBarcodeDeviceConnectionEvent.
			JNIEnv.CallVoidMethod (Handle, id_addBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_, new JValue (p0));
		}

		/// <summary>
		/// Cached ID of the Java close() method, filled on the first Close call.
		/// </summary>
		static IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Invokes close on this manager's Java object. It releases nothing on the C# side; the
			// wrapper and its handle stay until disposed.
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

		/// <summary>
		/// Cached ID of the static create method, looked up with GetStaticMethodID rather than
		/// GetMethodID.
		/// </summary>
		static IntPtr id_create_Landroid_content_Context_Lcom_honeywell_aidc_AidcManager_CreatedCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='create' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.honeywell.aidc.AidcManager.CreatedCallback']]"
		// Java source name : com.honeywell.aidc.AidcManager.create    (context, callback)
		// Specified return  : void
		// Sealed            : no
		// Static            : yes
		// Final             : no
		// Visibility        : public
		[Register ("create", "(Landroid/content/Context;Lcom/honeywell/aidc/AidcManager$CreatedCallback;)V", "")]
		public static unsafe void Create (global::Android.Content.Context p0, global::Com.Honeywell.Aidc.AidcManager.ICreatedCallback p1)
		{
			// Static methods need a static method ID, so the lookup uses GetStaticMethodID against
			// class_ref; no instance handle exists yet at this point.
			if (id_create_Landroid_content_Context_Lcom_honeywell_aidc_AidcManager_CreatedCallback_ == IntPtr.Zero)
				id_create_Landroid_content_Context_Lcom_honeywell_aidc_AidcManager_CreatedCallback_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/content/Context;Lcom/honeywell/aidc/AidcManager$CreatedCallback;)V");
			// The call targets the class, not a Handle, and returns nothing. The manager reaches
			// the caller only through p1, whose OnCreated receives it via n_OnCreated.
			JNIEnv.CallStaticVoidMethod (class_ref, id_create_Landroid_content_Context_Lcom_honeywell_aidc_AidcManager_CreatedCallback_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached ID of the no-argument createBarcodeReader overload. It is kept apart from the
		/// string overload's ID because the two signatures resolve to different methods.
		/// </summary>
		static IntPtr id_createBarcodeReader;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='createBarcodeReader' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.AidcManager.createBarcodeReader    ()
		// Specified return  : com.honeywell.aidc.BarcodeReader
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("createBarcodeReader", "()Lcom/honeywell/aidc/BarcodeReader;", "")]
		public global::Com.Honeywell.Aidc.BarcodeReader CreateBarcodeReader ()
		{
			if (id_createBarcodeReader == IntPtr.Zero)
				id_createBarcodeReader = JNIEnv.GetMethodID (class_ref, "createBarcodeReader", "()Lcom/honeywell/aidc/BarcodeReader;");
			// TransferLocalRef hands the local reference returned by CallObjectMethod to the new
			// BarcodeReader wrapper, which takes over its release, so this method does not delete
			// it.
			return global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeReader> (JNIEnv.CallObjectMethod (Handle, id_createBarcodeReader), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID of the createBarcodeReader overload that takes a string argument.
		/// </summary>
		static IntPtr id_createBarcodeReader_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='createBarcodeReader' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		// Java source name : com.honeywell.aidc.AidcManager.createBarcodeReader    (identifier)
		// Specified return  : com.honeywell.aidc.BarcodeReader
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("createBarcodeReader", "(Ljava/lang/String;)Lcom/honeywell/aidc/BarcodeReader;", "")]
		public global::Com.Honeywell.Aidc.BarcodeReader CreateBarcodeReader (string p0)
		{
			if (id_createBarcodeReader_Ljava_lang_String_ == IntPtr.Zero)
				id_createBarcodeReader_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createBarcodeReader", "(Ljava/lang/String;)Lcom/honeywell/aidc/BarcodeReader;");
			// The C# string must become a Java string before it can be passed. NewString returns a
			// local reference that this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The result is wrapped and stored in __ret before the argument string is released,
			// because the Java call must finish while native_p0 is still valid.
			global::Com.Honeywell.Aidc.BarcodeReader __ret = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeReader> (JNIEnv.CallObjectMethod (Handle, id_createBarcodeReader_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// The argument's local reference is deleted here because no wrapper took it over.
			// Without this, each call would leave one local reference until the JNI frame ends.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Cached ID of listBarcodeDevices, shared by all instances.
		/// </summary>
		static IntPtr id_listBarcodeDevices;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='listBarcodeDevices' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.AidcManager.listBarcodeDevices    ()
		// Specified return  : java.util.List<com.honeywell.aidc.BarcodeReaderInfo>
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("listBarcodeDevices", "()Ljava/util/List;", "")]
		public global::System.Collections.Generic.IList<global::Com.Honeywell.Aidc.BarcodeReaderInfo> ListBarcodeDevices ()
		{
			if (id_listBarcodeDevices == IntPtr.Zero)
				id_listBarcodeDevices = JNIEnv.GetMethodID (class_ref, "listBarcodeDevices", "()Ljava/util/List;");
			// FromJniHandle wraps the returned java.util.List as an IList of BarcodeReaderInfo and
			// takes over the local reference through TransferLocalRef.
			return global::Android.Runtime.JavaList<global::Com.Honeywell.Aidc.BarcodeReaderInfo>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_listBarcodeDevices), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID of listConnectedBarcodeDevices. Its Java signature matches listBarcodeDevices,
		/// so the name alone tells the two lookups apart.
		/// </summary>
		static IntPtr id_listConnectedBarcodeDevices;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='listConnectedBarcodeDevices' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.AidcManager.listConnectedBarcodeDevices    ()
		// Specified return  : java.util.List<com.honeywell.aidc.BarcodeReaderInfo>
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("listConnectedBarcodeDevices", "()Ljava/util/List;", "")]
		public global::System.Collections.Generic.IList<global::Com.Honeywell.Aidc.BarcodeReaderInfo> ListConnectedBarcodeDevices ()
		{
			if (id_listConnectedBarcodeDevices == IntPtr.Zero)
				id_listConnectedBarcodeDevices = JNIEnv.GetMethodID (class_ref, "listConnectedBarcodeDevices", "()Ljava/util/List;");
			// Same wrapping as ListBarcodeDevices, but from a separate Java call, so the two lists
			// come from independent requests.
			return global::Android.Runtime.JavaList<global::Com.Honeywell.Aidc.BarcodeReaderInfo>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_listConnectedBarcodeDevices), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached ID of removeBarcodeDeviceListener, filled on its first use.
		/// </summary>
		static IntPtr id_removeBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager']/method[@name='removeBarcodeDeviceListener' and count(parameter)=1 and parameter[1][@type='com.honeywell.aidc.AidcManager.BarcodeDeviceListener']]"
		// Java source name : com.honeywell.aidc.AidcManager.removeBarcodeDeviceListener    (BarcodeDeviceListener)
		// Specified return  : void
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		[Register ("removeBarcodeDeviceListener", "(Lcom/honeywell/aidc/AidcManager$BarcodeDeviceListener;)V", "")]
		public void RemoveBarcodeDeviceListener (global::Com.Honeywell.Aidc.AidcManager.IBarcodeDeviceListener p0)
		{
			if (id_removeBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_ == IntPtr.Zero)
				id_removeBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_ = JNIEnv.GetMethodID (class_ref, "removeBarcodeDeviceListener", "(Lcom/honeywell/aidc/AidcManager$BarcodeDeviceListener;)V");
			// Passes the listener's Java handle in the same way AddBarcodeDeviceListener does.
			JNIEnv.CallVoidMethod (Handle, id_removeBarcodeDeviceListener_Lcom_honeywell_aidc_AidcManager_BarcodeDeviceListener_, new JValue (p0));
		}

		/// <summary>
		/// Wraps a Java object that implements the device listener so C# code can call it through
		/// IBarcodeDeviceListener. The interface's Register attribute names this type, so the
		/// runtime builds one when such a Java object arrives with no C# peer.
		/// </summary>
		[Register ("com/honeywell/aidc/AidcManager$BarcodeDeviceListener", DoNotGenerateAcw=true)]
		internal class IBarcodeDeviceListenerInvoker : Java.Lang.Object, IBarcodeDeviceListener {
			/// <summary>
			/// The interface's class reference, found once when the type initializes. Only Validate
			/// uses it, to check that handles passed in really implement the listener.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/honeywell/aidc/AidcManager$BarcodeDeviceListener");

			/// <summary>
			/// The concrete class of the wrapped object, not the interface. Method IDs are resolved
			/// against it, and it is a global reference owned by this instance and released in
			/// Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validate runs as the base-constructor argument, so a handle of the wrong type throws
			/// before the base class takes ownership of it.
			/// </summary>
			public IBarcodeDeviceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference. It is promoted to a global one so it
				// outlives the current JNI frame, and the local copy is then deleted to avoid
				// holding two references.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Unlike the top-level classes, this reports the per-instance concrete class, because
			/// an interface wrapper can wrap any implementing class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IBarcodeDeviceListenerInvoker); }
			}

			/// <summary>
			/// Returns the wrapped object typed as the interface, leaving it to
			/// Java.Lang.Object.GetObject to reuse an existing peer or create one.
			/// </summary>
			public static IBarcodeDeviceListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IBarcodeDeviceListener> (handle, transfer);
			}

			/// <summary>
			/// Guards the constructor: if the object does not implement the listener interface, it
			/// throws InvalidCastException whose message names the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.honeywell.aidc.AidcManager.BarcodeDeviceListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference created in the constructor. Zeroing the field
			/// makes a repeated Dispose skip DeleteGlobalRef instead of deleting the same reference
			/// twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				// The base class is disposed last, after this class has released the reference it
				// owns.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Holds the native-callback delegate, created at most once and then returned on every
			/// later request.
			/// </summary>
			static Delegate cb_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_;
#pragma warning disable 0169
			/// <summary>
			/// The Register attribute's connector string names this method. It is called to get the
			/// delegate Java uses to reach n_OnBarcodeDeviceConnectionEvent when a C# class
			/// implements the listener.
			/// </summary>
			static Delegate GetOnBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_Handler ()
			{
				// JNINativeWrapper.CreateDelegate wraps the static handler so it can be called
				// from Java. The cast fixes its shape as (JNIEnv, this, argument).
				if (cb_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_ == null)
					cb_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_);
				return cb_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_;
			}

			/// <summary>
			/// Entry point for calls from Java into a C# listener. It turns both raw handles into
			/// managed objects and forwards the event.
			/// </summary>
			static void n_OnBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used for both handles because JNI owns the references passed
				// into a native call, so the wrappers must not release them.
				IBarcodeDeviceListener __this = global::Java.Lang.Object.GetObject<IBarcodeDeviceListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Honeywell.Aidc.BarcodeDeviceConnectionEvent p0 = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeDeviceConnectionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Dispatches to whatever C# class implements IBarcodeDeviceListener for this Java
				// object.
				__this.OnBarcodeDeviceConnectionEvent (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field, not static, because it is looked up against this instance's
			/// class_ref, which can differ from one wrapped object to the next.
			/// </summary>
			IntPtr id_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_;
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager.BarcodeDeviceListener']/method[@name='onBarcodeDeviceConnectionEvent' and count(parameter)=1 and parameter[1][@type='com.honeywell.aidc.BarcodeDeviceConnectionEvent']]"
			[Register ("onBarcodeDeviceConnectionEvent", "(Lcom/honeywell/aidc/BarcodeDeviceConnectionEvent;)V", "GetOnBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_Handler:Com.Honeywell.Aidc.AidcManager/IBarcodeDeviceListenerInvoker, HoneywellSDK")]
			public unsafe void OnBarcodeDeviceConnectionEvent (global::Com.Honeywell.Aidc.BarcodeDeviceConnectionEvent p0)
			{
				// Resolves the method on the wrapped object's own class the first time this
				// instance forwards a call.
				if (id_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_ == IntPtr.Zero)
					id_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_ = JNIEnv.GetMethodID (class_ref, "onBarcodeDeviceConnectionEvent", "(Lcom/honeywell/aidc/BarcodeDeviceConnectionEvent;)V");
				// Forwards a C# call into the Java implementation, passing the event's Java handle
				// as the argument.
				JNIEnv.CallVoidMethod  (Handle, id_onBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_, new JValue (p0));
			}

		}

		/// <java-name>com/honeywell/aidc/AidcManager$BarcodeDeviceListener</java-name>
		[Register ("com/honeywell/aidc/AidcManager$BarcodeDeviceListener", "", "Com.Honeywell.Aidc.AidcManager/IBarcodeDeviceListenerInvoker")]
		public interface IBarcodeDeviceListener : global::Java.Util.IEventListener {

			/// <java-name>onBarcodeDeviceConnectionEvent</java-name>
			[Register ("onBarcodeDeviceConnectionEvent", "(Lcom/honeywell/aidc/BarcodeDeviceConnectionEvent;)V", "GetOnBarcodeDeviceConnectionEvent_Lcom_honeywell_aidc_BarcodeDeviceConnectionEvent_Handler:Com.Honeywell.Aidc.AidcManager/IBarcodeDeviceListenerInvoker, HoneywellSDK")]
			void OnBarcodeDeviceConnectionEvent (global::Com.Honeywell.Aidc.BarcodeDeviceConnectionEvent p0);

		}

		/// <summary>
		/// Wraps a Java object that implements the creation callback, so C# code can hold and call
		/// it through ICreatedCallback. It uses the same validation, reference ownership and
		/// dispatch as IBarcodeDeviceListenerInvoker.
		/// </summary>
		[Register ("com/honeywell/aidc/AidcManager$CreatedCallback", DoNotGenerateAcw=true)]
		internal class ICreatedCallbackInvoker : Java.Lang.Object, ICreatedCallback {
			/// <summary>
			/// The callback interface's class reference, used only by Validate for its instance-of
			/// check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/honeywell/aidc/AidcManager$CreatedCallback");

			/// <summary>
			/// A global reference to the wrapped object's concrete class, owned by this instance
			/// and freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Validation runs before the base constructor, so an object that does not implement
			/// the callback is rejected before it is wrapped.
			/// </summary>
			public ICreatedCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Same promotion as in the listener invoker: the local class reference becomes a
				// global one, and the local copy is then deleted.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Reports the concrete class of the wrapped object for this instance.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICreatedCallbackInvoker); }
			}

			/// <summary>
			/// Returns the wrapped object typed as ICreatedCallback.
			/// </summary>
			public static ICreatedCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICreatedCallback> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException naming the real Java class when the handle does not
			/// implement the callback interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.honeywell.aidc.AidcManager.CreatedCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference once and clears it, so a second Dispose does not
			/// delete it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Holds the native-callback delegate, created at most once.
			/// </summary>
			static Delegate cb_onCreated_Lcom_honeywell_aidc_AidcManager_;
#pragma warning disable 0169
			/// <summary>
			/// Named by the Register attribute on OnCreated. It supplies the delegate through which
			/// Java reaches n_OnCreated.
			/// </summary>
			static Delegate GetOnCreated_Lcom_honeywell_aidc_AidcManager_Handler ()
			{
				if (cb_onCreated_Lcom_honeywell_aidc_AidcManager_ == null)
					cb_onCreated_Lcom_honeywell_aidc_AidcManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCreated_Lcom_honeywell_aidc_AidcManager_);
				return cb_onCreated_Lcom_honeywell_aidc_AidcManager_;
			}

			/// <summary>
			/// Entry point through which a created manager reaches C#. The app's callback
			/// implementation is looked up from the Java this handle.
			/// </summary>
			static void n_OnCreated_Lcom_honeywell_aidc_AidcManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ICreatedCallback __this = global::Java.Lang.Object.GetObject<ICreatedCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// This is where AidcManager instances come into being in this document. The
				// manager is wrapped with DoNotTransfer because the incoming reference belongs to
				// the JNI call.
				global::Com.Honeywell.Aidc.AidcManager p0 = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.AidcManager> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Hands the wrapped manager to the app's callback. Device lists and readers can be
				// requested only once a manager is held.
				__this.OnCreated (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, because it is resolved against this instance's class_ref.
			/// </summary>
			IntPtr id_onCreated_Lcom_honeywell_aidc_AidcManager_;
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='AidcManager.CreatedCallback']/method[@name='onCreated' and count(parameter)=1 and parameter[1][@type='com.honeywell.aidc.AidcManager']]"
			[Register ("onCreated", "(Lcom/honeywell/aidc/AidcManager;)V", "GetOnCreated_Lcom_honeywell_aidc_AidcManager_Handler:Com.Honeywell.Aidc.AidcManager/ICreatedCallbackInvoker, HoneywellSDK")]
			public unsafe void OnCreated (global::Com.Honeywell.Aidc.AidcManager p0)
			{
				if (id_onCreated_Lcom_honeywell_aidc_AidcManager_ == IntPtr.Zero)
					id_onCreated_Lcom_honeywell_aidc_AidcManager_ = JNIEnv.GetMethodID (class_ref, "onCreated", "(Lcom/honeywell/aidc/AidcManager;)V");
				// Forwards a C# call into the Java callback, passing the manager's Java handle.
				JNIEnv.CallVoidMethod (Handle, id_onCreated_Lcom_honeywell_aidc_AidcManager_, new JValue (p0));
			}

		}

		/// <java-name>com/honeywell/aidc/AidcManager$CreatedCallback</java-name>
		[global::Android.Runtime.Register ("com/honeywell/aidc/AidcManager$CreatedCallback", "", "Com.Honeywell.Aidc.AidcManager/ICreatedCallbackInvoker")]
		public interface ICreatedCallback : IJavaObject {

			/// <java-name>onCreated</java-name>
			[global::Android.Runtime.Register ("onCreated", "(Lcom/honeywell/aidc/AidcManager;)V", "GetOnCreated_Lcom_honeywell_aidc_AidcManager_Handler:Com.Honeywell.Aidc.AidcManager/ICreatedCallbackInvoker, HoneywellSDK")]
			void OnCreated (global::Com.Honeywell.Aidc.AidcManager p0);

		}

	}

	/// <summary>
	/// <para>This event is sent to AidcManager.BarcodeDeviceListener.onBarcodeDeviceConnectionEvent() when a barcode device's connection status changes. The App may check the connection status by invoking getConnectionStatus() with one of the BarcodeDeviceConnectionEvent.BARCODE_DEVICE_CONNECTION_STATUS_* constants.</para>
	/// </summary>
	/// <java-name>com/honeywell/aidc/BarcodeDeviceConnectionEvent</java-name>
	[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeDeviceConnectionEvent", DoNotGenerateAcw=true)]
	public sealed class BarcodeDeviceConnectionEvent : global::Java.Util.EventObject {
		/// <summary>
		/// Cached JNI class reference for the connection event, filled on first use of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/BarcodeDeviceConnectionEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeDeviceConnectionEvent); }
		}

		/// <summary>
		/// Internal, so event objects are created only by wrapping existing Java references, as
		/// n_OnBarcodeDeviceConnectionEvent does.
		/// </summary>
		internal BarcodeDeviceConnectionEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of getBarcodeReaderInfo, shared by all connection events.
		/// </summary>
		static IntPtr id_getBarcodeReaderInfo;
		/// <java-name>getBarcodeReaderInfo</java-name>
		public global::Com.Honeywell.Aidc.BarcodeReaderInfo BarcodeReaderInfo {
			[global::Android.Runtime.Register ("getBarcodeReaderInfo", "()Lcom/honeywell/aidc/BarcodeReaderInfo;", "GetGetBarcodeReaderInfoHandler")]
			get {
				if (id_getBarcodeReaderInfo == IntPtr.Zero)
					id_getBarcodeReaderInfo = JNIEnv.GetMethodID (class_ref, "getBarcodeReaderInfo", "()Lcom/honeywell/aidc/BarcodeReaderInfo;");
				// Each read of the property calls into Java again; only the method ID is cached.
				// The returned local reference is handed to the wrapper through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.BarcodeReaderInfo> (JNIEnv.CallObjectMethod (Handle, id_getBarcodeReaderInfo), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of getConnectionStatus.
		/// </summary>
		static IntPtr id_getConnectionStatus;
		/// <java-name>getConnectionStatus</java-name>
		public int ConnectionStatus {
			[global::Android.Runtime.Register ("getConnectionStatus", "()I", "GetGetConnectionStatusHandler")]
			get {
				if (id_getConnectionStatus == IntPtr.Zero)
					id_getConnectionStatus = JNIEnv.GetMethodID (class_ref, "getConnectionStatus", "()I");
				// Returns the Java int unchanged; this wrapper neither maps nor checks its value.
				return JNIEnv.CallIntMethod (Handle, id_getConnectionStatus);
			}
		}

	}

	/// <summary>
	/// <para>This event is sent to BarcodeReader.BarcodeListener.onBarcodeFailureEvent when a barcode is scanned which cannot be decoded but the event has not been classified as a 'timeout' or 'cancel'.</para>
	/// </summary>
	/// <java-name>com/honeywell/aidc/BarcodeFailureEvent</java-name>
	[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeFailureEvent", DoNotGenerateAcw=true)]
	public sealed class BarcodeFailureEvent : global::Java.Util.EventObject {
		/// <summary>
		/// Cached JNI class reference for the failure event, separate from the other event classes
		/// because each binds its own Java class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/BarcodeFailureEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeFailureEvent); }
		}

		/// <summary>
		/// Built only by wrapping an existing Java reference; app code does not construct it
		/// directly.
		/// </summary>
		internal BarcodeFailureEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Separate from BarcodeReadEvent.id_getTimestamp even though the name matches, because
		/// method IDs belong to a specific class.
		/// </summary>
		static IntPtr id_getTimestamp;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeFailureEvent']/method[@name='getTimestamp' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeFailureEvent.getTimestamp    ()
		// Specified return  : java.lang.String
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getTimestamp</java-name>
		public string Timestamp {
			[global::Android.Runtime.Register ("getTimestamp", "()Ljava/lang/String;", "GetGetTimestampHandler")]
			get {
				if (id_getTimestamp == IntPtr.Zero)
					id_getTimestamp = JNIEnv.GetMethodID (class_ref, "getTimestamp", "()Ljava/lang/String;");
				// GetString with TransferLocalRef turns the returned Java string into a C# string
				// and releases the local reference, so every read makes a new call.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTimestamp), JniHandleOwnership.TransferLocalRef);
			}
		}

	}

	/// <summary>
	/// <para>This event is sent to the barcode listener when a barcode is read.</para>
	/// </summary>
	/// <java-name>com/honeywell/aidc/BarcodeReadEvent</java-name>
	[global::Android.Runtime.Register ("com/honeywell/aidc/BarcodeReadEvent", DoNotGenerateAcw=true)]
	public sealed class BarcodeReadEvent : global::Java.Util.EventObject {
		/// <summary>
		/// Cached JNI class reference for the read event, filled on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/honeywell/aidc/BarcodeReadEvent", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BarcodeReadEvent); }
		}

		/// <summary>
		/// Internal, so read events come only from wrapping Java references handed to C#.
		/// </summary>
		internal BarcodeReadEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of getAimId, shared by all read events.
		/// </summary>
		static IntPtr id_getAimId;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getAimId' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getAimId    ()
		// Specified return  : java.lang.String
		// Sealed            : no
		// Static            : no
		// Final             : no
		// Visibility        : public
		/// <java-name>getAimId</java-name>
		public string AimId {
			[global::Android.Runtime.Register ("getAimId", "()Ljava/lang/String;", "GetGetAimIdHandler")]
			get {
				if (id_getAimId == IntPtr.Zero)
					id_getAimId = JNIEnv.GetMethodID (class_ref, "getAimId", "()Ljava/lang/String;");
				// The string is converted and its local reference released on every read; nothing
				// here caches the value.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAimId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of getBarcodeBounds.
		/// </summary>
		static IntPtr id_getBarcodeBounds;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getBarcodeBounds' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getBarcodeBounds    ()
		// Specified return  : java.util.List<android.graphics.Point>
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getBarcodeBounds</java-name>
		public global::System.Collections.Generic.IList<global::Android.Graphics.Point> BarcodeBounds {
			[global::Android.Runtime.Register ("getBarcodeBounds", "()Ljava/util/List;", "GetGetBarcodeBoundsHandler")]
			get {
				if (id_getBarcodeBounds == IntPtr.Zero)
					id_getBarcodeBounds = JNIEnv.GetMethodID (class_ref, "getBarcodeBounds", "()Ljava/util/List;");
				// Wraps the returned java.util.List as an IList of Android Point objects and takes
				// over the local reference through TransferLocalRef.
				return global::Android.Runtime.JavaList<global::Android.Graphics.Point>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getBarcodeBounds), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of getBarcodeData.
		/// </summary>
		static IntPtr id_getBarcodeData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getBarcodeData' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getBarcodeData    ()
		// Specified return  : java.lang.String
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getBarcodeData</java-name>
		public string BarcodeData {
			[global::Android.Runtime.Register ("getBarcodeData", "()Ljava/lang/String;", "GetGetBarcodeDataHandler")]
			get {
				if (id_getBarcodeData == IntPtr.Zero)
					id_getBarcodeData = JNIEnv.GetMethodID (class_ref, "getBarcodeData", "()Ljava/lang/String;");
				// Returns the data already converted to a C# string. The Charset property is a
				// separate Java call and is not applied here.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBarcodeData), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of getCharset.
		/// </summary>
		static IntPtr id_getCharset;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getCharset' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getCharset    ()
		// Specified return  : java.nio.charset.Charset
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getCharset</java-name>
		public global::Java.Nio.Charset.Charset Charset {
			[global::Android.Runtime.Register ("getCharset", "()Ljava/nio/charset/Charset;", "GetGetCharsetHandler")]
			get {
				if (id_getCharset == IntPtr.Zero)
					id_getCharset = JNIEnv.GetMethodID (class_ref, "getCharset", "()Ljava/nio/charset/Charset;");
				// Wraps the returned Java Charset object and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (JNIEnv.CallObjectMethod (Handle, id_getCharset), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached ID of getCodeId.
		/// </summary>
		static IntPtr id_getCodeId;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getCodeId' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getCodeId    ()
		// Specified return  : java.lang.String
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getCodeId</java-name>
		public string CodeId {
			[global::Android.Runtime.Register ("getCodeId", "()Ljava/lang/String;", "GetGetCodeIdHandler")]
			get {
				if (id_getCodeId == IntPtr.Zero)
					id_getCodeId = JNIEnv.GetMethodID (class_ref, "getCodeId", "()Ljava/lang/String;");
				// Converts the Java string result and releases its local reference on each read.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCodeId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Resolved against this class's class_ref, so it stays separate from the failure event's
		/// field with the same name.
		/// </summary>
		static IntPtr id_getTimestamp;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='BarcodeReadEvent']/method[@name='getTimestamp' and count(parameter)=0]"
		// Java source name : com.honeywell.aidc.BarcodeReadEvent.getTimestamp    ()
		// Specified return  : java.lang.String
		// Sealed            : yes
		// Static            : no
		// Final             : yes
		// Visibility        : public
		/// <java-name>getTimestamp</java-name>
		public string Timestamp {
			[global::Android.Runtime.Register ("getTimestamp", "()Ljava/lang/String;", "GetGetTimestampHandler")]
			get {
				if (id_getTimestamp == IntPtr.Zero)
					id_getTimestamp = JNIEnv.GetMethodID (class_ref, "getTimestamp", "()Ljava/lang/String;");
				// Same conversion as the other string getters: each read makes one JNI call and
				// releases the returned local reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTimestamp), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
