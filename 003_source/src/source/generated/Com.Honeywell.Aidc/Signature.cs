/*
 * Binds the Java com.honeywell.aidc.Signature class, exposing its string constants and its
 * Guidance and Image getters to C#. The getters are virtual, and each Register attribute names a
 * static connector method. That connector builds and caches a delegate to an n_ callback, which
 * lets Java reach a managed override. Inside each getter, a comparison of the runtime type against
 * ThresholdType chooses between an ordinary virtual Java call and a non-virtual call to the Java
 * class's own implementation.
 */
using System;
using Android.Runtime;

namespace Com.Honeywell.Aidc {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']"
	[global::Android.Runtime.Register ("com/honeywell/aidc/Signature", DoNotGenerateAcw=true)]
	public class Signature : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_MOVE_DOWN']"
		[Register ("GUIDANCE_MOVE_DOWN")]
		public const string GuidanceMoveDown = (string) @"moveDown";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_MOVE_LEFT']"
		[Register ("GUIDANCE_MOVE_LEFT")]
		public const string GuidanceMoveLeft = (string) @"moveLeft";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_MOVE_OUT']"
		[Register ("GUIDANCE_MOVE_OUT")]
		public const string GuidanceMoveOut = (string) @"moveOut";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_MOVE_RIGHT']"
		[Register ("GUIDANCE_MOVE_RIGHT")]
		public const string GuidanceMoveRight = (string) @"moveRight";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_MOVE_UP']"
		[Register ("GUIDANCE_MOVE_UP")]
		public const string GuidanceMoveUp = (string) @"moveUp";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_SUCCESS']"
		[Register ("GUIDANCE_SUCCESS")]
		public const string GuidanceSuccess = (string) @"success";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/field[@name='GUIDANCE_UNSUPPORTED_SYMBOLOGY']"
		[Register ("GUIDANCE_UNSUPPORTED_SYMBOLOGY")]
		public const string GuidanceUnsupportedSymbology = (string) @"unsupportedSymbology";
		/// <summary>
		/// Class handle cache for com/honeywell/aidc/Signature, filled on the first read of
		/// class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get { return JNIEnv.FindClass ("com/honeywell/aidc/Signature", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Signature); }
		}

		/// <summary>
		/// Protected, so that subclasses can also be built around an existing Java handle.
		/// </summary>
		protected Signature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate created once by GetGetGuidanceHandler and kept here, so every later request
		/// returns the same callback object.
		/// </summary>
		static Delegate cb_getGuidance;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Guidance; it is reached through that name
		/// rather than through a direct call.
		/// </summary>
		static Delegate GetGetGuidanceHandler ()
		{
			if (cb_getGuidance == null)
				cb_getGuidance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGuidance);
			return cb_getGuidance;
		}

		static IntPtr n_GetGuidance (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because native__this belongs to the calling Java frame, so the
			// wrapper must not delete it.
			global::Com.Honeywell.Aidc.Signature __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed, possibly overridden, Guidance value and returns a new local
			// reference to a Java string for the caller.
			return JNIEnv.NewString (__this.Guidance);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID used only on the exact-type path in Guidance.
		/// </summary>
		static IntPtr id_getGuidance;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/method[@name='getGuidance' and count(parameter)=0]"
		public virtual string Guidance {
			[Register ("getGuidance", "()Ljava/lang/String;", "GetGetGuidanceHandler")]
			get {
				if (id_getGuidance == IntPtr.Zero)
					id_getGuidance = JNIEnv.GetMethodID (class_ref, "getGuidance", "()Ljava/lang/String;");
				try {
					// For an instance whose type is exactly Signature, a virtual Java call is
					// enough. For a managed subclass, the Java method may be bound to
					// n_GetGuidance, so a virtual call from base.Guidance would come back into
					// managed code and recurse. The non-virtual call runs the Java class's own
					// getter instead. Its method ID is looked up on every call rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getGuidance), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGuidance", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Image connector, built on first request.
		/// </summary>
		static Delegate cb_getImage;
#pragma warning disable 0169
		static Delegate GetGetImageHandler ()
		{
			if (cb_getImage == null)
				cb_getImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImage);
			return cb_getImage;
		}

		static IntPtr n_GetImage (IntPtr jnienv, IntPtr native__this)
		{
			// native__this is borrowed from the Java caller here as well.
			global::Com.Honeywell.Aidc.Signature __this = global::Java.Lang.Object.GetObject<global::Com.Honeywell.Aidc.Signature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the Bitmap returned by the managed
			// Image getter.
			return JNIEnv.ToLocalJniHandle (__this.Image);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID used only on the exact-type path in Image.
		/// </summary>
		static IntPtr id_getImage;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.honeywell.aidc']/class[@name='Signature']/method[@name='getImage' and count(parameter)=0]"
		public virtual global::Android.Graphics.Bitmap Image {
			[Register ("getImage", "()Landroid/graphics/Bitmap;", "GetGetImageHandler")]
			get {
				if (id_getImage == IntPtr.Zero)
					id_getImage = JNIEnv.GetMethodID (class_ref, "getImage", "()Landroid/graphics/Bitmap;");
				try {
					// Uses the same dispatch split as Guidance. GetObject with TransferLocalRef
					// turns the returned local reference into a managed Bitmap wrapper and
					// releases the local reference.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_getImage), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImage", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
