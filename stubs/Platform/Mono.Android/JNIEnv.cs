// Stand-in for Mono.Android's JNI runtime (Android.Runtime.JNIEnv). No Java VM runs here:
// handles are counters; Java strings, arrays and managed peers are kept under their handle, method
// ids under the method's class, name and signature. Calls into Java reach the device's own objects
// that the host plays (DeviceObject); every other call returns a default value.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
	/// <summary>
	/// Unlike Mono.Android, which goes through a Java VM, every handle here is a counter value, and
	/// Lookup sees only what Keep or Register stored under it. A call is routed by the JavaMember
	/// that a Get*ID call stored under the method id, so an id from anywhere else reaches nothing
	/// and gives a default value. Calls that take a pointer copy as many JValues as the signature
	/// names.
	/// </summary>
	public static class JNIEnv
	{
		static long next;
		static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object> ();

		internal static IntPtr NewHandle () => new IntPtr (Interlocked.Increment (ref next));

		internal static IntPtr Keep (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = NewHandle ();
			values [handle] = value;
			return handle;
		}

		internal static void Register (IntPtr handle, object value) => values [handle] = value;

		internal static object Lookup (IntPtr handle) => handle != IntPtr.Zero && values.TryGetValue (handle, out var value) ? value : null;

		// The managed peer of a Java object first seen through its handle: T itself, or T's Invoker for interfaces and abstract classes.
		internal static object CreatePeer (Type type, IntPtr handle, JniHandleOwnership transfer)
		{
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker");
			var ctor = type?.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			return ctor?.Invoke (new object [] { handle, transfer });
		}

		internal static void Forget (IntPtr handle) => values.TryRemove (handle, out _);

		// A Java method or field as Get*ID found it.
		sealed class JavaMember
		{
			public string Class, Name, Signature;

			public int ParameterCount {
				get {
					int count = 0;
					for (int i = 1; i < Signature.Length && Signature [i] != ')'; i++, count++) {
						while (Signature [i] == '[')
							i++;
						if (Signature [i] == 'L')
							i = Signature.IndexOf (';', i);
					}
					return count;
				}
			}
		}

		static IntPtr Member (IntPtr kls, string name, string signature) =>
			Keep (new JavaMember { Class = Lookup (kls) as string, Name = name, Signature = signature ?? "()V" });

		// Each static object field (an enum constant) is one Java object: the same handle every time.
		static readonly ConcurrentDictionary<string, IntPtr> staticObjects = new ConcurrentDictionary<string, IntPtr> ();
		internal static IntPtr StaticObject (string javaClass, string field) => staticObjects.GetOrAdd (javaClass + "." + field, _ => NewHandle ());

		// The device's own Java objects by handle (a handle can also have a managed peer, kept in values).
		internal static readonly ConcurrentDictionary<IntPtr, DeviceObject> Devices = new ConcurrentDictionary<IntPtr, DeviceObject> ();
		internal static readonly ConcurrentDictionary<string, Func<JValue [], object>> StaticMethods = new ConcurrentDictionary<string, Func<JValue [], object>> ();

		static object Invoke (IntPtr jobject, IntPtr jmethod, JValue [] parms) =>
			Devices.TryGetValue (jobject, out var target) && Lookup (jmethod) is JavaMember method ? target.Call (method.Name, parms ?? new JValue [0]) : null;

		static object InvokeStatic (IntPtr jmethod, JValue [] parms) =>
			Lookup (jmethod) is JavaMember method && StaticMethods.TryGetValue (method.Class + "." + method.Name, out var call) ? call (parms ?? new JValue [0]) : null;

		static unsafe JValue [] Arguments (IntPtr jmethod, JValue* parms)
		{
			var count = parms == null ? 0 : (Lookup (jmethod) as JavaMember)?.ParameterCount ?? 0;
			var result = new JValue [count];
			for (int i = 0; i < count; i++)
				result [i] = parms [i];
			return result;
		}

		// A value handed to Java: objects go by their handle, strings and arrays are kept under a new one.
		internal static IntPtr ToJava (object value)
		{
			switch (value) {
			case null: return IntPtr.Zero;
			case IntPtr handle: return handle;
			case string text: return NewString (text);
			case DeviceObject device: return device.Handle;
			case IJavaObject peer: return peer.Handle;
			default: return Keep (value);
			}
		}

		/// <summary>
		/// Each call keeps the class name under a new handle, where the real FindClass gives a
		/// reference to the Java class; Member reads the name back through that handle.
		/// </summary>
		public static IntPtr FindClass (string classname) => Keep (classname);

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Member (kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Member (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => Member (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => Member (kls, name, signature);

		/// <summary>
		/// Gives a fresh handle with nothing stored under it, not the object's class.
		/// </summary>
		public static IntPtr GetObjectClass (IntPtr jobject) => NewHandle ();
		/// <summary>
		/// Any non-zero handle counts as an instance of any class, with no check of the class as in
		/// JNI.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => obj != IntPtr.Zero;
		public static string GetClassNameFromInstance (IntPtr jobject) => Lookup (jobject)?.GetType ().FullName ?? "java/lang/Object";
		public static string GetJniName (Type type) => type?.FullName?.Replace ('.', '/');

		/// <summary>
		/// The handle itself comes back as the global reference, and deleting references does
		/// nothing, where JNI makes and frees separate references.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr NewString (string text) => Keep (text);
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => Lookup (value) as string;

		public static IntPtr NewArray<T> (T [] array) => Keep (array);
		public static IntPtr NewArray (Array array) => Keep (array);
		public static T [] GetArray<T> (IntPtr array_ptr) => Lookup (array_ptr) as T [];
		public static T [] GetArray<T> (IntPtr array_ptr, JniHandleOwnership transfer) => GetArray<T> (array_ptr);
		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) =>
			Lookup (array_ptr) as Array ?? Array.CreateInstance (element_type, 0);

		public static void CopyArray (IntPtr src, Array dest)
		{
			if (Lookup (src) is Array source && dest != null)
				Array.Copy (source, dest, Math.Min (source.Length, dest.Length));
		}

		public static void CopyArray (Array src, IntPtr dest)
		{
			if (Lookup (dest) is Array target && src != null)
				Array.Copy (src, target, Math.Min (src.Length, target.Length));
		}

		/// <summary>
		/// Gives a new handle without running a Java constructor, and FinishCreateInstance does
		/// nothing; in Mono.Android these create and construct the Java object.
		/// </summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) => NewHandle ();
		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue [] constructorParameters) => NewHandle ();
		public static unsafe IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters) => NewHandle ();
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) => NewHandle ();
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => NewHandle ();
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => ToJava (Invoke (jobject, jmethod, parms));
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => CallObjectMethod (jobject, jmethod, Arguments (jmethod, parms));
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Invoke (jobject, jmethod, parms);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Invoke (jobject, jmethod, Arguments (jmethod, parms));
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Invoke (jobject, jmethod, parms) is true;
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Invoke (jobject, jmethod, Arguments (jmethod, parms)) is true;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Invoke (jobject, jmethod, parms) is int value ? value : 0;
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => CallIntMethod (jobject, jmethod, Arguments (jmethod, parms));
		/// <summary>
		/// Long and float calls give 0 without reaching the DeviceObject, unlike the object, void,
		/// bool and int calls above.
		/// </summary>
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;

		/// <summary>
		/// The class is ignored: nonvirtual object and void calls take the virtual route to a
		/// DeviceObject, and the other nonvirtual calls always give a default.
		/// </summary>
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallObjectMethod (jobject, jmethod, parms);
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallObjectMethod (jobject, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallVoidMethod (jobject, jmethod, parms);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => CallVoidMethod (jobject, jmethod, parms);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => false;
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;

		// Static methods returning objects are mostly factories: they hand out a new object (GetObject makes its peer).
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => InvokeStatic (jmethod, parms) is object result ? ToJava (result) : NewHandle ();
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => CallStaticObjectMethod (jclass, jmethod, Arguments (jmethod, parms));
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => InvokeStatic (jmethod, parms);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => InvokeStatic (jmethod, Arguments (jmethod, parms));
		/// <summary>
		/// Static int and bool calls give 0 and false without consulting StaticMethods.
		/// </summary>
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => 0;
		public static unsafe int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => 0;
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => false;
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => false;

		/// <summary>
		/// Instance fields and static fields other than objects read as defaults, and every
		/// SetField below is ignored, where JNI reads and writes the Java field.
		/// </summary>
		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => IntPtr.Zero;
		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => false;
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static long GetLongField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static float GetFloatField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static double GetDoubleField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) =>
			Lookup (jfieldID) is JavaMember field ? StaticObject (field.Class, field.Name) : IntPtr.Zero;
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) => false;
		public static int GetStaticIntField (IntPtr jclass, IntPtr jfieldID) => 0;
		public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) => 0;
		public static float GetStaticFloatField (IntPtr jclass, IntPtr jfieldID) => 0;

		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, byte val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, sbyte val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, char val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, short val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, float val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, double val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, bool val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, int val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, long val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, float val) { }
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, double val) { }
	}
}
