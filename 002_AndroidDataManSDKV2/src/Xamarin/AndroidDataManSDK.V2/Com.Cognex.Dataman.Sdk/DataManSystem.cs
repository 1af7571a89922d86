/*
 * Connects the Java listener callbacks of DataManSystem to .NET in both directions through JNI.
 * Each Invoker wraps a Java object that implements a listener interface so .NET code can call it,
 * and its static n_ method takes calls coming from Java, turns the raw handles into managed
 * objects and passes them to the managed listener. Each Implementor is a Java-visible object whose
 * callback raises a .NET EventHandler with an EventArgs holding the same arguments. JNI method IDs
 * and native delegates are looked up on first use and then reused. Each Invoker holds a global
 * reference to its Java object's class from construction until Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {

	public partial class DataManSystem {

		internal partial class IOnImageGraphicsArrivedListenerInvoker : global::Java.Lang.Object, IOnImageGraphicsArrivedListener {

			/// <summary>
			/// Looked up once, when the type is initialized. The Invoker classes below use the same
			/// kind of reference in Validate to check a handle's Java type before wrapping it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener");

			#pragma warning disable 0169
			/// <summary>
			/// Returns the delegate that lets Java call the static n_ method. The delegate is built
			/// on the first request and the same one is returned on every later request.
			/// </summary>
			static Delegate GetOnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler ()
			{
				// Only the first call creates the delegate; later calls find the cached field
				// already set.
				if (cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
					cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);
				return cb_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			}

			/// <summary>
			/// Entry point for calls from Java, which pass raw JNI handles. Each handle is mapped
			/// to its managed object with DoNotTransfer because the calling Java frame still owns
			/// these local references. The int parameter is a primitive and needs no conversion.
			/// </summary>
			static void n_OnImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a .NET string, so p2 stays valid after the Java
				// frame releases native_p2.
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnImageGraphicsArrived (p0, p1, p2);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Calls the Java listener from .NET. The method ID is resolved against class_ref only
			/// while the cached field is still IntPtr.Zero, and is reused after that. The JNI
			/// signature takes a DataManSystem, an int and a String, and returns void.
			/// </summary>
			public unsafe void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				if (id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == IntPtr.Zero)
					id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onImageGraphicsArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V");
				// NewString creates a Java local reference that this method owns, which is why it
				// is deleted after the call.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// Three slots, filled in the parameter order of the JNI signature; a different
				// order would hand Java mismatched values.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod (Handle, id_onImageGraphicsArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_, __args);
				// Without this delete, each call would leave one more local reference alive in the
				// current JNI frame until that frame ends.
				JNIEnv.DeleteLocalRef (native_p2);
			}

		}

		/// <summary>
		/// Carries the three callback arguments unchanged: P0 is the DataManSystem passed to the
		/// callback, P1 the int and P2 the string.
		/// </summary>
		public class ImageGraphicsArrivedEventArgs : global::System.EventArgs {

			public ImageGraphicsArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}
			
			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}
			
			int p1;
			public int P1 {
				get { return p1; }
			}
			
			string p2;
			public string P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Binds this class to a Java class name, so Java code receives an object that implements
		/// the listener interface and calls back into .NET.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageGraphicsArrivedListenerImplementor")]
		internal sealed class IOnImageGraphicsArrivedListenerImplementor : global::Java.Lang.Object, IOnImageGraphicsArrivedListener {
			/// <summary>
			/// Passed as the sender of every event this object raises.
			/// </summary>
			object sender;
	
			/// <summary>
			/// Creating the Java peer takes two calls around base construction. StartCreateInstance
			/// produces the new Java object as a local reference, and TransferLocalRef hands that
			/// reference to this wrapper. FinishCreateInstance then runs the Java no-argument
			/// constructor ("()V") on the finished handle.
			/// </summary>
			public IOnImageGraphicsArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnImageGraphicsArrivedListenerImplementor", "()V"), 
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Public multicast delegate field; while it is null, callbacks from Java are dropped.
			/// </summary>
			public global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.ImageGraphicsArrivedEventArgs> Handler;

			public void OnImageGraphicsArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				// Reading the field into a local once means a handler removed between the null
				// check and the call cannot cause a NullReferenceException.
				global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.ImageGraphicsArrivedEventArgs> handler = Handler;
				if (handler != null)
					handler (sender, new ImageGraphicsArrivedEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// True when no handler is attached; in that state OnImageGraphicsArrived does nothing.
			/// </summary>
			internal static bool __IsEmpty (IOnImageGraphicsArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Maps this class to the existing Java listener interface. DoNotGenerateAcw=true means no
		/// Java wrapper class is generated, because this class only wraps Java objects that already
		/// exist.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnLiveImageArrivedListenerInvoker : global::Java.Lang.Object, IOnLiveImageArrivedListener {

			/// <summary>
			/// Resolved once per type and used by Validate to check that a handle implements the
			/// Java listener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnLiveImageArrivedListener");

			/// <summary>
			/// ThresholdClass and ThresholdType give the base Java.Lang.Object the wrapped object's
			/// runtime class (captured in the constructor) and this invoker type, which the base
			/// uses when dispatching calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnLiveImageArrivedListenerInvoker); }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is created in the
			/// constructor, released in Dispose, and IntPtr.Zero after disposal.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Maps a handle to its managed listener, reusing an existing wrapper where one exists.
			/// transfer decides whether the result takes over the reference.
			/// </summary>
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, so a handle of the wrong Java type throws
			/// InvalidCastException naming both types before the wrapper is built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnLiveImageArrivedListener"));
				return handle;
			}

			/// <summary>
			/// The zero check together with the reset below means a second Dispose does not delete
			/// the global reference twice. The base class then releases the object handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that ends with the current JNI frame. It is
			/// promoted to a global reference so method lookups work on later calls, and then the
			/// local copy is deleted.
			/// </summary>
			public IOnLiveImageArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static, so a single native delegate serves every instance of this invoker.
			/// </summary>
			static Delegate cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;
			#pragma warning disable 0169
			/// <summary>
			/// Creates the native delegate on first request and returns the cached one afterwards.
			/// </summary>
			static Delegate GetOnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_Handler ()
			{
				if (cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ == null)
					cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_);
				return cb_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;
			}

			/// <summary>
			/// Called from Java with a DataManSystem handle and a Bitmap handle. Both become
			/// managed wrappers without taking ownership of the caller's references.
			/// </summary>
			static void n_OnLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnLiveImageArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnLiveImageArrived (p0, p1);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Instance field, because the ID is resolved against this object's own runtime class
			/// in class_ref rather than against the interface.
			/// </summary>
			IntPtr id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_;
			/// <summary>
			/// Both arguments are Java objects that already have handles, so no temporary reference
			/// is created and none has to be deleted.
			/// </summary>
			public unsafe void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)
			{
				if (id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ == IntPtr.Zero)
					id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "onLiveImageArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Landroid/graphics/Bitmap;)V");
				// Two slots, in the order of the JNI signature: the DataManSystem first, then the
				// Bitmap.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onLiveImageArrived_Lcom_cognex_dataman_sdk_DataManSystem_Landroid_graphics_Bitmap_, __args);
			}

		}

		/// <summary>
		/// Holds the DataManSystem as P0 and the Bitmap as P1, exactly as the callback received
		/// them.
		/// </summary>
		public class LiveImageArrivedEventArgs : global::System.EventArgs {

			public LiveImageArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			
			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}
			
			global::Android.Graphics.Bitmap p1;
			public global::Android.Graphics.Bitmap P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible listener that turns each onLiveImageArrived call into a LiveImageArrived
		/// event on the .NET side.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnLiveImageArrivedListenerImplementor")]
		internal sealed class IOnLiveImageArrivedListenerImplementor : global::Java.Lang.Object, IOnLiveImageArrivedListener {
			/// <summary>
			/// Becomes the sender argument of every event raised here.
			/// </summary>
			object sender;
	
			/// <summary>
			/// Same two-step peer creation as the other implementors: first allocation with
			/// ownership passed to this wrapper, then the no-argument Java constructor.
			/// </summary>
			public IOnLiveImageArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnLiveImageArrivedListenerImplementor", "()V"), 
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Left null when no subscriber is attached; callbacks arriving then are ignored.
			/// </summary>
			public global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.LiveImageArrivedEventArgs> Handler;

			public void OnLiveImageArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Android.Graphics.Bitmap p1)
			{
				// A local copy keeps the null check and the call on the same delegate even if
				// Handler changes in between.
				global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.LiveImageArrivedEventArgs> handler = Handler;
				if (handler != null)
					handler (sender, new LiveImageArrivedEventArgs (p0, p1));
			}

			/// <summary>
			/// Reports whether every handler has been removed.
			/// </summary>
			internal static bool __IsEmpty (IOnLiveImageArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Wraps a Java object that implements the single-byte listener interface so .NET can call
		/// it.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener", DoNotGenerateAcw=true)]
		internal class IOnOffProtocolByteReceivedListenerInvoker : global::Java.Lang.Object, IOnOffProtocolByteReceivedListener {

			/// <summary>
			/// Used only by Validate to check that a handle implements this interface before
			/// wrapping it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener");

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnOffProtocolByteReceivedListenerInvoker); }
			}

			/// <summary>
			/// Global class reference owned by this instance and freed in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException with both type names when the handle is not an instance
			/// of the listener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnOffProtocolByteReceivedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once, then lets the base class release
			/// the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs before the body; the body then keeps the runtime class as a global
			/// reference for later method lookups.
			/// </summary>
			public IOnOffProtocolByteReceivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Static cache of the native delegate, shared by all instances.
			/// </summary>
			static Delegate cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
			#pragma warning disable 0169
			/// <summary>
			/// Builds the native delegate for this callback on first use. The byte parameter
			/// appears as sbyte in its Action type.
			/// </summary>
			static Delegate GetOnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_BHandler ()
			{
				if (cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B == null)
					cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, sbyte>) n_OnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B);
				return cb_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
			}

			/// <summary>
			/// A Java byte is signed, so it arrives as sbyte in the range -128 to 127. For example,
			/// the bit pattern 0xFF arrives as -1. It is passed to the managed listener unchanged.
			/// </summary>
			static void n_OnOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, sbyte p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnOffProtocolByteReceived (p0, p1);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Cached per instance, because the lookup uses this object's runtime class.
			/// </summary>
			IntPtr id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B;
			/// <summary>
			/// Sends a DataManSystem and a signed byte to the Java listener. The JNI signature ends
			/// in B for the byte argument and V for the void return.
			/// </summary>
			public unsafe void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)
			{
				if (id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B == IntPtr.Zero)
					id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B = JNIEnv.GetMethodID (class_ref, "onOffProtocolByteReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;B)V");
				// Two slots in signature order. The sbyte goes in as-is, so Java sees the same
				// signed value.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onOffProtocolByteReceived_Lcom_cognex_dataman_sdk_DataManSystem_B, __args);
			}

		}

		/// <summary>
		/// Delivers the DataManSystem as P0 and the signed byte as P1.
		/// </summary>
		public class OffProtocolByteReceivedEventArgs : global::System.EventArgs {

			public OffProtocolByteReceivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			
			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}
			
			/// <summary>
			/// Signed range -128 to 127. Casting to byte reads it as 0 to 255, so -1 becomes 255.
			/// </summary>
			sbyte p1;
			public sbyte P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible listener that raises an OffProtocolByteReceived event for each byte
		/// callback.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnOffProtocolByteReceivedListenerImplementor")]
		internal sealed class IOnOffProtocolByteReceivedListenerImplementor : global::Java.Lang.Object, IOnOffProtocolByteReceivedListener {
			object sender;
	
			/// <summary>
			/// Creates the Java peer through its no-argument constructor and takes ownership of the
			/// new local reference.
			/// </summary>
			public IOnOffProtocolByteReceivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnOffProtocolByteReceivedListenerImplementor", "()V"), 
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// A null Handler makes OnOffProtocolByteReceived a no-op.
			/// </summary>
			public global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.OffProtocolByteReceivedEventArgs> Handler;

			public void OnOffProtocolByteReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, sbyte p1)
			{
				// Takes one read of Handler, so a handler removed at the same moment cannot cause
				// a NullReferenceException.
				global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.OffProtocolByteReceivedEventArgs> handler = Handler;
				if (handler != null)
					handler (sender, new OffProtocolByteReceivedEventArgs (p0, p1));
			}

			/// <summary>
			/// True once no handler remains attached.
			/// </summary>
			internal static bool __IsEmpty (IOnOffProtocolByteReceivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Wraps a Java object that implements the read-string listener interface for calls made
		/// from .NET.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener", DoNotGenerateAcw=true)]
		internal class IOnReadStringArrivedListenerInvoker : global::Java.Lang.Object, IOnReadStringArrivedListener {

			/// <summary>
			/// Checked against in Validate before any handle is wrapped.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener");

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnReadStringArrivedListenerInvoker); }
			}

			/// <summary>
			/// Released in Dispose; IntPtr.Zero afterwards, which keeps a repeated Dispose from
			/// deleting it again.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed listener for a handle. transfer controls whether the result
			/// takes over that reference.
			/// </summary>
			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener> (handle, transfer);
			}

			/// <summary>
			/// Fails fast with InvalidCastException when the handle's Java class does not implement
			/// the listener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnReadStringArrivedListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class reference once, then lets the base dispose of the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the runtime class reference to a global one so it outlives the
			/// constructor's JNI frame, then drops the local copy.
			/// </summary>
			public IOnReadStringArrivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// One delegate for the whole type, created lazily by the getter below.
			/// </summary>
			static Delegate cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			#pragma warning disable 0169
			/// <summary>
			/// Creates the native-callable delegate the first time it is requested and returns the
			/// cached one after that.
			/// </summary>
			static Delegate GetOnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_Handler ()
			{
				if (cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == null)
					cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_);
				return cb_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			}

			/// <summary>
			/// Called from Java with the DataManSystem handle, an int passed by value and a string
			/// handle. None of these references changes owner.
			/// </summary>
			static void n_OnReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string, so the managed value stays usable after the caller's
				// frame ends.
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnReadStringArrived (p0, p1, p2);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Resolved lazily against this instance's runtime class and reused on every later
			/// call.
			/// </summary>
			IntPtr id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_;
			/// <summary>
			/// Calls the Java onReadStringArrived. Only the string needs a temporary Java
			/// reference, which is deleted after the call.
			/// </summary>
			public unsafe void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				if (id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ == IntPtr.Zero)
					id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReadStringArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;ILjava/lang/String;)V");
				// A new local reference owned here. It must be released after the call, or
				// references pile up in the current JNI frame.
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod (Handle, id_onReadStringArrived_Lcom_cognex_dataman_sdk_DataManSystem_ILjava_lang_String_, __args);
				// Released only after CallVoidMethod returns, because Java reads the string during
				// the call.
				JNIEnv.DeleteLocalRef (native_p2);
			}

		}

		/// <summary>
		/// Exposes the three callback values unchanged as P0, P1 and P2.
		/// </summary>
		public class ReadStringArrivedEventArgs : global::System.EventArgs {

			public ReadStringArrivedEventArgs (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}
			
			global::Com.Cognex.Dataman.Sdk.DataManSystem p0;
			public global::Com.Cognex.Dataman.Sdk.DataManSystem P0 {
				get { return p0; }
			}
			
			int p1;
			public int P1 {
				get { return p1; }
			}
			
			string p2;
			public string P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Java-visible listener that turns each read-string callback into a ReadStringArrived
		/// event with this object's sender.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/dataman/sdk/DataManSystem_OnReadStringArrivedListenerImplementor")]
		internal sealed class IOnReadStringArrivedListenerImplementor : global::Java.Lang.Object, IOnReadStringArrivedListener {
			object sender;
	
			/// <summary>
			/// Same creation sequence as the other implementors; the sender is stored only after
			/// the Java peer exists.
			/// </summary>
			public IOnReadStringArrivedListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/dataman/sdk/DataManSystem_OnReadStringArrivedListenerImplementor", "()V"), 
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Subscribers attach here; with none attached, callbacks are discarded.
			/// </summary>
			public global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.ReadStringArrivedEventArgs> Handler;

			public void OnReadStringArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, int p1, string p2)
			{
				// Reading Handler once keeps the null check and the call on the same delegate.
				global::System.EventHandler<global::Com.Cognex.Dataman.Sdk.DataManSystem.ReadStringArrivedEventArgs> handler = Handler;
				if (handler != null)
					handler (sender, new ReadStringArrivedEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// True when Handler is null, meaning nothing would receive the event.
			/// </summary>
			internal static bool __IsEmpty (IOnReadStringArrivedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Wraps a Java object that implements the response listener so .NET code can deliver a
		/// DmccResponse to it.
		/// </summary>
		[global::Android.Runtime.Register ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener", DoNotGenerateAcw=true)]
		internal class IOnResponseReceivedListenerInvoker : global::Java.Lang.Object, IOnResponseReceivedListener {

			/// <summary>
			/// Looked up when the type is initialized and used by Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/dataman/sdk/DataManSystem$OnResponseReceivedListener");

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnResponseReceivedListenerInvoker); }
			}

			/// <summary>
			/// Per-instance global class reference, set in the constructor and cleared in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java class does not implement the response listener interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.cognex.dataman.sdk.DataManSystem.OnResponseReceivedListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global reference only when one is held and resets it to zero before base
			/// disposal.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Keeps a global reference to the wrapped object's class for resolving
			/// onResponseReceived later.
			/// </summary>
			public IOnResponseReceivedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Shared by every instance and created on first request.
			/// </summary>
			static Delegate cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
			#pragma warning disable 0169
			/// <summary>
			/// Returns the cached native delegate, creating it only when the field is still null.
			/// </summary>
			static Delegate GetOnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_Handler ()
			{
				if (cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ == null)
					cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_);
				return cb_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
			}

			/// <summary>
			/// Converts the DataManSystem and DmccResponse handles into managed wrappers without
			/// taking ownership, then calls the managed listener.
			/// </summary>
			static void n_OnResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnResponseReceivedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Cognex.Dataman.Sdk.DataManSystem p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (native_p0, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer leaves the caller's local reference in place, so the wrapper does
				// not release it.
				global::Com.Cognex.Dataman.Sdk.DmccResponse p1 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DmccResponse> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnResponseReceived (p0, p1);
			}
			#pragma warning restore 0169

			/// <summary>
			/// Method ID cache that starts at IntPtr.Zero and is filled on the first
			/// OnResponseReceived call.
			/// </summary>
			IntPtr id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_;
			/// <summary>
			/// Forwards a DataManSystem and a DmccResponse to the Java listener. Both already have
			/// handles, so no temporary reference is made.
			/// </summary>
			public unsafe void OnResponseReceived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.DmccResponse p1)
			{
				if (id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ == IntPtr.Zero)
					id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_ = JNIEnv.GetMethodID (class_ref, "onResponseReceived", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/DmccResponse;)V");
				// Two slots in signature order: the system first, then the response.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (Handle, id_onResponseReceived_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_DmccResponse_, __args);
			}

		}
	}
}
