/*
 * Binds the Java class CogNamerPacket as a managed peer. The Java class is looked up lazily and
 * cached, and instances are made only by wrapping a handle from Java.
 */
using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk.Cognamer.Packets
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk.cognamer.packets']/class[@name='CogNamerPacket']"
	[global::Android.Runtime.Register ("com/cognex/dataman/sdk/cognamer/packets/CogNamerPacket", DoNotGenerateAcw=true)]
	public partial class CogNamerPacket : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref argument lets FindClass cache the handle after the first lookup.
				return JNIEnv.FindClass ("com/cognex/dataman/sdk/cognamer/packets/CogNamerPacket", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CogNamerPacket); }
		}

		protected CogNamerPacket (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
