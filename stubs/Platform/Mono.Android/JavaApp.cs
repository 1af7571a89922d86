// Stand-in for the Mono.Android Java.* members the app itself calls (boxing .NET values into
// Java.Lang.Object, reflection on a Java class, network interfaces, serialization names, [Export]),
// Android.Runtime's [GeneratedEnum], and the Android/Java namespaces the app only names in usings.
using System;
using System.Collections.Generic;

namespace Java.Lang
{
	public partial class Object
	{
		public Class Class => new Class ();

		// Values put into Java collections (e.g. an IDictionary<string, Java.Lang.Object> of properties).
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (string value) => value == null ? null : new String (value);
	}

	public sealed class String : Object
	{
		readonly string value;
		public String (string value) { this.value = value; }
		public override string ToString () => value;
	}

	public sealed partial class Class
	{
		// No Java fields can be reached here.
		public Java.Lang.Reflect.Field GetDeclaredField (string name) => null;
	}

	public class ClassNotFoundException : Exception { }
}

namespace Java.Lang.Reflect
{
	public sealed class Field : Java.Lang.Object
	{
		public bool Accessible { get; set; }
		public void SetBoolean (Java.Lang.Object obj, bool value) { }
	}
}

namespace Java.IO
{
	public class IOException : Java.Lang.Exception { }
	public class ObjectInputStream : Java.Lang.Object { }
	public class ObjectOutputStream : Java.Lang.Object { }
}

namespace Java.Util
{
	public interface IEnumeration : Android.Runtime.IJavaObject
	{
		bool HasMoreElements { get; }
		Java.Lang.Object NextElement ();
	}

	sealed class Enumeration : Java.Lang.Object, IEnumeration
	{
		readonly Queue<Java.Lang.Object> items;
		public Enumeration (IEnumerable<Java.Lang.Object> items) { this.items = new Queue<Java.Lang.Object> (items); }
		public bool HasMoreElements => items.Count > 0;
		public Java.Lang.Object NextElement () => items.Dequeue ();
	}
}

// Namespaces the app only names in usings: a namespace exists in an assembly through a type in it.
namespace Java.Util.Concurrent { class NamespaceMarker { } }

namespace Java.Net
{
	public sealed partial class NetworkInterface
	{
		// The device lists no interfaces to apps (the Wi-Fi MAC comes from WifiInfo).
		public static Java.Util.IEnumeration NetworkInterfaces => new Java.Util.Enumeration (new Java.Lang.Object [0]);

		public string Name => null;
		public byte [] GetHardwareAddress () => null;
	}
}

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute (string name) { Name = name; }
		public string Name { get; }
		public Type [] Throws { get; set; }
	}
}

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }
}

// (the same for these)
namespace Android.Media { class NamespaceMarker { } }
namespace Android.Provider { class NamespaceMarker { } }
namespace Android.Transitions { class NamespaceMarker { } }
namespace Android.Speech.Tts { class NamespaceMarker { } }
namespace Android.Graphics.Drawables.Shapes { class NamespaceMarker { } }
namespace Android.Hardware.Biometrics { class NamespaceMarker { } }
namespace Android.Hardware.Camera2.Params { class NamespaceMarker { } }
namespace Android.Hardware.Fingerprints { class NamespaceMarker { } }
