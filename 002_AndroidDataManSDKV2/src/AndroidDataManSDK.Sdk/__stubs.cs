/*
 * Connects the managed DataManSystem wrapper to nine Java listener setters, carrying calls both
 * ways through JNI. Each setter uses the same scheme. A public virtual method resolves and caches
 * a Java method ID, packs its one listener argument into a stack-allocated JValue array, and
 * invokes the Java method on the object's Handle. For calls coming from Java, a static handler
 * getter lazily builds and caches a delegate around a static n_ callback; that callback turns the
 * raw JNI handles back into managed objects and calls the managed virtual setter. The Register
 * attribute on each setter names the Java method, its JNI signature and the handler getter, which
 * ties the parts together.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']"
	public partial class DataManSystem : global::Java.Lang.Object {
		/// <summary>
		/// Cached delegate handed to the Android runtime for Java-to-managed calls of
		/// setOnImageGraphicsArrivedListener. It stays null until the handler getter first runs,
		/// and the same instance is reused afterwards.
		/// </summary>
		static Delegate cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_;
		/// <summary>
		/// This getter is named as the third argument of the Register attribute below, so the
		/// runtime finds it by that exact string. Renaming it, or changing the delegate shape it
		/// returns, breaks that link.
		/// </summary>
		static Delegate GetSetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_Handler ()
		{
			// The wrapper from JNINativeWrapper.CreateDelegate is built only on first request. The
			// Action cast fixes three pointer parameters: environment, receiver and the single
			// listener argument. If two threads race here, each builds an equivalent delegate and
			// one assignment is kept.
			if (cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ == null)
				cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_);
			// The same cached delegate is returned on every later call.
			return cb_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_;
		}

		/// <summary>
		/// Entry point for calls coming from Java. The pointers arrive in JNI's order for instance
		/// methods: environment, the Java object the method was called on, then the one declared
		/// argument from the signature.
		/// </summary>
		static void n_SetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the incoming JNI references owned by the caller, so nothing
			// here may release them. GetObject yields the managed peer for the Java receiver.
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is converted with the overload that takes no environment pointer
			// and is typed as the managed listener interface.
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The call goes through the virtual setter, so a managed override runs when Java calls
			// setOnImageGraphicsArrivedListener on such an object.
			__this.SetOnImageGraphicsArrivedListener (p0);
		}

		/// <summary>
		/// JNI method ID for setOnImageGraphicsArrivedListener looked up on class_ref. It stays
		/// zero until the first managed call resolves it. Per JNI, the ID stays valid while the
		/// class is loaded, so one lookup serves all later calls.
		/// </summary>
		static IntPtr id_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnImageGraphicsArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnImageGraphicsArrivedListener']]"
		[Register ("setOnImageGraphicsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener;)V", "GetSetOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_Handler")]
		public unsafe virtual void SetOnImageGraphicsArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnImageGraphicsArrivedListener p0)
		{
			// Zero is the "not yet resolved" marker, because a valid JNI method ID is never null.
			// The name and signature must match the Register attribute exactly, or the lookup
			// cannot find the Java method.
			if (id_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ == IntPtr.Zero)
				id_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnImageGraphicsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener;)V");
			// One slot because the signature declares a single object parameter and a void return.
			// The array lives on the stack, which is why the method is unsafe, and its pointer is
			// used only within this call.
			JValue* __args = stackalloc JValue [1];
			// The JValue carries the listener's JNI reference, not the managed object itself.
			__args [0] = new JValue (p0);
			// When the runtime type is exactly ThresholdType, a normal virtual call lets Java
			// choose the implementation. For a managed subclass, a virtual call could reach the
			// subclass's Java override and come back through the n_ callback into this method,
			// looping. The nonvirtual call pins the ThresholdClass implementation instead. That
			// branch looks up its method ID on every call and does not use the cached field.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnImageGraphicsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnImageGraphicsArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnImageGraphicsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnImageGraphicsArrivedListener;)V"), __args);
			// Keeps the managed listener reachable until the JNI call returns. After packing, only
			// its raw handle is in use, so without this the collector could reclaim the wrapper
			// mid-call.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed path of setOnOffProtocolByteReceivedListener.
		/// Holding it in a static field keeps the delegate from being collected while native code
		/// may still call through it.
		/// </summary>
		static Delegate cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_;
		static Delegate GetSetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_Handler ()
		{
			// Built on first demand with the same three-pointer shape as the callback below. Any
			// mismatch between this cast and the callback's parameters fails to compile.
			if (cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ == null)
				cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_);
			return cb_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_;
		}

		/// <summary>
		/// Runs on whatever thread Java used for the call. The method takes no lock and holds no
		/// state beyond the two converted references.
		/// </summary>
		static void n_SetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual setter, so an override in a managed subclass receives the
			// listener.
			__this.SetOnOffProtocolByteReceivedListener (p0);
		}

		/// <summary>
		/// Keyed by the method name plus JNI descriptor. Changing the listener's Java type means
		/// updating the descriptor in three places together: here, in the fallback lookup and in
		/// the Register attribute.
		/// </summary>
		static IntPtr id_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnOffProtocolByteReceivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnOffProtocolByteReceivedListener']]"
		[Register ("setOnOffProtocolByteReceivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener;)V", "GetSetOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_Handler")]
		public unsafe virtual void SetOnOffProtocolByteReceivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnOffProtocolByteReceivedListener p0)
		{
			if (id_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ == IntPtr.Zero)
				id_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnOffProtocolByteReceivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener;)V");
			// A single JValue suffices for the one-argument "(L...;)V" descriptor. A second
			// parameter would need both a larger array and a new descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Only the first branch uses the cached ID. Subclass instances pay a fresh GetMethodID
			// on ThresholdClass for every call.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnOffProtocolByteReceivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnOffProtocolByteReceivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnOffProtocolByteReceivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnOffProtocolByteReceivedListener;)V"), __args);
			// Placed after both branches so the listener outlives whichever JNI call was taken.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached connector delegate for setOnReadStringArrivedListener. Like the others, it stays
		/// null until the runtime asks for it through the handler getter.
		/// </summary>
		static Delegate cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_;
		/// <summary>
		/// The runtime locates this getter through the connector name in the Register attribute, so
		/// the name must match that string character for character.
		/// </summary>
		static Delegate GetSetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_Handler ()
		{
			if (cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ == null)
				cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_);
			return cb_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_;
		}

		/// <summary>
		/// Follows JNI's instance-method layout: environment first, receiver second, then the
		/// declared arguments in order. Here that is one listener reference.
		/// </summary>
		static void n_SetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// No managed copy of the listener is kept here; it goes straight to the managed
			// setter.
			__this.SetOnReadStringArrivedListener (p0);
		}

		/// <summary>
		/// Per-class static, so every DataManSystem instance shares one resolved ID for this
		/// method.
		/// </summary>
		static IntPtr id_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnReadStringArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnReadStringArrivedListener']]"
		[Register ("setOnReadStringArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener;)V", "GetSetOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_Handler")]
		public unsafe virtual void SetOnReadStringArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnReadStringArrivedListener p0)
		{
			// The lookup runs once. Later calls skip straight to building the argument array.
			if (id_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ == IntPtr.Zero)
				id_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnReadStringArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type equality is used, not an is-check. Any derived managed type, however
			// shallow, takes the nonvirtual branch.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnReadStringArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnReadStringArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnReadStringArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnReadStringArrivedListener;)V"), __args);
			// Without this, the wrapper for p0 could become unreachable right after its handle was
			// copied into the JValue.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Connector delegate cache for setOnStatusEventArrivedListener. It lives for the rest of
		/// the process once created.
		/// </summary>
		static Delegate cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_;
		static Delegate GetSetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_Handler ()
		{
			// Creating the delegate through JNINativeWrapper instead of using the method group
			// directly lets the runtime wrap the call before it crosses back into Java.
			if (cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ == null)
				cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_);
			return cb_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_;
		}

		/// <summary>
		/// Both handles are borrowed from the Java caller. Ownership stays with JNI because of
		/// DoNotTransfer.
		/// </summary>
		static void n_SetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the managed virtual setter, which is the point where a managed override gets
			// control.
			__this.SetOnStatusEventArrivedListener (p0);
		}

		/// <summary>
		/// Resolved against class_ref, unlike the fallback lookup below, which uses ThresholdClass.
		/// </summary>
		static IntPtr id_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnStatusEventArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnStatusEventArrivedListener']]"
		[Register ("setOnStatusEventArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener;)V", "GetSetOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_Handler")]
		public unsafe virtual void SetOnStatusEventArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnStatusEventArrivedListener p0)
		{
			if (id_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ == IntPtr.Zero)
				id_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnStatusEventArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener;)V");
			// Single-element buffer matching the one listener parameter in the descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// This branch choice keeps a call made from a managed subclass from being routed back
			// through the status-event n_ callback in a loop.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnStatusEventArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnStatusEventArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnStatusEventArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener;)V"), __args);
			// Holds the listener alive across whichever of the two calls ran above.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached connector delegate for setOnSystemWentOfflineListener, filled in on first request
		/// by the getter below.
		/// </summary>
		static Delegate cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_;
		static Delegate GetSetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_Handler ()
		{
			// If the check is skipped, a new wrapper would be built on every registration request.
			// With it, exactly one instance is retained.
			if (cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ == null)
				cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_);
			return cb_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_;
		}

		/// <summary>
		/// Converts the receiver handle using the environment pointer and the listener handle
		/// without it. Neither conversion takes ownership.
		/// </summary>
		static void n_SetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOfflineListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOfflineListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed setter decides what happens next. The base implementation forwards back
			// into Java through the nonvirtual path.
			__this.SetOnSystemWentOfflineListener (p0);
		}

		/// <summary>
		/// The cached ID is only valid for calls through class_ref's method. The subclass branch
		/// below uses a separately resolved ID.
		/// </summary>
		static IntPtr id_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnSystemWentOfflineListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnSystemWentOfflineListener']]"
		[Register ("setOnSystemWentOfflineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener;)V", "GetSetOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_Handler")]
		public unsafe virtual void SetOnSystemWentOfflineListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOfflineListener p0)
		{
			// Example: the first managed call finds zero and resolves the ID; every later call,
			// from any instance, finds it non-zero and skips the lookup.
			if (id_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ == IntPtr.Zero)
				id_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_ = JNIEnv.GetMethodID (class_ref, "setOnSystemWentOfflineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Instances whose runtime type equals ThresholdType use the cached ID with a virtual
			// call. Others use the nonvirtual call on ThresholdClass.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnSystemWentOfflineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOfflineListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnSystemWentOfflineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOfflineListener;)V"), __args);
			// The final statement, so the listener stays reachable through the whole JNI
			// transition.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Static delegate cache for setOnSystemWentOnlineListener. It is shared by all instances
		/// and created once.
		/// </summary>
		static Delegate cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_;
		static Delegate GetSetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_Handler ()
		{
			// The Action signature here must agree with the n_ callback's three IntPtr parameters,
			// or the cast does not compile.
			if (cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ == null)
				cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_);
			return cb_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_;
		}

		/// <summary>
		/// Invoked by Java when setOnSystemWentOnlineListener runs on an object backed by a managed
		/// subclass. It bridges that call into managed code.
		/// </summary>
		static void n_SetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOnlineListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOnlineListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually so the override is reached, mirroring the other eight
			// callbacks.
			__this.SetOnSystemWentOnlineListener (p0);
		}

		static IntPtr id_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnSystemWentOnlineListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnSystemWentOnlineListener']]"
		[Register ("setOnSystemWentOnlineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener;)V", "GetSetOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_Handler")]
		public unsafe virtual void SetOnSystemWentOnlineListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnSystemWentOnlineListener p0)
		{
			// Resolved lazily from class_ref with the same descriptor string that appears in the
			// Register attribute above.
			if (id_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ == IntPtr.Zero)
				id_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_ = JNIEnv.GetMethodID (class_ref, "setOnSystemWentOnlineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener;)V");
			// One JValue for one argument. The pointer is valid only until this method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact type test: only the binding's own ThresholdType uses a plain virtual JNI call.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnSystemWentOnlineListener_Lcom_cognex_dataman_sdk_DataManSystem_OnSystemWentOnlineListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnSystemWentOnlineListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnSystemWentOnlineListener;)V"), __args);
			// Without this call, p0 could be collected after its handle was copied and before Java
			// has used it.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate cache for setOnTrainingResultArrivedListener's Java-to-managed path. The static
		/// reference keeps the delegate alive for native callers.
		/// </summary>
		static Delegate cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_;
		static Delegate GetSetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_Handler ()
		{
			// Lazy construction on first demand. Racing threads would build equivalent delegates,
			// and one assignment is kept.
			if (cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ == null)
				cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_);
			return cb_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_;
		}

		/// <summary>
		/// JNI order of arguments: environment, receiver, then the single listener.
		/// </summary>
		static void n_SetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed setter, so a subclass override receives training-result
			// listener registrations made from Java.
			__this.SetOnTrainingResultArrivedListener (p0);
		}

		/// <summary>
		/// Starts at zero and is filled in on the first managed call, then shared by all instances.
		/// </summary>
		static IntPtr id_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnTrainingResultArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnTrainingResultArrivedListener']]"
		[Register ("setOnTrainingResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener;)V", "GetSetOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_Handler")]
		public unsafe virtual void SetOnTrainingResultArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnTrainingResultArrivedListener p0)
		{
			// Name and descriptor must stay identical to those in the Register attribute and the
			// fallback lookup.
			if (id_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ == IntPtr.Zero)
				id_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnTrainingResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// A derived managed type goes through CallNonvirtualVoidMethod, which avoids bouncing
			// through the training-result n_ callback.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnTrainingResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnTrainingResultArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnTrainingResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnTrainingResultArrivedListener;)V"), __args);
			// Guards the listener against collection until the JNI call has returned.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Connector delegate cache for setOnXmlResultArrivedListener, left null until the runtime
		/// requests it.
		/// </summary>
		static Delegate cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_;
		static Delegate GetSetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_Handler ()
		{
			// Built once via JNINativeWrapper around the callback below, then reused for every
			// later request.
			if (cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ == null)
				cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_);
			return cb_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_;
		}

		/// <summary>
		/// Receives borrowed JNI handles from Java. Ownership is not transferred, so nothing is
		/// released here.
		/// </summary>
		static void n_SetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Passes the converted listener to the virtual setter, so an overriding subclass gets
			// it.
			__this.SetOnXmlResultArrivedListener (p0);
		}

		static IntPtr id_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnXmlResultArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnXmlResultArrivedListener']]"
		[Register ("setOnXmlResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener;)V", "GetSetOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_Handler")]
		public unsafe virtual void SetOnXmlResultArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlResultArrivedListener p0)
		{
			// First-call lookup. The descriptor names the nested Java listener type with its
			// dollar-sign class name.
			if (id_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ == IntPtr.Zero)
				id_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnXmlResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener;)V");
			// Stack buffer sized to the one parameter of the void descriptor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Matching runtime type uses the cached ID. Any other type resolves the method on
			// ThresholdClass each time.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnXmlResultArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlResultArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnXmlResultArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlResultArrivedListener;)V"), __args);
			// Keeps the XML-result listener reachable until the call into Java has finished.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Static delegate cache for setOnXmlStatisticsArrivedListener, the last of the nine
		/// listener setters in this class.
		/// </summary>
		static Delegate cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_;
		static Delegate GetSetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_Handler ()
		{
			// Created on first request and kept thereafter. The cast pins the three-pointer
			// callback shape.
			if (cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ == null)
				cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_);
			return cb_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_;
		}

		/// <summary>
		/// Java-to-managed bridge for the statistics listener. It takes the same three pointers in
		/// JNI order as the other eight callbacks.
		/// </summary>
		static void n_SetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Cognex.Dataman.Sdk.DataManSystem __this = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener p0 = global::Java.Lang.Object.GetObject<global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed virtual setter, so an override in a managed subclass handles
			// calls originating in Java.
			__this.SetOnXmlStatisticsArrivedListener (p0);
		}

		static IntPtr id_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/class[@name='DataManSystem']/method[@name='setOnXmlStatisticsArrivedListener' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem.OnXmlStatisticsArrivedListener']]"
		[Register ("setOnXmlStatisticsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener;)V", "GetSetOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_Handler")]
		public unsafe virtual void SetOnXmlStatisticsArrivedListener (global::Com.Cognex.Dataman.Sdk.DataManSystem.IOnXmlStatisticsArrivedListener p0)
		{
			// Zero means unresolved. One successful lookup serves every later call from any
			// instance.
			if (id_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ == IntPtr.Zero)
				id_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_ = JNIEnv.GetMethodID (class_ref, "setOnXmlStatisticsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener;)V");
			// One JValue for the single listener argument. The pointer must not escape this
			// method.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Exact comparison with ThresholdType decides between the cached virtual call and a
			// nonvirtual call with a freshly looked-up ID.
			if (((object) this).GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setOnXmlStatisticsArrivedListener_Lcom_cognex_dataman_sdk_DataManSystem_OnXmlStatisticsArrivedListener_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnXmlStatisticsArrivedListener", "(Lcom/cognex/dataman/sdk/DataManSystem$OnXmlStatisticsArrivedListener;)V"), __args);
			// Holds the statistics listener alive across the JNI call, whichever branch ran.
			GC.KeepAlive (p0);
		}

	}
}
