// Stand-in for Mono.Android's Java.* base types: Java.Lang.Object with its handle protocol
// (the handle is a counter from JNIEnv, and each object is kept under it so that
// GetObject finds it again), and the Java types the bindings pass around as values.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object : IJavaObject
	{
		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer) { SetHandle (handle, transfer); }

		IntPtr handle;
		bool disposed;

		// An object made here gets its Java peer (a handle, under which it is found again) when it is first handed to Java.
		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && !disposed)
					SetHandle (JNIEnv.NewHandle (), JniHandleOwnership.DoNotTransfer);
				return handle;
			}
		}

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				JNIEnv.Register (value, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			if (handle == IntPtr.Zero)
				return null;
			var known = JNIEnv.Lookup (handle);
			return (known ?? JNIEnv.CreatePeer (typeof (T), handle, transfer)) as T;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			GetObject<T> (handle, transfer);

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Only drops the handle from JNIEnv's table and stops the Handle getter from making a new
		/// one; there is no Java reference to release, as Mono.Android does.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
			if (handle != IntPtr.Zero)
				JNIEnv.Forget (handle);
			handle = IntPtr.Zero;
			disposed = true;
		}
	}

	public abstract class Enum : Object
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class Throwable : System.Exception, IJavaObject
	{
		public Throwable () { }
		public Throwable (string message) : base (message) { }
		/// <summary>
		/// Unlike Java.Lang.Object here and Mono.Android's Throwable, the handle is not registered
		/// with JNIEnv, so GetObject cannot find this peer again.
		/// </summary>
		public Throwable (IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

		public IntPtr Handle { get; private set; }
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) { Handle = value; }

		public void Dispose () { Dispose (true); }
		protected virtual void Dispose (bool disposing) { Handle = IntPtr.Zero; }
	}

	public class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public sealed class Boolean : Object
	{
		public Boolean (bool value) { Value = value; }
		public bool Value { get; }
		public static implicit operator Boolean (bool value) => new Boolean (value);
		public static explicit operator bool (Boolean value) => value.Value;
	}

	public sealed class Float : Object
	{
		public Float (float value) { Value = value; }
		public float Value { get; }
		public static implicit operator Float (float value) => new Float (value);
		public static explicit operator float (Float value) => value.Value;
	}

	public sealed class Integer : Object
	{
		public Integer (int value) { Value = value; }
		public int Value { get; }
		public static implicit operator Integer (int value) => new Integer (value);
		public static explicit operator int (Integer value) => value.Value;
	}

	public sealed partial class Class : Object { }

	public interface ICloneable : IJavaObject { }

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}
}

namespace Java.Util
{
	public class EventObject : Java.Lang.Object
	{
		protected EventObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public interface IEventListener : IJavaObject { }

	public interface ISet : IJavaObject { }

	public class HashSet : Java.Lang.Object, ISet { }

	public abstract class EnumSet : Java.Lang.Object, ISet { }
}

namespace Java.Net
{
	public class InetAddress : Java.Lang.Object { }

	public sealed partial class NetworkInterface : Java.Lang.Object { }
}

namespace Java.Nio.Charset
{
	public abstract class Charset : Java.Lang.Object { }
}

namespace Java.IO
{
	public interface ISerializable : IJavaObject { }
}

namespace Org.Xml.Sax.Ext
{
	public class DefaultHandler2 : Java.Lang.Object
	{
		public DefaultHandler2 () { }
		protected DefaultHandler2 (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Java.Interop
{
	// the bindings only name this namespace in their usings
	public static partial class JavaObjectExtensions { }
}
