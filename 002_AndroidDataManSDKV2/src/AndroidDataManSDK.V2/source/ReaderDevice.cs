/*
 * Bridges a Java barcode reader API into C# through JNI, turning managed calls into Java method
 * calls and Java callbacks into managed events. The invoker forwards a read-result notification to
 * a Java listener object. It looks up the Java method ID once and then calls it with a
 * stack-allocated argument array. The implementor is a Java-visible object whose three callbacks
 * wrap their arguments in event-args objects and raise whichever managed delegates are attached,
 * passing a stored sender. Symbology exposes the constants of a Java enum as static properties,
 * and the method and field IDs it uses are cached in static fields that start at IntPtr.Zero.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	public abstract partial class ReaderDevice : global::Java.Lang.Object, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener, global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener
	{
		internal partial class IReaderDeviceListenerInvoker : global::Java.Lang.Object, global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.IReaderDeviceListener {

			static IntPtr java_class_ref = JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener");

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']/interface[@name='ReaderDeviceListener']/method[@name='onReadResultReceived' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='com.cognex.mobile.barcode.sdk.ReadResults']]"
			public unsafe void OnReadResultReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1)
			{
				// The method ID is looked up against class_ref on the first call only and reused
				// afterwards. The signature string must match the Java method exactly (two object
				// parameters, void return) or the lookup fails. Two threads racing here both fetch
				// the same ID, so storing it twice changes nothing.
				if (id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ == IntPtr.Zero)
					id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_ = JNIEnv.GetMethodID (class_ref, "onReadResultReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReadResults;)V");
				// The arguments live in a two-slot JValue array on the stack, which needs the
				// unsafe context and is released when the method returns. Slot order must follow
				// the parameter order in the signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The call is made on this wrapper's Handle and is a virtual Java call, so
				// whichever Java class implements the listener receives it.
				JNIEnv.CallVoidMethod  (Handle, id_onReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_, __args);
			}

		}

		/// <summary>
		/// Carries the device reported by an availability callback to managed handlers. The
		/// reference is stored as given, with no null check, and is exposed read-only through P0.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Required for consistency across API")]
		public class AvailabilityChangedEventArgs : global::System.EventArgs
		{
			public AvailabilityChangedEventArgs (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				this.p0 = p0;
			}
	
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0;
			public global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Same shape as the availability args. OnConnectionStateChanged builds one so that
		/// connection-change handlers get the reporting device.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Required for consistency across API")]
		public class ConnectionStateChangedEventArgs : global::System.EventArgs
		{
			public ConnectionStateChangedEventArgs (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				this.p0 = p0;
			}
	
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0;
			public global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Pairs the device with the read results from one onReadResultReceived callback, so a
		/// handler receives both in a single object.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Required for consistency across API")]
		public class ReadResultReceivedEventArgs : global::System.EventArgs
		{
			public ReadResultReceivedEventArgs (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
	
			global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0;
			public global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice P0 {
				get { return p0; }
			}
	
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1;
			public global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// The Register name ties this managed class to a Java class of that name. Java code
		/// holding the object as a ReaderDeviceListener therefore calls into the three listener
		/// methods below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_ReaderDeviceListenerImplementor")]
		internal sealed class IReaderDeviceListenerImplementor : global::Java.Lang.Object, IReaderDeviceListener {
			/// <summary>
			/// This object is reported as sender to every handler and is fixed at construction; the
			/// implementor itself is never passed as sender.
			/// </summary>
			object sender;

			/// <summary>
			/// Creating the Java peer takes two steps. StartCreateInstance allocates the Java
			/// object and hands its local reference to the base constructor, whose TransferLocalRef
			/// lets the base take it over. FinishCreateInstance then runs the no-argument Java
			/// constructor on that handle.
			/// </summary>
			public IReaderDeviceListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/cognex/mobile/barcode/sdk/ReaderDevice_ReaderDeviceListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// The sender is stored only after FinishCreateInstance returns, so until then the
				// field is still null.
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// These are public delegate fields rather than events, so code outside the class can
			/// combine or clear them directly. A null field means nobody listens for that callback.
			/// </summary>
			public EventHandler<AvailabilityChangedEventArgs> OnAvailabilityChangedHandler;
			public EventHandler<ConnectionStateChangedEventArgs> OnConnectionStateChangedHandler;
			public EventHandler<ReadResultReceivedEventArgs> OnReadResultReceivedHandler;
#pragma warning restore 0649

			public void OnAvailabilityChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				// Copying the delegate to a local first means a handler cleared on another thread
				// between the null check and the call cannot lead to a NullReferenceException.
				var __h = OnAvailabilityChangedHandler;
				// With no handler attached, the callback is dropped silently and no event-args
				// object is allocated.
				if (__h != null)
					__h (sender, new AvailabilityChangedEventArgs (p0));
			}

			public void OnConnectionStateChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0)
			{
				// Same snapshot-then-invoke pattern. Each invocation allocates a fresh args
				// object, so handlers never share one across callbacks.
				var __h = OnConnectionStateChangedHandler;
				if (__h != null)
					__h (sender, new ConnectionStateChangedEventArgs (p0));
			}

			public void OnReadResultReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1)
			{
				// Both Java arguments travel in one args object. A multicast delegate runs its
				// handlers in subscription order, and an exception thrown by one stops the rest.
				var __h = OnReadResultReceivedHandler;
				if (__h != null)
					__h (sender, new ReadResultReceivedEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true only when all three delegate fields are null, and false as soon as any
			/// one is set. A null argument throws NullReferenceException on the first field access.
			/// </summary>
			internal static bool __IsEmpty (IReaderDeviceListenerImplementor value)
			{
				return value.OnAvailabilityChangedHandler == null && value.OnConnectionStateChangedHandler == null && value.OnReadResultReceivedHandler == null;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']"
		[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$Symbology", DoNotGenerateAcw=true)]
		public sealed partial class Symbology : global::Java.Lang.Enum {

			/// <summary>
			/// Holds the field ID for the Java static field AZTECCODE, fetched on first access. The
			/// descriptor names the nested Java type with $, the way the JVM spells nested classes.
			/// </summary>
			static IntPtr AZTECCODE_jfieldId;
			[Register ("AZTECCODE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Azteccode {
				get {
					// Only the first read pays for GetStaticFieldID; later reads reuse the cached
					// ID.
					if (AZTECCODE_jfieldId == IntPtr.Zero)
						AZTECCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AZTECCODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					// The field itself is read on every access, so the property reflects the Java
					// field at that moment rather than a managed copy.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AZTECCODE_jfieldId);
					// GetObject wraps the returned local reference in a Symbology and, because
					// ownership is TransferLocalRef, takes the reference over so local references
					// do not pile up. A null field yields null.
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup as Azteccode. The Register name gives the exact Java field name, which
			/// the string passed to GetStaticFieldID must match character for character.
			/// </summary>
			static IntPtr C11_jfieldId;
			[Register ("C11")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C11 {
				get {
					if (C11_jfieldId == IntPtr.Zero)
						C11_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C11", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C11_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each read crosses into Java again, so code that compares many results against one
			/// constant can keep the returned value in a local.
			/// </summary>
			static IntPtr C128_jfieldId;
			[Register ("C128")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C128 {
				get {
					if (C128_jfieldId == IntPtr.Zero)
						C128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C128", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C128_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr C25_jfieldId;
			[Register ("C25")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C25 {
				get {
					if (C25_jfieldId == IntPtr.Zero)
						C25_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C25", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C25_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr C39_jfieldId;
			[Register ("C39")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C39 {
				get {
					if (C39_jfieldId == IntPtr.Zero)
						C39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C39", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C39_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java field C39_CONVERT_TO_C32 appears in C# as C39ConvertToC32. The Register
			/// attribute and the lookup string keep the Java spelling, and that spelling must not
			/// change.
			/// </summary>
			static IntPtr C39_CONVERT_TO_C32_jfieldId;
			[Register ("C39_CONVERT_TO_C32")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C39ConvertToC32 {
				get {
					if (C39_CONVERT_TO_C32_jfieldId == IntPtr.Zero)
						C39_CONVERT_TO_C32_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C39_CONVERT_TO_C32", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C39_CONVERT_TO_C32_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr C93_jfieldId;
			[Register ("C93")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology C93 {
				get {
					if (C93_jfieldId == IntPtr.Zero)
						C93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "C93", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, C93_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr CODABAR_jfieldId;
			[Register ("CODABAR")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Codabar {
				get {
					if (CODABAR_jfieldId == IntPtr.Zero)
						CODABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CODABAR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CODABAR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// A wrong name or descriptor here fails only on the first access to this property, not
			/// when the class loads, because nothing is resolved before the getter runs.
			/// </summary>
			static IntPtr DATABAR_jfieldId;
			[Register ("DATABAR")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Databar {
				get {
					if (DATABAR_jfieldId == IntPtr.Zero)
						DATABAR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATABAR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DATABAR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DATAMATRIX_jfieldId;
			[Register ("DATAMATRIX")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Datamatrix {
				get {
					if (DATAMATRIX_jfieldId == IntPtr.Zero)
						DATAMATRIX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DATAMATRIX", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DATAMATRIX_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DOTCODE_jfieldId;
			[Register ("DOTCODE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Dotcode {
				get {
					if (DOTCODE_jfieldId == IntPtr.Zero)
						DOTCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DOTCODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DOTCODE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Underscore-separated Java names become PascalCase properties, so EAN_UCC becomes
			/// EanUcc. Only the Register and lookup strings keep the Java form.
			/// </summary>
			static IntPtr EAN_UCC_jfieldId;
			[Register ("EAN_UCC")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology EanUcc {
				get {
					if (EAN_UCC_jfieldId == IntPtr.Zero)
						EAN_UCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EAN_UCC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EAN_UCC_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Each constant has its own ID field. The field that is checked, set and read in a
			/// getter must be the same one, or the getter returns a different constant.
			/// </summary>
			static IntPtr FOUR_STATE_AUS_jfieldId;
			[Register ("FOUR_STATE_AUS")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateAus {
				get {
					if (FOUR_STATE_AUS_jfieldId == IntPtr.Zero)
						FOUR_STATE_AUS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_AUS", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_AUS_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FOUR_STATE_IMB_jfieldId;
			[Register ("FOUR_STATE_IMB")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateImb {
				get {
					if (FOUR_STATE_IMB_jfieldId == IntPtr.Zero)
						FOUR_STATE_IMB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_IMB", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_IMB_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FOUR_STATE_JAP_jfieldId;
			[Register ("FOUR_STATE_JAP")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateJap {
				get {
					if (FOUR_STATE_JAP_jfieldId == IntPtr.Zero)
						FOUR_STATE_JAP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_JAP", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_JAP_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FOUR_STATE_RMC_jfieldId;
			[Register ("FOUR_STATE_RMC")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateRmc {
				get {
					if (FOUR_STATE_RMC_jfieldId == IntPtr.Zero)
						FOUR_STATE_RMC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_RMC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_RMC_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr FOUR_STATE_UPU_jfieldId;
			[Register ("FOUR_STATE_UPU")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology FourStateUpu {
				get {
					if (FOUR_STATE_UPU_jfieldId == IntPtr.Zero)
						FOUR_STATE_UPU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FOUR_STATE_UPU", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FOUR_STATE_UPU_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java field names may contain digits, as in I2O5. The property casing changes, but
			/// the lookup string is passed through unchanged.
			/// </summary>
			static IntPtr I2O5_jfieldId;
			[Register ("I2O5")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology I2o5 {
				get {
					if (I2O5_jfieldId == IntPtr.Zero)
						I2O5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "I2O5", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, I2O5_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Static properties need no instance. The field is read from class_ref, which resolves
			/// the Java class itself the first time any constant or method of this type is touched.
			/// </summary>
			static IntPtr MAXICODE_jfieldId;
			[Register ("MAXICODE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Maxicode {
				get {
					if (MAXICODE_jfieldId == IntPtr.Zero)
						MAXICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAXICODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MAXICODE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MICROPDF417_jfieldId;
			[Register ("MICROPDF417")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Micropdf417 {
				get {
					if (MICROPDF417_jfieldId == IntPtr.Zero)
						MICROPDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MICROPDF417", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MICROPDF417_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr MSI_jfieldId;
			[Register ("MSI")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Msi {
				get {
					if (MSI_jfieldId == IntPtr.Zero)
						MSI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MSI", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MSI_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr OCR_jfieldId;
			[Register ("OCR")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Ocr {
				get {
					if (OCR_jfieldId == IntPtr.Zero)
						OCR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OCR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OCR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Like every constant getter, this one returns a fresh managed result from GetObject
			/// on each read instead of keeping the wrapper in a static field.
			/// </summary>
			static IntPtr PDF417_jfieldId;
			[Register ("PDF417")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Pdf417 {
				get {
					if (PDF417_jfieldId == IntPtr.Zero)
						PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PDF417", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PDF417_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PHARMACODE_jfieldId;
			[Register ("PHARMACODE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Pharmacode {
				get {
					if (PHARMACODE_jfieldId == IntPtr.Zero)
						PHARMACODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PHARMACODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PHARMACODE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr PLANET_jfieldId;
			[Register ("PLANET")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Planet {
				get {
					if (PLANET_jfieldId == IntPtr.Zero)
						PLANET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PLANET", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, PLANET_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr POSTNET_jfieldId;
			[Register ("POSTNET")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Postnet {
				get {
					if (POSTNET_jfieldId == IntPtr.Zero)
						POSTNET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POSTNET", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, POSTNET_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Qr reads the same Java constant that ValueOf returns for the name "QR", since both
			/// end at the static field of that name.
			/// </summary>
			static IntPtr QR_jfieldId;
			[Register ("QR")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Qr {
				get {
					if (QR_jfieldId == IntPtr.Zero)
						QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "QR", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, QR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr RPC_jfieldId;
			[Register ("RPC")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Rpc {
				get {
					if (RPC_jfieldId == IntPtr.Zero)
						RPC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RPC", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RPC_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr UPC_EAN_jfieldId;
			[Register ("UPC_EAN")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology UpcEan {
				get {
					if (UPC_EAN_jfieldId == IntPtr.Zero)
						UPC_EAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UPC_EAN", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UPC_EAN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Any added Java constant needs its own ID field, Register attribute and getter
			/// following this same three-step pattern.
			/// </summary>
			static IntPtr VERICODE_jfieldId;
			[Register ("VERICODE")]
			public static global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Vericode {
				get {
					if (VERICODE_jfieldId == IntPtr.Zero)
						VERICODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VERICODE", "Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VERICODE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (__ret, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds the JNI class reference that FindClass fills on first use. The new modifier
			/// hides the base member of the same name, so lookups in this class resolve against the
			/// enum's own Java class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// FindClass with a ref handle does the lookup only while java_class_handle is
					// zero and otherwise returns the stored reference. Every field and method
					// lookup in Symbology therefore shares one class reference.
					return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReaderDevice$Symbology", ref java_class_handle);
				}
			}

			/// <summary>
			/// Tells the base binding which Java class and managed type this wrapper stands for;
			/// here both are the enum class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Symbology); }
			}

			/// <summary>
			/// Only wraps an existing Java reference. Instances come from GetObject in the getters
			/// and in ValueOf, and transfer tells the base whether it takes ownership of that
			/// reference.
			/// </summary>
			internal Symbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_getDMCC;
			public unsafe string DMCC {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']/method[@name='getDMCC' and count(parameter)=0]"
				[Register ("getDMCC", "()Ljava/lang/String;", "GetGetDMCCHandler")]
				get {
					// getDMCC is an instance method, so the call goes through Handle rather than
					// class_ref. GetString converts the returned Java string and releases its
					// local reference.
					if (id_getDMCC == IntPtr.Zero)
						id_getDMCC = JNIEnv.GetMethodID (class_ref, "getDMCC", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDMCC), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getName;
			public unsafe string Name {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']/method[@name='getName' and count(parameter)=0]"
				[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
				get {
					// Name is read from Java through getName on every access, with only the method
					// ID cached. A null Java string comes back as a null C# string.
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "")]
			public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology ValueOf (string p0)
			{
				// valueOf is static, so GetStaticMethodID is used here and the call later targets
				// class_ref rather than an instance handle.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
				// The C# string is copied into a new Java string whose local reference must be
				// freed. The finally block does that even when the Java call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// For example, ValueOf("QR") asks the Java valueOf for the constant named QR
					// and wraps it. A name with no matching constant makes the Java call fail with
					// an exception.
					global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology __ret = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// By this point GetObject has already taken over the result's reference, so
					// only the argument string is freed here.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			static IntPtr id_values;
		}
	}
}
