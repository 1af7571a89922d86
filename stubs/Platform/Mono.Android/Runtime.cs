// Stand-in for the rest of Mono.Android's JNI runtime (Android.Runtime): argument values,
// handle ownership, the [Register] metadata, callback wrapping and the java.util collection
// conversions. Collections passed to "Java" are kept under their handle (see JNIEnv).
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	public struct JValue
	{
		readonly long value; // the 8 bytes of a JNI jvalue: unmanaged, so that bindings can stackalloc JValue

		public JValue (bool value) { this.value = value ? 1 : 0; }
		public JValue (sbyte value) { this.value = value; }
		public JValue (char value) { this.value = value; }
		public JValue (short value) { this.value = value; }
		public JValue (int value) { this.value = value; }
		public JValue (long value) { this.value = value; }
		public JValue (float value) { this.value = BitConverter.SingleToInt32Bits (value); }
		public JValue (double value) { this.value = BitConverter.DoubleToInt64Bits (value); }
		public JValue (IntPtr value) { this.value = (long) value; }
		public JValue (IJavaObject value) { this.value = (long) (value?.Handle ?? IntPtr.Zero); }

		internal long Raw => value;

		public override string ToString () => value.ToString ();
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate itself; Mono.Android instead builds a wrapper that catches managed
		/// exceptions before they reach Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public class JavaList<T> : List<T>
	{
		public JavaList () { }
		public JavaList (IEnumerable<T> items) : base (items) { }

		/// <summary>
		/// The transfer argument is ignored, and the result is a new list holding a copy of the
		/// kept items; in Mono.Android the result is backed by the Java list, and transfer decides
		/// who releases the reference.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			JNIEnv.Lookup (handle) is IEnumerable<T> items ? new JavaList<T> (items) : null;

		public static IntPtr ToLocalJniHandle (IList<T> items) => JNIEnv.Keep (items);
	}

	public class JavaList : List<object>
	{
		public static System.Collections.IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			JNIEnv.Lookup (handle) as System.Collections.IList;

		public static IntPtr ToLocalJniHandle (System.Collections.IList items) => JNIEnv.Keep (items);
	}

	public class JavaSet<T> : HashSet<T>
	{
		public JavaSet () { }
		public JavaSet (IEnumerable<T> items) : base (items) { }

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			JNIEnv.Lookup (handle) is IEnumerable<T> items ? new JavaSet<T> (items) : null;

		public static IntPtr ToLocalJniHandle (ICollection<T> items) => JNIEnv.Keep (items);
	}

	public class JavaArray<T> : List<T>
	{
		public JavaArray () { }
		public JavaArray (IEnumerable<T> items) : base (items) { }

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			JNIEnv.Lookup (handle) is IEnumerable<T> items ? new JavaArray<T> (items) : null;

		public static IntPtr ToLocalJniHandle (IList<T> items) => JNIEnv.Keep (items);
	}

	public class JavaDictionary<K, V> : Dictionary<K, V>
	{
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items) => JNIEnv.Keep (items);
	}

	public static class InputStreamInvoker
	{
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JNIEnv.Lookup (handle) as Stream;
	}
}

namespace Android.Runtime
{
	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream value) => JNIEnv.Keep (value);
	}
}
