/*
 * Lets C# code use the Java ReaderDevice type. It covers the abstract ReaderDevice wrapper, its
 * nested Symbology enum, a protected light-command interface, and the callback interfaces through
 * which a device reports connection completion, battery level, light state, configuration reset,
 * symbology changes, availability, connection state and read results. Every listener callback
 * receives the reporting ReaderDevice as its first argument, and the ones that report an
 * operation's outcome end with a Throwable. ReaderDevice implements the DataMan connected,
 * disconnected, connection-error and result-collector listener interfaces, so a device object can
 * be registered for those events. Because ReaderDevice is abstract, ReaderDeviceInvoker provides a
 * concrete wrapper whose members forward straight to the Java object through cached JNI method
 * IDs.
 */
using System;

using Android.Runtime;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice']"
	public abstract partial class ReaderDevice : global::Java.Lang.Object, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectedListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnConnectionErrorListener, global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnDisconnectedListener, global::Com.Cognex.Mobile.Barcode.Sdk.Resultcollector.ResultCollector.IResultCollectorListener
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']"
		public sealed partial class Symbology : global::Java.Lang.Enum
		{

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReaderDevice.Symbology']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "")]
			public static unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology[] Values ()
			{
				// The static method ID is looked up on the first call and kept; a zero value means
				// the lookup has not happened yet.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
				// The Java values method returns an array as a local reference; GetArray with
				// TransferLocalRef builds a managed Symbology array from it and takes over
				// releasing that reference.
				return (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology));
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.LightCommand']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$LightCommand", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker")]
		protected internal interface ILightCommand : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.LightCommand']/method[@name='get' and count(parameter)=0]"
			[Register ("get", "()Ljava/lang/String;", "GetGetHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, AndroidDataManSDK.V2")]
			string Get ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.LightCommand']/method[@name='isOn' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DmccResponse']]"
			[Register ("isOn", "(Lcom/cognex/dataman/sdk/DmccResponse;)Z", "GetIsOn_Lcom_cognex_dataman_sdk_DmccResponse_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, AndroidDataManSDK.V2")]
			bool IsOn (global::Com.Cognex.Dataman.Sdk.DmccResponse p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.LightCommand']/method[@name='set' and count(parameter)=1 and parameter[1][@type='boolean[]']]"
			[Register ("set", "([Z)Ljava/lang/String;", "GetSet_arrayZHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, AndroidDataManSDK.V2")]
			string Set (bool[] p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.LightCommand']/method[@name='setAll' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAll", "(Z)Ljava/lang/String;", "GetSetAll_ZHandler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/ILightCommandInvoker, AndroidDataManSDK.V2")]
			string SetAll (bool p0);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnConnectionCompletedListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnConnectionCompletedListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnConnectionCompletedListenerInvoker")]
		public interface IOnConnectionCompletedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnConnectionCompletedListener']/method[@name='onConnectionCompleted' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Throwable']]"
			[Register ("onConnectionCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V", "GetOnConnectionCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnConnectionCompletedListenerInvoker, AndroidDataManSDK.V2")]
			void OnConnectionCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnDeviceBatteryLevelListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnDeviceBatteryLevelListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnDeviceBatteryLevelListenerInvoker")]
		public interface IOnDeviceBatteryLevelListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnDeviceBatteryLevelListener']/method[@name='onDeviceBatteryLevelReceived' and count(parameter)=3 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Throwable']]"
			[Register ("onDeviceBatteryLevelReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;ILjava/lang/Throwable;)V", "GetOnDeviceBatteryLevelReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_ILjava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnDeviceBatteryLevelListenerInvoker, AndroidDataManSDK.V2")]
			void OnDeviceBatteryLevelReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, int p1, global::Java.Lang.Throwable p2);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnLightsListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnLightsListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnLightsListenerInvoker")]
		public interface IOnLightsListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnLightsListener']/method[@name='onLightsOnCompleted' and count(parameter)=3 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Boolean'] and parameter[3][@type='java.lang.Throwable']]"
			[Register ("onLightsOnCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Boolean;Ljava/lang/Throwable;)V", "GetOnLightsOnCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnLightsListenerInvoker, AndroidDataManSDK.V2")]
			void OnLightsOnCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Boolean p1, global::Java.Lang.Throwable p2);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnResetConfigListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnResetConfigListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnResetConfigListenerInvoker")]
		public interface IOnResetConfigListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnResetConfigListener']/method[@name='onResetConfigCompleted' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='java.lang.Throwable']]"
			[Register ("onResetConfigCompleted", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Ljava/lang/Throwable;)V", "GetOnResetConfigCompleted_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnResetConfigListenerInvoker, AndroidDataManSDK.V2")]
			void OnResetConfigCompleted (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Java.Lang.Throwable p1);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnSymbologyListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$OnSymbologyListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnSymbologyListenerInvoker")]
		public interface IOnSymbologyListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.OnSymbologyListener']/method[@name='onSymbologyEnabled' and count(parameter)=4 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='com.cognex.mobile.barcode.sdk.ReaderDevice.Symbology'] and parameter[3][@type='java.lang.Boolean'] and parameter[4][@type='java.lang.Throwable']]"
			[Register ("onSymbologyEnabled", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;Ljava/lang/Boolean;Ljava/lang/Throwable;)V", "GetOnSymbologyEnabled_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Symbology_Ljava_lang_Boolean_Ljava_lang_Throwable_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IOnSymbologyListenerInvoker, AndroidDataManSDK.V2")]
			void OnSymbologyEnabled (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology p1, global::Java.Lang.Boolean p2, global::Java.Lang.Throwable p3);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.ReaderDeviceListener']"
		[Register ("com/cognex/mobile/barcode/sdk/ReaderDevice$ReaderDeviceListener", "", "Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker")]
		public interface IReaderDeviceListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.ReaderDeviceListener']/method[@name='onAvailabilityChanged' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice']]"
			[Register ("onAvailabilityChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V", "GetOnAvailabilityChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, AndroidDataManSDK.V2")]
			void OnAvailabilityChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.ReaderDeviceListener']/method[@name='onConnectionStateChanged' and count(parameter)=1 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice']]"
			[Register ("onConnectionStateChanged", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;)V", "GetOnConnectionStateChanged_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, AndroidDataManSDK.V2")]
			void OnConnectionStateChanged (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/interface[@name='ReaderDevice.ReaderDeviceListener']/method[@name='onReadResultReceived' and count(parameter)=2 and parameter[1][@type='com.cognex.mobile.barcode.sdk.ReaderDevice'] and parameter[2][@type='com.cognex.mobile.barcode.sdk.ReadResults']]"
			[Register ("onReadResultReceived", "(Lcom/cognex/mobile/barcode/sdk/ReaderDevice;Lcom/cognex/mobile/barcode/sdk/ReadResults;)V", "GetOnReadResultReceived_Lcom_cognex_mobile_barcode_sdk_ReaderDevice_Lcom_cognex_mobile_barcode_sdk_ReadResults_Handler:Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice/IReaderDeviceListenerInvoker, AndroidDataManSDK.V2")]
			void OnReadResultReceived (global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice p0, global::Com.Cognex.Mobile.Barcode.Sdk.ReadResults p1);
		}
	}

	/// <summary>
	/// A concrete subclass used to wrap Java ReaderDevice objects from C#, since the abstract
	/// ReaderDevice cannot be instantiated. It is registered under the same Java class name, and
	/// DoNotGenerateAcw stops a Java-side companion class from being produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/cognex/mobile/barcode/sdk/ReaderDevice", DoNotGenerateAcw=true)]
	internal class ReaderDeviceInvoker : ReaderDevice {

		/// <summary>
		/// Each of these four IDs starts at IntPtr.Zero and is filled from class_ref on the first
		/// call of its method, then reused for every later call on any invoker.
		/// </summary>
		static IntPtr id_connectImpl;
		/// <summary>
		/// Cached ID for getAvailability, resolved against its Availability-returning signature.
		/// </summary>
		static IntPtr id_getAvailability;
		/// <summary>
		/// Cached ID for startAvailabilityListening, whose boolean result is passed back unchanged.
		/// </summary>
		static IntPtr id_startAvailabilityListening;
		/// <summary>
		/// Cached ID for stopAvailabilityListening, which takes no arguments and returns nothing.
		/// </summary>
		static IntPtr id_stopAvailabilityListening;

		/// <summary>
		/// Wraps an existing Java ReaderDevice handle; transfer decides whether this wrapper takes
		/// ownership of that reference or leaves it with the caller.
		/// </summary>
		public ReaderDeviceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Reports the invoker type as the threshold, so a GetType() == ThresholdType check like
		/// the one ComplexResult makes is true for invoker instances and takes the plain virtual
		/// JNI path.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ReaderDeviceInvoker); }
		}

		/// <summary>
		/// Overrides the abstract connect step and forwards it to the Java object's connectImpl.
		/// </summary>
		[Register ("connectImpl", "()V", "GetConnectImplHandler")]
		protected override void ConnectImpl ()
		{
			// The call below is always virtual. An invoker has no managed overrides to bypass, so
			// Java's normal dispatch reaches the object's real connectImpl.
			if (id_connectImpl == IntPtr.Zero)
				id_connectImpl = JNIEnv.GetMethodID (class_ref, "connectImpl", "()V");
			// Handle is the Java object this wrapper was built around; the JNI call is synchronous
			// and returns once connectImpl returns.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_connectImpl);
		}

		[Register ("getAvailability", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;", "GetGetAvailabilityHandler")]
		public override global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability GetAvailability ()
		{
			// Resolved with the full return signature, so the ID matches only a getAvailability
			// that returns ReaderDevice$Availability.
			if (id_getAvailability == IntPtr.Zero)
				id_getAvailability = JNIEnv.GetMethodID (class_ref, "getAvailability", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Availability;");
			// TransferLocalRef hands the returned local reference to the Availability wrapper,
			// which then becomes responsible for releasing it.
			return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Availability> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getAvailability), JniHandleOwnership.TransferLocalRef);
		}

		[Register ("startAvailabilityListening", "()Z", "GetStartAvailabilityListeningHandler")]
		public override bool StartAvailabilityListening ()
		{
			// The ()Z signature binds this ID to a Java method that takes no arguments and returns
			// a boolean.
			if (id_startAvailabilityListening == IntPtr.Zero)
				id_startAvailabilityListening = JNIEnv.GetMethodID (class_ref, "startAvailabilityListening", "()Z");
			// The Java boolean from startAvailabilityListening is returned as is, with no extra
			// checks on the managed side.
			return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_startAvailabilityListening);
		}

		[Register ("stopAvailabilityListening", "()V", "GetStopAvailabilityListeningHandler")]
		public override void StopAvailabilityListening ()
		{
			// Uses the same lazy lookup as the other forwarded methods, with class_ref as the
			// class the ID is resolved against.
			if (id_stopAvailabilityListening == IntPtr.Zero)
				id_stopAvailabilityListening = JNIEnv.GetMethodID (class_ref, "stopAvailabilityListening", "()V");
			// No arguments or results cross the boundary; the call returns once the Java
			// stopAvailabilityListening does.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_stopAvailabilityListening);
		}
	}
}
