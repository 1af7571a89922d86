/*
 * Wraps a Java barcode read-result object so that .NET code can read its image, image graphics
 * string, good-read flag, read string, symbology and XML through JNI. Each property resolves and
 * caches its Java method ID on first use, then calls into Java and converts the returned reference
 * into a managed object or string. Each property also has a static n_ callback and a handler
 * getter, named in its Register attribute, so that Java can call back into a managed subclass that
 * overrides the property. All properties share the cached class handle behind class_ref.
 */
using System;
using System.Text;

using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Graphics;
using Java.IO;

namespace Com.Cognex.Mobile.Barcode.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.mobile.barcode.sdk']/class[@name='ReadResult']"
	[global::Android.Runtime.Register("com/cognex/mobile/barcode/sdk/ReadResult", DoNotGenerateAcw=true)]
	public class ReadResult : global::Java.Lang.Object, global::Java.IO.ISerializable
	{
		/// <summary>
		/// Holds the Java class reference once JNIEnv.FindClass has resolved it, so that later
		/// lookups reuse it rather than search again.
		/// </summary>
		internal static IntPtr java_class_handle;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="o")]
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/cognex/mobile/barcode/sdk/ReadResult", ref java_class_handle);
			}
		}

		/// <summary>
		/// The virtual-or-nonvirtual choice in each property getter compares against this class and
		/// the type below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ReadResult); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
		/// reference or leaves it with the caller.
		/// </summary>
		protected ReadResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{


		}

		/// <summary>
		/// Cached delegate for the getImage callback, created on first request so that repeated
		/// registrations reuse one instance.
		/// </summary>
		static Delegate cb_getImage;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the Register attribute on Image rather than called directly,
		/// which is why the unused-member warning is turned off around it.
		/// </summary>
		static Delegate GetGetImageHandler ()
		{
			if (cb_getImage == null)
				cb_getImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImage);
			return cb_getImage;
		}

		/// <summary>
		/// Entry point when Java calls getImage on an object backed by a managed subclass; it
		/// forwards to the managed Image property, which may be overridden.
		/// </summary>
		static IntPtr n_GetImage (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java caller still owns native__this; the wrapper
			// must not free it.
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a local reference, which it owns once the call returns.
			return JNIEnv.ToLocalJniHandle (__this.Image);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getImage, resolved lazily; IntPtr.Zero means not yet looked up.
		/// </summary>
		static IntPtr id_getImage;
		public virtual unsafe global::Android.Graphics.Bitmap Image {
			[Register ("getImage", "()Landroid/graphics/Bitmap;", "GetGetImageHandler")]
			get {
				if (id_getImage == IntPtr.Zero)
					id_getImage = JNIEnv.GetMethodID (class_ref, "getImage", "()Landroid/graphics/Bitmap;");
				// When the runtime type is exactly ReadResult, a normal virtual call is made. For
				// a managed subclass, a nonvirtual call runs the Java base implementation, so that
				// a subclass override calling base does not loop back through n_GetImage. In that
				// branch the method ID is looked up on every call, not cached.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod (Handle, id_getImage), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImage", "()Landroid/graphics/Bitmap;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getImageGraphics;
#pragma warning disable 0169
		static Delegate GetGetImageGraphicsHandler ()
		{
			if (cb_getImageGraphics == null)
				cb_getImageGraphics = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImageGraphics);
			return cb_getImageGraphics;
		}

		static IntPtr n_GetImageGraphics (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is copied into a new Java string, which Java receives as the
			// return value.
			return JNIEnv.NewString (__this.ImageGraphics);
		}
#pragma warning restore 0169

		static IntPtr id_getImageGraphics;
		public virtual unsafe string ImageGraphics {
			[Register ("getImageGraphics", "()Ljava/lang/String;", "GetGetImageGraphicsHandler")]
			get {
				if (id_getImageGraphics == IntPtr.Zero)
					id_getImageGraphics = JNIEnv.GetMethodID (class_ref, "getImageGraphics", "()Ljava/lang/String;");
				// The same dispatch rule as Image applies, but JNIEnv.GetString converts the Java
				// string to a .NET string and releases the local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getImageGraphics), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getImageGraphics", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isGoodRead;
#pragma warning disable 0169
		static Delegate GetIsGoodReadHandler ()
		{
			if (cb_isGoodRead == null)
				cb_isGoodRead = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGoodRead);
			return cb_isGoodRead;
		}

		static bool n_IsGoodRead (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A boolean travels across JNI as a primitive, so no handle conversion is needed here.
			return __this.IsGoodRead;
		}
#pragma warning restore 0169

		static IntPtr id_isGoodRead;
		public virtual unsafe bool IsGoodRead {
			[Register ("isGoodRead", "()Z", "GetIsGoodReadHandler")]
			get {
				if (id_isGoodRead == IntPtr.Zero)
					id_isGoodRead = JNIEnv.GetMethodID (class_ref, "isGoodRead", "()Z");
				// A boolean result needs no reference ownership handling, unlike the
				// object-returning getters.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isGoodRead);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isGoodRead", "()Z"));
			}
		}

		static Delegate cb_getReadString;
#pragma warning disable 0169
		static Delegate GetGetReadStringHandler ()
		{
			if (cb_getReadString == null)
				cb_getReadString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetReadString);
			return cb_getReadString;
		}

		static IntPtr n_GetReadString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The read string goes back to Java as a newly created Java string.
			return JNIEnv.NewString (__this.ReadString);
		}
#pragma warning restore 0169

		static IntPtr id_getReadString;
		public virtual unsafe string ReadString {
			[Register ("getReadString", "()Ljava/lang/String;", "GetGetReadStringHandler")]
			get {
				if (id_getReadString == IntPtr.Zero)
					id_getReadString = JNIEnv.GetMethodID (class_ref, "getReadString", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getReadString), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getReadString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSymbology;
#pragma warning disable 0169
		static Delegate GetGetSymbologyHandler ()
		{
			if (cb_getSymbology == null)
				cb_getSymbology = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSymbology);
			return cb_getSymbology;
		}

		static IntPtr n_GetSymbology (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Symbology wrapper is passed back as a local JNI handle to its Java object.
			return JNIEnv.ToLocalJniHandle (__this.Symbology);
		}
#pragma warning restore 0169

		static IntPtr id_getSymbology;
		public virtual unsafe global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology Symbology {
			// The "$" in the signature marks Symbology as a nested class of ReaderDevice on the
			// Java side.
			[Register ("getSymbology", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;", "GetGetSymbologyHandler")]
			get {
				if (id_getSymbology == IntPtr.Zero)
					id_getSymbology = JNIEnv.GetMethodID (class_ref, "getSymbology", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;");
				// The result is wrapped as the managed ReaderDevice.Symbology type, taking
				// ownership of the local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.CallObjectMethod (Handle, id_getSymbology), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReaderDevice.Symbology> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSymbology", "()Lcom/cognex/mobile/barcode/sdk/ReaderDevice$Symbology;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getXml;
#pragma warning disable 0169
		static Delegate GetGetXmlHandler ()
		{
			if (cb_getXml == null)
				cb_getXml = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetXml);
			return cb_getXml;
		}

		static IntPtr n_GetXml (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Mobile.Barcode.Sdk.ReadResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Like the other string callbacks, the managed Xml value is turned into a new Java
			// string.
			return JNIEnv.NewString (__this.Xml);
		}
#pragma warning restore 0169

		static IntPtr id_getXml;
		public virtual unsafe string Xml {
			[Register ("getXml", "()Ljava/lang/String;", "GetGetXmlHandler")]
			get {
				if (id_getXml == IntPtr.Zero)
					id_getXml = JNIEnv.GetMethodID (class_ref, "getXml", "()Ljava/lang/String;");
				// The Java string is read into .NET and its local reference is released, using the
				// same dispatch rule as the other getters.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getXml), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getXml", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
