/*
 * Wraps a Java Runnable nested in CogNamer so managed code can create and run it through JNI. The
 * constructor builds the Java object from a CogNamer, a packet and an address. Run calls the Java
 * run method, and n_Run sends Java-side calls back into a managed Run override. The class
 * reference and method IDs are looked up on first use and kept in static fields that all instances
 * share.
 */
using Android.Runtime;
using Com.Cognex.Dataman.Sdk.Cognamer.Packets;
using Java.Net;
using System;
using System.Reflection;

namespace Com.Cognex.Dataman.Sdk.Cognamer
{
	public partial class CogNamer
	{
		[Register("com/cognex/dataman/sdk/cognamer/CogNamer$SendPacketTask", DoNotGenerateAcw = true)]
		public class SendPacketTask : Java.Lang.Object, Java.Lang.IRunnable
		{
			internal static new IntPtr java_class_handle;
			private static IntPtr id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamer_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_;
			private static Delegate cb_run;
			private static IntPtr id_run;

			internal static new IntPtr class_ref
			{
				get
				{
					return JNIEnv.FindClass("com/cognex/dataman/sdk/cognamer/CogNamer$SendPacketTask", ref java_class_handle);
				}
			}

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
					return typeof(SendPacketTask);
				}
			}

			/// <summary>
			/// Wraps a Java object that already exists; transfer decides whether this wrapper takes
			/// ownership of javaReference.
			/// </summary>
			protected SendPacketTask(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			[Register(".ctor", "(Lcom/cognex/dataman/sdk/cognamer/CogNamer;Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V", "")]
			public SendPacketTask(CogNamer __self, CogNamerPacket p1, InetAddress p2)
				: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java peer was attached during base construction, there is nothing left to
				// create.
				if (Handle != IntPtr.Zero)
				{
					return;
				}

				JValue[] arrayOfJValue = new JValue[3];
				arrayOfJValue[0] = new JValue(__self);
				arrayOfJValue[1] = new JValue(p1);
				arrayOfJValue[2] = new JValue(p2);

				// A managed subclass needs its own Java peer type. Its signature names the type
				// that encloses the runtime type as the first, outer-instance parameter, in place
				// of the fixed CogNamer name.
				if (GetType() != typeof(SendPacketTask))
				{
					SetHandle(JNIEnv.StartCreateInstance(GetType(),
							"(L" + JNIEnv.GetJniName(((MemberInfo)GetType()).DeclaringType) + ";Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V",
							arrayOfJValue),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(
						Handle,
						"(L" + JNIEnv.GetJniName(((MemberInfo)GetType()).DeclaringType) + ";Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V",
						arrayOfJValue);
				}
				else
				{
					if (java_class_handle == IntPtr.Zero)
					{
						java_class_handle = JNIEnv.FindClass("com/cognex/dataman/sdk/cognamer/CogNamer$SendPacketTask", ref java_class_handle);
					}

					if (id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamer_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ == IntPtr.Zero)
					{
						id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamer_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_ =
							JNIEnv.GetMethodID(java_class_handle, "<init>", "(Lcom/cognex/dataman/sdk/cognamer/CogNamer;Lcom/cognex/dataman/sdk/cognamer/packets/CogNamerPacket;Ljava/net/InetAddress;)V");
					}

					SetHandle(JNIEnv.StartCreateInstance(java_class_handle, id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamer_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_, arrayOfJValue),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, java_class_handle, id_ctor_Lcom_cognex_dataman_sdk_cognamer_CogNamer_Lcom_cognex_dataman_sdk_cognamer_packets_CogNamerPacket_Ljava_net_InetAddress_, arrayOfJValue);
				}

				// Keeps the three arguments reachable until the Java constructor has run, so their
				// handles stay valid for the call.
				GC.KeepAlive(__self);
				GC.KeepAlive(p1);
				GC.KeepAlive(p2);
			}

			private static Delegate GetRunHandler()
			{
				if (cb_run == null)
				{
					cb_run = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_Run));
				}
				return cb_run;
			}

			/// <summary>
			/// Java calls this when run is invoked on the peer of a managed subclass. Java keeps
			/// ownership of native__this, so the wrapper is fetched without transfer.
			/// </summary>
			private static void n_Run(IntPtr jnienv, IntPtr native__this)
			{
				SendPacketTask __this = Java.Lang.Object.GetObject<SendPacketTask>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run();
			}

			[Register("run", "()V", "GetRunHandler")]
			public virtual void Run()
			{
				if (id_run == IntPtr.Zero)
				{
					id_run = JNIEnv.GetMethodID(class_ref, "run", "()V");
				}

				// The exact bound type dispatches virtually. A subclass calls the Java base run
				// nonvirtually, because a virtual call would come back through n_Run into the
				// override and recurse.
				if (GetType() == ThresholdType)
				{
					JNIEnv.CallVoidMethod(Handle, id_run);
				}
				else
				{
					JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "run", "()V"));
				}
			}
		}
	}
}
