/*
 * Exposes the Java CogNamer class to managed code over JNI: construction with a packet-arrived
 * listener, a Logger property, Close, and send methods for flash, identifier, IP assign, packet
 * and reboot requests. Each public member follows the same path. It looks up and caches its Java
 * method ID, packs the arguments into JValue slots, and then calls the Java method, virtually for
 * the exact bound type or nonvirtually for a managed subclass. Each Get...Handler and n_... pair
 * lets Java call back into a managed override. Byte arrays and strings cross as short-lived Java
 * local references that are released after the call.
 */
using Android.Runtime;
using Com.Cognex.Dataman.Sdk.Cognamer.Packets;
using Com.Cognex.Dataman.Sdk.Cognamer.Records;
using Java.Net;
using System;

namespace Com.Cognex.Dataman.Sdk.Cognamer
{
	[Register("com/cognex/dataman/sdk/cognamer/CogNamer", DoNotGenerateAcw = true)]
	public partial class CogNamer : Java.Lang.Object
	{
		/// <summary>
		/// Mirrors the Java COGNAMER_PORT field named in the Register attribute. Because it is
		/// const, callers compile the value in rather than reading it from Java.
		/// </summary>
		[Register("COGNAMER_PORT")]
		public const int CognamerPort = 1069;

		/// <summary>
		/// Global reference to the Java class, set once by FindClass and then shared by every
		/// instance.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// The method IDs (id_) and callback delegates (cb_) below start as zero or null and are
		/// filled on first use. A method ID stays usable while the class reference is held.
		/// </summary>
		private static IntPtr id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamerListener_OnCogNamerPacketArrivedListener_;
		private static Delegate cb_getLogger;
		private static Delegate cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		private static IntPtr id_getLogger;
		private static IntPtr id_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		private static Delegate cb_close;
		private static IntPtr id_close;
		private static Delegate cb_sendFlash_arrayB;
		private static IntPtr id_sendFlash_arrayB;
		private static Delegate cb_sendIdentifier_Ljava_net_InetAddress_;
		private static IntPtr id_sendIdentifier_Ljava_net_InetAddress_;
		private static Delegate cb_sendIdentifier_Ljava_net_InetAddress_I;
		private static IntPtr id_sendIdentifier_Ljava_net_InetAddress_I;
		private static Delegate cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		private static IntPtr id_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		private static Delegate cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
		private static IntPtr id_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
		private static Delegate cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_;
		private static IntPtr id_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// FindClass fills java_class_handle only while it is zero; after that, it returns the
		/// cached reference.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return JNIEnv.FindClass("com/cognex/dataman/sdk/cognamer/CogNamer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this decides dispatch. When the runtime type is a managed
		/// subclass, calls go nonvirtually to the methods of this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get
			{
				return class_ref;
			}
		}

		protected override Type ThresholdType
		{
			get
			{
				return typeof(CogNamer);
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
		/// over javaReference.
		/// </summary>
		protected CogNamer(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		[Register(".ctor", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V", "")]
		public CogNamer(CogNamerListener.IOnCogNamerPacketArrivedListener p0)
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer was attached during base construction, this instance was activated
			// from Java and needs no new object.
			if (Handle != IntPtr.Zero)
			{
				return;
			}

			JValue[] arrayOfJValue = new JValue[1];
			arrayOfJValue[0] = new JValue(p0);

			// For a managed subclass, the Java peer of that subclass is created by type and
			// signature, so its own Java constructor receives the listener.
			if (GetType() != typeof(CogNamer))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V", arrayOfJValue), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V", arrayOfJValue);
			}
			else
			{
				// Makes sure the class reference exists before the constructor ID lookup below
				// uses it.
				if (java_class_handle == IntPtr.Zero)
				{
					java_class_handle = JNIEnv.FindClass("com/cognex/dataman/sdk/cognamer/CogNamer", ref java_class_handle);
				}

				if (id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamerListener_OnCogNamerPacketArrivedListener_ == IntPtr.Zero)
				{
					id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamerListener_OnCogNamerPacketArrivedListener_ =
						JNIEnv.GetMethodID(java_class_handle, "<init>", "(Lcom/cognex/dataman/sdk/cognamer/CogNamerListener$OnCogNamerPacketArrivedListener;)V");
				}

				// StartCreateInstance allocates the object and FinishCreateInstance runs the
				// constructor. TransferLocalRef makes this wrapper own the local reference that
				// comes back.
				SetHandle(JNIEnv.StartCreateInstance(java_class_handle, id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamerListener_OnCogNamerPacketArrivedListener_, arrayOfJValue), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, java_class_handle, id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamerListener_OnCogNamerPacketArrivedListener_, arrayOfJValue);
			}

			// Keeps the listener alive until the Java constructor returns, so its handle stays
			// valid during the call.
			GC.KeepAlive(p0);
		}

		/// <summary>
		/// Named in the getLogger Register attribute. The callback is created once and cached, so
		/// every lookup gets the same delegate.
		/// </summary>
		private static Delegate GetGetLoggerHandler()
		{
			if (cb_getLogger == null)
			{
				cb_getLogger = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetLogger));
			}
			return cb_getLogger;
		}

