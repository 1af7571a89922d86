/*
 * Binds a Java network-settings record, and the settings object nested in it, to C# through JNI.
 * Each C# member looks up a Java method ID the first time it is used, caches it in a static field,
 * and then calls into Java with the object's Handle. The nested NetworkSettings class carries six
 * properties: a DHCP flag, a link-local flag, a domain string, and InetAddress values for the DNS
 * server, gateway and subnet mask. The static n_ methods and their Get…Handler factories handle
 * calls coming from Java back into C#, so overrides in C# subclasses take effect. Every member
 * checks the runtime type against ThresholdType to decide between a virtual and a non-virtual Java
 * call.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Records
{
	/// <summary>
	/// <para>  Overall network settings record.</para>
	/// </summary>
	/// <java-name>
	/// com/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord
	/// </java-name>
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord", DoNotGenerateAcw=true)]
	public class NetworkSettingsRecord : global::Com.Cognex.Dataman.Sdk.Cognamer.Records.CogNamerRecord {
		/// <summary>
		/// JNI class reference for the Java record class. It is zero until class_ref first runs,
		/// and FindClass fills it through the ref parameter so later lookups reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup and base-type construction in the outer class goes through this
		/// property, so the class is resolved only on first use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class targeted by non-virtual calls when the C# runtime type is a subclass of
		/// this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares GetType() with this value to choose between virtual dispatch and a
		/// non-virtual call on ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (NetworkSettingsRecord); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, without creating a new one. The transfer
		/// argument decides whether this wrapper takes ownership of javaReference or leaves it with
		/// the caller.
		/// </summary>
		protected NetworkSettingsRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Cached method ID of the Java no-argument constructor. It stays zero until the first
		/// instance of exactly this type is built.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord']/constructor[@name='NetworkSettingsRecord' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public NetworkSettingsRecord () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this instance, so the
			// constructor returns instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs a Java object of its own matching Java class, so the
				// instance is created from GetType() and the "()V" signature rather than from
				// class_ref. SetHandle runs between Start and Finish so the managed peer is
				// registered before the Java constructor body runs.
				if (GetType () != typeof (NetworkSettingsRecord)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Resolve the constructor ID only once and reuse it for later instances.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object that was just allocated.
				// TransferLocalRef above gave this wrapper ownership of the local reference.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached method ID of the Java constructor that takes a NetworkSettings argument.
		/// </summary>
		static IntPtr id_ctor_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord']/constructor[@name='NetworkSettingsRecord' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.cognamer.records.NetworkSettingsRecord.NetworkSettings']]"
		[Register (".ctor", "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V", "")]
		public unsafe NetworkSettingsRecord (global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JValue slot on the stack holds the JNI form of p0. It is valid only while
				// this constructor frame is running.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The subclass path passes the same argument array and signature, but the instance
				// is created from the runtime type so the Java side matches the C# subclass.
				if (GetType () != typeof (NetworkSettingsRecord)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V", __args);
					return;
				}

				if (id_ctor_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ == IntPtr.Zero)
					id_ctor_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_, __args);
			} finally {
				// __args holds only p0's raw handle. KeepAlive keeps the managed wrapper, and with
				// it the Java reference, from being collected before the JNI calls finish. It runs
				// on both paths because it sits in the finally block.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the native callback. It is created once by the handler below and
		/// then reused.
		/// </summary>
		static Delegate cb_getNetworkSettings;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on GetNetworkSettings names this method. It wraps
		/// n_GetNetworkSettings with JNINativeWrapper so it can be bound as the native
		/// implementation when Java calls into a C# subclass.
		/// </summary>
		static Delegate GetGetNetworkSettingsHandler ()
		{
			if (cb_getNetworkSettings == null)
				cb_getNetworkSettings = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNetworkSettings);
			return cb_getNetworkSettings;
		}

		/// <summary>
		/// Java-to-C# entry point. GetObject with DoNotTransfer finds the managed peer for
		/// native__this without taking ownership of a reference Java still owns. The result goes
		/// back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetNetworkSettings (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetNetworkSettings ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID used only on the virtual-call path. The subclass path looks up the ID
		/// on ThresholdClass on every call.
		/// </summary>
		static IntPtr id_getNetworkSettings;
		/// <summary>
		/// Reads the record's nested settings object from Java and wraps the returned local
		/// reference, with the wrapper taking ownership of it.
		/// </summary>
		[Register ("getNetworkSettings", "()Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;", "GetGetNetworkSettingsHandler")]
		public virtual unsafe global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings GetNetworkSettings ()
		{
			if (id_getNetworkSettings == IntPtr.Zero)
				id_getNetworkSettings = JNIEnv.GetMethodID (class_ref, "getNetworkSettings", "()Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;");
			// If the runtime type is exactly this class, a virtual Java call is correct. For a C#
			// subclass that overrides this method and calls base, a virtual call would dispatch
			// back to the override and recurse, so the call targets ThresholdClass non-virtually.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (JNIEnv.CallObjectMethod  (Handle, id_getNetworkSettings), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNetworkSettings", "()Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the Java-to-C# setter callback.
		/// </summary>
		static Delegate cb_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on SetNetworkSettings names this factory. It builds the wrapped
		/// delegate on first request and returns the same instance afterwards.
		/// </summary>
		static Delegate GetSetNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Handler ()
		{
			if (cb_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ == null)
				cb_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_);
			return cb_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_;
		}

		/// <summary>
		/// Java calls this when setNetworkSettings runs on a C# subclass. Both the receiver and the
		/// argument are looked up with DoNotTransfer because Java keeps ownership of those
		/// references.
		/// </summary>
		static void n_SetNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetNetworkSettings (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the Java setter, filled on the first call.
		/// </summary>
		static IntPtr id_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_;
		/// <summary>
		/// Passes the given settings object to the Java record's setter. The same virtual or
		/// non-virtual choice as the getter avoids recursion from subclass overrides.
		/// </summary>
		[Register ("setNetworkSettings", "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V", "GetSetNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Handler")]
		public virtual unsafe void SetNetworkSettings (global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings p0)
		{
			if (id_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ == IntPtr.Zero)
				id_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_ = JNIEnv.GetMethodID (class_ref, "setNetworkSettings", "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V");
			// The argument array lives on the stack and carries p0's handle for the duration of
			// the JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setNetworkSettings_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setNetworkSettings", "(Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;)V"), __args);
			// Keeps p0 reachable until after the Java call, since the JValue holds only its raw
			// handle.
			global::System.GC.KeepAlive (p0);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']"
		[Register ("com/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings", DoNotGenerateAcw=true)]
		public class NetworkSettings : global::Java.Lang.Object {
			/// <summary>
			/// The nested Java class's own class-reference cache, kept apart from the outer
			/// record's fields of the same name.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					// The "$" in the JNI name marks NetworkSettings as a nested class inside the
					// record class.
					return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings", ref java_class_handle);
				}
			}

			/// <summary>
			/// Non-virtual calls from C# subclasses of NetworkSettings target this class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (NetworkSettings); }
			}

			/// <summary>
			/// Wraps an existing Java NetworkSettings object. Ownership of javaReference follows
			/// transfer.
			/// </summary>
			protected NetworkSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// The no-argument constructor ID for the nested class, separate from the outer class's
			/// id_ctor.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/constructor[@name='NetworkSettingsRecord.NetworkSettings' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public NetworkSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object is already bound, construction stops here, as in the outer
				// class.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Subclasses get a Java instance created from their own type. SetHandle binds
					// the peer before FinishCreateInstance runs the Java constructor.
					if (GetType () != typeof (NetworkSettings)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					// The ID is resolved lazily and cached for later constructions of exactly this
					// type.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the isDhcpBased callback from Java.
			/// </summary>
			static Delegate cb_isDhcpBased;
#pragma warning disable 0169
			/// <summary>
			/// The getter's Register attribute names this factory. The delegate is created once.
			/// </summary>
			static Delegate GetIsDhcpBasedHandler ()
			{
				if (cb_isDhcpBased == null)
					cb_isDhcpBased = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDhcpBased);
				return cb_isDhcpBased;
			}

			/// <summary>
			/// Java calls this for C# subclasses. The bool travels by value, so no reference needs
			/// converting on the way back.
			/// </summary>
			static bool n_IsDhcpBased (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.DhcpBased;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached delegate for the setDhcpBased callback.
			/// </summary>
			static Delegate cb_setDhcpBased_Z;
#pragma warning disable 0169
			static Delegate GetSetDhcpBased_ZHandler ()
			{
				if (cb_setDhcpBased_Z == null)
					cb_setDhcpBased_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDhcpBased_Z);
				return cb_setDhcpBased_Z;
			}

			/// <summary>
			/// Forwards a Java setDhcpBased call to the C# property, so a C# override of the setter
			/// runs.
			/// </summary>
			static void n_SetDhcpBased_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.DhcpBased = p0;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method IDs for the getter and setter are cached separately, and each is filled on
			/// first use.
			/// </summary>
			static IntPtr id_isDhcpBased;
			static IntPtr id_setDhcpBased_Z;
			/// <summary>
			/// Java boolean property. The getter and setter each pick virtual or non-virtual
			/// dispatch on every access.
			/// </summary>
			public virtual unsafe bool DhcpBased {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='isDhcpBased' and count(parameter)=0]"
				[Register ("isDhcpBased", "()Z", "GetIsDhcpBasedHandler")]
				get {
					if (id_isDhcpBased == IntPtr.Zero)
						id_isDhcpBased = JNIEnv.GetMethodID (class_ref, "isDhcpBased", "()Z");
					// A C# subclass uses a non-virtual call on ThresholdClass so an overriding
					// getter that calls base does not loop back into itself.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isDhcpBased);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDhcpBased", "()Z"));
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setDhcpBased' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register ("setDhcpBased", "(Z)V", "GetSetDhcpBased_ZHandler")]
				set {
					if (id_setDhcpBased_Z == IntPtr.Zero)
						id_setDhcpBased_Z = JNIEnv.GetMethodID (class_ref, "setDhcpBased", "(Z)V");
					// A bool is passed by value in the JValue, so unlike the reference-type
					// setters no KeepAlive follows the call.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDhcpBased_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDhcpBased", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Cached delegate for the getDnsServer callback from Java.
			/// </summary>
			static Delegate cb_getDnsServer;
#pragma warning disable 0169
			static Delegate GetGetDnsServerHandler ()
			{
				if (cb_getDnsServer == null)
					cb_getDnsServer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDnsServer);
				return cb_getDnsServer;
			}

			/// <summary>
			/// Returns the managed property's InetAddress to Java as a new local reference that
			/// Java then owns.
			/// </summary>
			static IntPtr n_GetDnsServer (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.DnsServer);
			}
#pragma warning restore 0169

			static Delegate cb_setDnsServer_Ljava_net_InetAddress_;
#pragma warning disable 0169
			static Delegate GetSetDnsServer_Ljava_net_InetAddress_Handler ()
			{
				if (cb_setDnsServer_Ljava_net_InetAddress_ == null)
					cb_setDnsServer_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDnsServer_Ljava_net_InetAddress_);
				return cb_setDnsServer_Ljava_net_InetAddress_;
			}

			/// <summary>
			/// The incoming address is wrapped with DoNotTransfer, since the reference belongs to
			/// the Java caller.
			/// </summary>
			static void n_SetDnsServer_Ljava_net_InetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.InetAddress p0 = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.DnsServer = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getDnsServer;
			static IntPtr id_setDnsServer_Ljava_net_InetAddress_;
			/// <summary>
			/// DNS server address as a Java InetAddress wrapper.
			/// </summary>
			public virtual unsafe global::Java.Net.InetAddress DnsServer {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='getDnsServer' and count(parameter)=0]"
				[Register ("getDnsServer", "()Ljava/net/InetAddress;", "GetGetDnsServerHandler")]
				get {
					if (id_getDnsServer == IntPtr.Zero)
						id_getDnsServer = JNIEnv.GetMethodID (class_ref, "getDnsServer", "()Ljava/net/InetAddress;");
					// TransferLocalRef makes the returned wrapper own the local reference from the
					// Java call, so the reference is not left to leak in the current JNI frame.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallObjectMethod  (Handle, id_getDnsServer), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDnsServer", "()Ljava/net/InetAddress;")), JniHandleOwnership.TransferLocalRef);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setDnsServer' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
				[Register ("setDnsServer", "(Ljava/net/InetAddress;)V", "GetSetDnsServer_Ljava_net_InetAddress_Handler")]
				set {
					if (id_setDnsServer_Ljava_net_InetAddress_ == IntPtr.Zero)
						id_setDnsServer_Ljava_net_InetAddress_ = JNIEnv.GetMethodID (class_ref, "setDnsServer", "(Ljava/net/InetAddress;)V");
					JValue* __args = stackalloc JValue [1];
					// Only the raw handle of value goes into the argument slot.
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setDnsServer_Ljava_net_InetAddress_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDnsServer", "(Ljava/net/InetAddress;)V"), __args);
					// Keeps value reachable until after the Java setter returns, so its Java
					// reference cannot be released during the call.
					global::System.GC.KeepAlive (value);
				}
			}

			/// <summary>
			/// Cached delegate for the getDomain callback.
			/// </summary>
			static Delegate cb_getDomain;
#pragma warning disable 0169
			static Delegate GetGetDomainHandler ()
			{
				if (cb_getDomain == null)
					cb_getDomain = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDomain);
				return cb_getDomain;
			}

			static IntPtr n_GetDomain (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the managed string into a new Java string local reference to return to
				// the Java caller.
				return JNIEnv.NewString (__this.Domain);
			}
#pragma warning restore 0169

			static Delegate cb_setDomain_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetDomain_Ljava_lang_String_Handler ()
			{
				if (cb_setDomain_Ljava_lang_String_ == null)
					cb_setDomain_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDomain_Ljava_lang_String_);
				return cb_setDomain_Ljava_lang_String_;
			}

			static void n_SetDomain_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Copies the Java string into a C# string. DoNotTransfer leaves the caller's
				// reference alone.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Domain = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getDomain;
			static IntPtr id_setDomain_Ljava_lang_String_;
			/// <summary>
			/// Domain name, marshalled as a Java String in both directions.
			/// </summary>
			public virtual unsafe string Domain {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='getDomain' and count(parameter)=0]"
				[Register ("getDomain", "()Ljava/lang/String;", "GetGetDomainHandler")]
				get {
					if (id_getDomain == IntPtr.Zero)
						id_getDomain = JNIEnv.GetMethodID (class_ref, "getDomain", "()Ljava/lang/String;");
					// GetString with TransferLocalRef copies the Java result into a C# string and
					// takes over the returned local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDomain), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDomain", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setDomain' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[Register ("setDomain", "(Ljava/lang/String;)V", "GetSetDomain_Ljava_lang_String_Handler")]
				set {
					if (id_setDomain_Ljava_lang_String_ == IntPtr.Zero)
						id_setDomain_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDomain", "(Ljava/lang/String;)V");
					// A Java copy of value is created as a local reference. The try/finally
					// guarantees it is released even if the Java setter throws.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JValue* __args = stackalloc JValue [1];
						__args [0] = new JValue (native_value);
						if (GetType () == ThresholdType)
							JNIEnv.CallVoidMethod  (Handle, id_setDomain_Ljava_lang_String_, __args);
						else
							JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDomain", "(Ljava/lang/String;)V"), __args);
					} finally {
						// Frees the temporary Java string. JNI local references are limited per
						// frame, so repeated sets would otherwise pile them up.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Cached delegate for the getGateway callback.
			/// </summary>
			static Delegate cb_getGateway;
#pragma warning disable 0169
			static Delegate GetGetGatewayHandler ()
			{
				if (cb_getGateway == null)
					cb_getGateway = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGateway);
				return cb_getGateway;
			}

			static IntPtr n_GetGateway (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Gateway address goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Gateway);
			}
#pragma warning restore 0169

			static Delegate cb_setGateway_Ljava_net_InetAddress_;
#pragma warning disable 0169
			static Delegate GetSetGateway_Ljava_net_InetAddress_Handler ()
			{
				if (cb_setGateway_Ljava_net_InetAddress_ == null)
					cb_setGateway_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGateway_Ljava_net_InetAddress_);
				return cb_setGateway_Ljava_net_InetAddress_;
			}

			/// <summary>
			/// Wraps the Java-owned address argument and assigns it through the virtual C# setter.
			/// </summary>
			static void n_SetGateway_Ljava_net_InetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.InetAddress p0 = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Gateway = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getGateway;
			static IntPtr id_setGateway_Ljava_net_InetAddress_;
			/// <summary>
			/// Gateway address as a Java InetAddress wrapper. It follows the same lookup, dispatch
			/// and ownership pattern as DnsServer.
			/// </summary>
			public virtual unsafe global::Java.Net.InetAddress Gateway {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='getGateway' and count(parameter)=0]"
				[Register ("getGateway", "()Ljava/net/InetAddress;", "GetGetGatewayHandler")]
				get {
					if (id_getGateway == IntPtr.Zero)
						id_getGateway = JNIEnv.GetMethodID (class_ref, "getGateway", "()Ljava/net/InetAddress;");
					// The ThresholdType check chooses a virtual call or a non-virtual call on
					// ThresholdClass. The wrapper then takes ownership of the returned reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallObjectMethod  (Handle, id_getGateway), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGateway", "()Ljava/net/InetAddress;")), JniHandleOwnership.TransferLocalRef);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setGateway' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
				[Register ("setGateway", "(Ljava/net/InetAddress;)V", "GetSetGateway_Ljava_net_InetAddress_Handler")]
				set {
					if (id_setGateway_Ljava_net_InetAddress_ == IntPtr.Zero)
						id_setGateway_Ljava_net_InetAddress_ = JNIEnv.GetMethodID (class_ref, "setGateway", "(Ljava/net/InetAddress;)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setGateway_Ljava_net_InetAddress_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGateway", "(Ljava/net/InetAddress;)V"), __args);
					// Keeps value alive until after the Java setter returns.
					global::System.GC.KeepAlive (value);
				}
			}

			/// <summary>
			/// Cached delegate for the isLinkLocalIp callback.
			/// </summary>
			static Delegate cb_isLinkLocalIp;
#pragma warning disable 0169
			static Delegate GetIsLinkLocalIpHandler ()
			{
				if (cb_isLinkLocalIp == null)
					cb_isLinkLocalIp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLinkLocalIp);
				return cb_isLinkLocalIp;
			}

			/// <summary>
			/// Returns the C# property value to Java. Overrides in C# subclasses are honoured here.
			/// </summary>
			static bool n_IsLinkLocalIp (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.LinkLocalIp;
			}
#pragma warning restore 0169

			static Delegate cb_setLinkLocalIp_Z;
#pragma warning disable 0169
			static Delegate GetSetLinkLocalIp_ZHandler ()
			{
				if (cb_setLinkLocalIp_Z == null)
					cb_setLinkLocalIp_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLinkLocalIp_Z);
				return cb_setLinkLocalIp_Z;
			}

			/// <summary>
			/// Forwards Java's setLinkLocalIp to the C# setter.
			/// </summary>
			static void n_SetLinkLocalIp_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.LinkLocalIp = p0;
			}
#pragma warning restore 0169

			static IntPtr id_isLinkLocalIp;
			static IntPtr id_setLinkLocalIp_Z;
			/// <summary>
			/// Java boolean property. The two method IDs above are each cached on first access.
			/// </summary>
			public virtual unsafe bool LinkLocalIp {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='isLinkLocalIp' and count(parameter)=0]"
				[Register ("isLinkLocalIp", "()Z", "GetIsLinkLocalIpHandler")]
				get {
					if (id_isLinkLocalIp == IntPtr.Zero)
						id_isLinkLocalIp = JNIEnv.GetMethodID (class_ref, "isLinkLocalIp", "()Z");
					// A non-virtual call is used for subclasses to prevent recursion through an
					// overriding getter.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isLinkLocalIp);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLinkLocalIp", "()Z"));
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setLinkLocalIp' and count(parameter)=1 and parameter[1][@type='boolean']]"
				[Register ("setLinkLocalIp", "(Z)V", "GetSetLinkLocalIp_ZHandler")]
				set {
					if (id_setLinkLocalIp_Z == IntPtr.Zero)
						id_setLinkLocalIp_Z = JNIEnv.GetMethodID (class_ref, "setLinkLocalIp", "(Z)V");
					// The boolean is copied into the argument slot by value, so no managed object
					// has to be kept alive here.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setLinkLocalIp_Z, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLinkLocalIp", "(Z)V"), __args);
				}
			}

			/// <summary>
			/// Cached delegate for the getSubnetMask callback.
			/// </summary>
			static Delegate cb_getSubnetMask;
#pragma warning disable 0169
			static Delegate GetGetSubnetMaskHandler ()
			{
				if (cb_getSubnetMask == null)
					cb_getSubnetMask = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSubnetMask);
				return cb_getSubnetMask;
			}

			static IntPtr n_GetSubnetMask (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the subnet mask to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.SubnetMask);
			}
#pragma warning restore 0169

			static Delegate cb_setSubnetMask_Ljava_net_InetAddress_;
#pragma warning disable 0169
			static Delegate GetSetSubnetMask_Ljava_net_InetAddress_Handler ()
			{
				if (cb_setSubnetMask_Ljava_net_InetAddress_ == null)
					cb_setSubnetMask_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSubnetMask_Ljava_net_InetAddress_);
				return cb_setSubnetMask_Ljava_net_InetAddress_;
			}

			/// <summary>
			/// The argument reference stays owned by Java, so it is wrapped with DoNotTransfer
			/// before being assigned.
			/// </summary>
			static void n_SetSubnetMask_Ljava_net_InetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.Cognamer.Records.NetworkSettingsRecord.NetworkSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Net.InetAddress p0 = global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.SubnetMask = p0;
			}
#pragma warning restore 0169

			static IntPtr id_getSubnetMask;
			static IntPtr id_setSubnetMask_Ljava_net_InetAddress_;
			/// <summary>
			/// Subnet mask as a Java InetAddress wrapper. The getter and setter follow the same
			/// pattern as Gateway and DnsServer.
			/// </summary>
			public virtual unsafe global::Java.Net.InetAddress SubnetMask {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='getSubnetMask' and count(parameter)=0]"
				[Register ("getSubnetMask", "()Ljava/net/InetAddress;", "GetGetSubnetMaskHandler")]
				get {
					if (id_getSubnetMask == IntPtr.Zero)
						id_getSubnetMask = JNIEnv.GetMethodID (class_ref, "getSubnetMask", "()Ljava/net/InetAddress;");
					// Virtual dispatch applies only when the runtime type is exactly
					// NetworkSettings. Otherwise the ID is looked up on ThresholdClass on each
					// call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallObjectMethod  (Handle, id_getSubnetMask), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Net.InetAddress> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSubnetMask", "()Ljava/net/InetAddress;")), JniHandleOwnership.TransferLocalRef);
				}
				// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.records']/class[@name='NetworkSettingsRecord.NetworkSettings']/method[@name='setSubnetMask' and count(parameter)=1 and parameter[1][@type='java.net.InetAddress']]"
				[Register ("setSubnetMask", "(Ljava/net/InetAddress;)V", "GetSetSubnetMask_Ljava_net_InetAddress_Handler")]
				set {
					if (id_setSubnetMask_Ljava_net_InetAddress_ == IntPtr.Zero)
						id_setSubnetMask_Ljava_net_InetAddress_ = JNIEnv.GetMethodID (class_ref, "setSubnetMask", "(Ljava/net/InetAddress;)V");
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (value);
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setSubnetMask_Ljava_net_InetAddress_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSubnetMask", "(Ljava/net/InetAddress;)V"), __args);
					// Keeps value reachable for the whole JNI call, since __args held only its
					// handle.
					global::System.GC.KeepAlive (value);
				}
			}

		}
	}
}