		/// <summary>
		/// Java calls this when getLogger runs on a managed subclass. The managed result goes back
		/// as a local handle that Java then owns.
		/// </summary>
		private static IntPtr n_GetLogger(IntPtr jnienv, IntPtr native__this)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Logger);
		}

		private static Delegate GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler()
		{
			if (cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ == null)
			{
				cb_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetLogger_Lcom_cognex_dataman_sdk_Logger_));
			}
			return cb_setLogger_Lcom_cognex_dataman_sdk_Logger_;
		}

		private static void n_SetLogger_Lcom_cognex_dataman_sdk_Logger_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of the incoming logger reference, so the wrapper is obtained
			// without transfer.
			ILogger p0 = Java.Lang.Object.GetObject<ILogger>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Logger = p0;
		}

		public virtual ILogger Logger
		{
			[Register("getLogger", "()Lcom/cognex/dataman/sdk/Logger;", "GetGetLoggerHandler")]
			get
			{
				if (id_getLogger == IntPtr.Zero)
				{
					id_getLogger = JNIEnv.GetMethodID(class_ref, "getLogger", "()Lcom/cognex/dataman/sdk/Logger;");
				}

				if (GetType() == ThresholdType)
				{
					// GetObject takes the returned local reference with TransferLocalRef, so the
					// wrapper owns it from then on.
					return Java.Lang.Object.GetObject<ILogger>(JNIEnv.CallObjectMethod(Handle, id_getLogger), JniHandleOwnership.TransferLocalRef);
				}

				// A subclass reaches the Java base getLogger nonvirtually; a virtual call would
				// come back through n_GetLogger into the override and recurse.
				return Java.Lang.Object.GetObject<ILogger>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getLogger", "()Lcom/cognex/dataman/sdk/Logger;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register("setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V", "GetSetLogger_Lcom_cognex_dataman_sdk_Logger_Handler")]
			set
			{
				if (id_setLogger_Lcom_cognex_dataman_sdk_Logger_ == IntPtr.Zero)
				{
					id_setLogger_Lcom_cognex_dataman_sdk_Logger_ = JNIEnv.GetMethodID(class_ref, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V");
				}

				JValue[] arrayOfJValue = new JValue[1];
				arrayOfJValue[0] = new JValue(value);

				if (GetType() == ThresholdType)
				{
					JNIEnv.CallVoidMethod(Handle, id_setLogger_Lcom_cognex_dataman_sdk_Logger_, arrayOfJValue);
				}
				else
				{
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setLogger", "(Lcom/cognex/dataman/sdk/Logger;)V"), arrayOfJValue);
				}

				// Keeps the managed logger reachable until Java has received its handle.
				GC.KeepAlive(value);
			}
		}

		private static Delegate GetCloseHandler()
		{
			if (cb_close == null)
			{
				cb_close = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_Close));
			}
			return cb_close;
		}

		/// <summary>
		/// Bridge from Java close on a subclass peer to the managed Close, which the subclass may
		/// override.
		/// </summary>
		private static void n_Close(IntPtr jnienv, IntPtr native__this)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close();
		}

		[Register("close", "()V", "GetCloseHandler")]
		public virtual void Close()
		{
			if (id_close == IntPtr.Zero)
			{
				id_close = JNIEnv.GetMethodID(class_ref, "close", "()V");
			}

			// The same virtual or nonvirtual dispatch used by every member here; without the
			// nonvirtual branch, an overriding subclass would call itself without end.
			if (GetType() == ThresholdType)
			{
				JNIEnv.CallVoidMethod(Handle, id_close);
			}
			else
			{
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "close", "()V"));
			}
		}

		private static Delegate GetSendFlash_arrayBHandler()
		{
			if (cb_sendFlash_arrayB == null)
			{
				cb_sendFlash_arrayB = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SendFlash_arrayB));
			}
			return cb_sendFlash_arrayB;
		}

		private static void n_SendFlash_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array is copied into a new managed array, so the managed SendFlash works on
			// a copy.
			byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
			__this.SendFlash(p0);
			// Copies any changes the managed SendFlash made back into the Java array so the Java
			// caller sees them. A null array has nothing to copy.
			if (p0 != null)
			{
				JNIEnv.CopyArray(p0, native_p0);
			}
		}

		[Register("sendFlash", "([B)V", "GetSendFlash_arrayBHandler")]
		public virtual void SendFlash(byte[] p0)
		{
			if (id_sendFlash_arrayB == IntPtr.Zero)
			{
				id_sendFlash_arrayB = JNIEnv.GetMethodID(class_ref, "sendFlash", "([B)V");
			}

			// Copies the managed bytes into a new Java array local reference. The Java method sees
			// this copy, not p0 itself.
			IntPtr arrayP0 = JNIEnv.NewArray(p0);
			try
			{
				JValue[] parameters = new JValue[1];
				parameters[0] = new JValue(arrayP0);

				if (GetType() == ThresholdType)
				{
					JNIEnv.CallVoidMethod(Handle, id_sendFlash_arrayB, parameters);
				}
				else
				{
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendFlash", "([B)V"), parameters);
				}
			}
			finally
			{
				// Runs even if the Java call throws. Changes Java made are copied back into p0 and
				// the local reference is released, so the caller sees the final bytes. With p0
				// null there is no array to copy back.
				if (p0 != null)
				{
					JNIEnv.CopyArray(arrayP0, p0);
					JNIEnv.DeleteLocalRef(arrayP0);
					GC.KeepAlive(p0);
				}
			}
		}

		private static Delegate GetSendIdentifier_Ljava_net_InetAddress_Handler()
		{
			if (cb_sendIdentifier_Ljava_net_InetAddress_ == null)
			{
				cb_sendIdentifier_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SendIdentifier_Ljava_net_InetAddress_));
			}
			return cb_sendIdentifier_Ljava_net_InetAddress_;
		}

		/// <summary>
		/// Bridge for the one-argument sendIdentifier overload. The address reference stays owned
		/// by Java.
		/// </summary>
		private static void n_SendIdentifier_Ljava_net_InetAddress_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			InetAddress p0 = Java.Lang.Object.GetObject<InetAddress>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendIdentifier(p0);
		}

		[Register("sendIdentifier", "(Ljava/net/InetAddress;)V", "GetSendIdentifier_Ljava_net_InetAddress_Handler")]
		public virtual void SendIdentifier(InetAddress p0)
		{
			// JNI tells the two sendIdentifier overloads apart only by signature, so each one
			// keeps its own method ID and callback.
			if (id_sendIdentifier_Ljava_net_InetAddress_ == IntPtr.Zero)
			{
				id_sendIdentifier_Ljava_net_InetAddress_ = JNIEnv.GetMethodID(class_ref, "sendIdentifier", "(Ljava/net/InetAddress;)V");
			}
			JValue[] parameters = new JValue[1];
			parameters[0] = new JValue(p0);

			if (GetType() == ThresholdType)
			{
				JNIEnv.CallVoidMethod(Handle, id_sendIdentifier_Ljava_net_InetAddress_, parameters);
			}
			else
			{
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendIdentifier", "(Ljava/net/InetAddress;)V"), parameters);
			}

			GC.KeepAlive(p0);
		}

		private static Delegate GetSendIdentifier_Ljava_net_InetAddress_IHandler()
		{
			if (cb_sendIdentifier_Ljava_net_InetAddress_I == null)
			{
				cb_sendIdentifier_Ljava_net_InetAddress_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int>(n_SendIdentifier_Ljava_net_InetAddress_I));
			}
			return cb_sendIdentifier_Ljava_net_InetAddress_I;
		}

		/// <summary>
		/// Bridge for the overload with an int. The int arrives by value and needs no conversion.
		/// </summary>
		private static void n_SendIdentifier_Ljava_net_InetAddress_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			InetAddress p0 = Java.Lang.Object.GetObject<InetAddress>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendIdentifier(p0, p1);
		}

		[Register("sendIdentifier", "(Ljava/net/InetAddress;I)V", "GetSendIdentifier_Ljava_net_InetAddress_IHandler")]
		public virtual void SendIdentifier(InetAddress p0, int p1)
		{
			if (id_sendIdentifier_Ljava_net_InetAddress_I == IntPtr.Zero)
			{
				id_sendIdentifier_Ljava_net_InetAddress_I = JNIEnv.GetMethodID(class_ref, "sendIdentifier", "(Ljava/net/InetAddress;I)V");
			}
			// Slot order must match the signature: the address first, the int second.
			JValue[] parameters = new JValue[2];
			parameters[0] = new JValue(p0);
			parameters[1] = new JValue(p1);

			if (GetType() == ThresholdType)
			{
				JNIEnv.CallVoidMethod(Handle, id_sendIdentifier_Ljava_net_InetAddress_I, parameters);
			}
			else
			{
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendIdentifier", "(Ljava/net/InetAddress;I)V"), parameters);
			}

			// The int travels by value inside the JValue, so only the address needs keeping alive.
			GC.KeepAlive(p0);
		}

		private static Delegate GetSendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
		{
			if (cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
			{
				cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>(n_SendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
			}
			return cb_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		private static void n_SendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java argument is turned into a managed value without taking ownership. The byte
			// array and the strings arrive as managed copies.
			byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
			InetAddress p1 = Java.Lang.Object.GetObject<InetAddress>(native_p1, JniHandleOwnership.DoNotTransfer);
			NetworkSettingsRecord.NetworkSettings p2 = Java.Lang.Object.GetObject<NetworkSettingsRecord.NetworkSettings>(native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString(native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString(native_p4, JniHandleOwnership.DoNotTransfer);
			string p5 = JNIEnv.GetString(native_p5, JniHandleOwnership.DoNotTransfer);
			__this.SendIpAssign(p0, p1, p2, p3, p4, p5);
			// Copies back into the Java array any changes the managed SendIpAssign made to its
			// copy.
			if (p0 != null)
			{
				JNIEnv.CopyArray(p0, native_p0);
			}
		}

		[Register("sendIpAssign", "([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual void SendIpAssign(byte[] p0, InetAddress p1, NetworkSettingsRecord.NetworkSettings p2, string p3, string p4, string p5)
		{
			if (id_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			{
				id_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "sendIpAssign", "([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			}

			// The byte array and the three strings become Java local references that the finally
			// releases once the call is done.
			IntPtr arrayP0 = JNIEnv.NewArray(p0);
			IntPtr p3p = JNIEnv.NewString(p3);
			IntPtr p4p = JNIEnv.NewString(p4);
			IntPtr p5p = JNIEnv.NewString(p5);
			try
			{
				// Slot order must match the six-part signature in the Register attribute: array,
				// address, settings, then the three strings.
				JValue[] parameters = new JValue[6];
				parameters[0] = new JValue(arrayP0);
				parameters[1] = new JValue(p1);
				parameters[2] = new JValue(p2);
				parameters[3] = new JValue(p3p);
				parameters[4] = new JValue(p4p);
				parameters[5] = new JValue(p5p);

				if (GetType() == ThresholdType)
				{
					JNIEnv.CallVoidMethod(Handle, id_sendIpAssign_arrayBLjava_net_InetAddress_Lcom_cognex_dataman_sdk_cognamer_records_NetworkSettingsRecord_NetworkSettings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, parameters);
				}
				else
				{
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendIpAssign", "([BLjava/net/InetAddress;Lcom/cognex/dataman/sdk/cognamer/records/NetworkSettingsRecord$NetworkSettings;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V"), parameters);
				}
			}
			finally
			{
				// Copy-back and release are guarded by a non-null p0. The string references are
				// released unconditionally.
				if (p0 != null)
				{
					JNIEnv.CopyArray(arrayP0, p0);
					JNIEnv.DeleteLocalRef(arrayP0);
				}
				JNIEnv.DeleteLocalRef(p3p);
				JNIEnv.DeleteLocalRef(p4p);
				JNIEnv.DeleteLocalRef(p5p);

				// Keeps the managed array, address and settings reachable until the Java call has
				// finished with their handles.
				GC.KeepAlive(p0);
				GC.KeepAlive(p1);
				GC.KeepAlive(p2);
			}
		}

		private static Delegate GetSendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_Handler()
		{
			if (cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ == null)
			{
				cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_SendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_));
			}
			return cb_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
		}

		/// <summary>
		/// Bridge from Java sendPacket on a subclass peer. Both arguments are wrapped without
		/// taking ownership.
		/// </summary>
		private static void n_SendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CogNamerPacket p0 = Java.Lang.Object.GetObject<CogNamerPacket>(native_p0, JniHandleOwnership.DoNotTransfer);
			InetAddress p1 = Java.Lang.Object.GetObject<InetAddress>(native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendPacket(p0, p1);
		}

		[Register("sendPacket", "(Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V", "GetSendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_Handler")]
		public virtual void SendPacket(CogNamerPacket p0, InetAddress p1)
		{
			if (id_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ == IntPtr.Zero)
			{
				id_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ = JNIEnv.GetMethodID(class_ref, "sendPacket", "(Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V");
			}
			JValue[] parameters = new JValue[2];
			parameters[0] = new JValue(p0);
			parameters[1] = new JValue(p1);

			// Exact bound type: plain virtual call through the cached ID. Subclass: nonvirtual
			// call into the Java base sendPacket.
			if (GetType() == ThresholdType)
			{
				JNIEnv.CallVoidMethod(Handle, id_sendPacket_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_, parameters);
			}
			else
			{
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "sendPacket", "(Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V"), parameters);
			}

			// Keeps the packet and the address alive until Java has finished with their handles.
			GC.KeepAlive(p0);
			GC.KeepAlive(p1);
		}

		private static Delegate GetSendReboot_arrayBLjava_lang_String_Ljava_lang_String_Handler()
		{
			if (cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ == null)
			{
				cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>(n_SendReboot_arrayBLjava_lang_String_Ljava_lang_String_));
			}
			return cb_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_;
		}

		private static void n_SendReboot_arrayBLjava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			CogNamer __this = Java.Lang.Object.GetObject<CogNamer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a managed array and the two Java strings into managed
			// strings before forwarding them.
			byte[] p0 = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
			string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendReboot(p0, p1, p2);
			// Copies changes the managed SendReboot made back into the Java array so the Java
			// caller sees them.
			if (p0 != null)
			{
				JNIEnv.CopyArray(p0, native_p0);
			}
		}

		[Register("sendReboot", "([BLjava/lang/String;Ljava/lang/String;)V", "GetSendReboot_arrayBLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual void SendReboot(byte[] p0, string p1, string p2)
		{
			if (id_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
			{
				id_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "sendReboot", "([BLjava/lang/String;Ljava/lang/String;)V");
			}

			// The byte array and both strings become local references that the finally releases
			// whatever the call does.
			IntPtr arrayP0 = JNIEnv.NewArray(p0);
			var p1p = JNIEnv.NewString(p1);
			var p2p = JNIEnv.NewString(p2);

			try
			{
				var arrayOfJValue = new JValue[3];
				arrayOfJValue[0] = new JValue(arrayP0);
				arrayOfJValue[1] = new JValue(p1p);
				arrayOfJValue[2] = new JValue(p2p);

				// Same dispatch rule as the other members: virtual for the exact bound type,
				// nonvirtual into the Java base for a subclass.
				if (this.GetType() == this.ThresholdType)
				{
					JNIEnv.CallVoidMethod(this.Handle, id_sendReboot_arrayBLjava_lang_String_Ljava_lang_String_, arrayOfJValue);
				}
				else
				{
					JNIEnv.CallNonvirtualVoidMethod(this.Handle, this.ThresholdClass, JNIEnv.GetMethodID(this.ThresholdClass, "sendReboot", "([BLjava/lang/String;Ljava/lang/String;)V"), arrayOfJValue);
				}
			}
			finally
			{
				// Java-side changes to the bytes are copied back into p0 before the array
				// reference is freed. There is nothing to copy when p0 is null.
				if (p0 != null)
				{
					JNIEnv.CopyArray(arrayP0, p0);
					JNIEnv.DeleteLocalRef(arrayP0);
				}

				JNIEnv.DeleteLocalRef(p1p);
				JNIEnv.DeleteLocalRef(p2p);

				// The strings were copied into Java, so only the byte array is kept reachable to
				// this point.
				GC.KeepAlive(p0);
			}
		}
	}
}
