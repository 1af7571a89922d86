// Stand-in for the Java side of the device's own libraries (a scanner SDK's manager, reader, events):
// no Java VM runs here, so the host plays those objects. The binding's calls on a DeviceObject's handle
// reach Call by the Java method's name; static methods are provided by class and name; and the device
// calls the app's listeners back as the Java VM does, through the connector their binding registered.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	public abstract class DeviceObject
	{
		protected DeviceObject ()
		{
			Handle = JNIEnv.NewHandle ();
			JNIEnv.Devices [Handle] = this;
		}

		public IntPtr Handle { get; }

		// A call of the Java method `method`: returns a string, bool, int, byte[], object (by its handle) or null.
		public abstract object Call (string method, JValue [] args);

		public static void ProvideStatic (string javaClass, string method, Func<JValue [], object> call) =>
			JNIEnv.StaticMethods [javaClass + "." + method] = call;

		// The handle of a static object field (an enum constant such as ConnectionState.CONNECTED).
		public static IntPtr StaticField (string javaClass, string field) => JNIEnv.StaticObject (javaClass, field);

		public static IntPtr Reference (JValue value) => new IntPtr (value.Raw);
		public static string Text (JValue value) => JNIEnv.Lookup (Reference (value)) as string;
		public static bool Flag (JValue value) => value.Raw != 0;
		public static object Value (JValue value) => JNIEnv.Lookup (Reference (value));

		// Calls the Java method `method` of the app's object behind `peer`: the [Register] of the interface
		// method names the handler that gives the native callback's delegate (jnienv, this, arguments...).
		public static void Callback (IntPtr peer, string method, params object [] args)
		{
			var target = JNIEnv.Lookup (peer);
			var register = target?.GetType ().GetInterfaces ().SelectMany (type => type.GetMethods ())
				.Select (m => m.GetCustomAttribute<RegisterAttribute> ())
				.FirstOrDefault (r => r != null && r.Name == method && !string.IsNullOrEmpty (r.Connector));
			if (register == null)
				return;
			var connector = register.Connector.Split (new [] { ':' }, 2);
			var handler = Type.GetType (connector [1].Replace ('/', '+'), true)
				.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			var native = (Delegate) handler.Invoke (null, null);
			native.DynamicInvoke (new object [] { IntPtr.Zero, peer }.Concat (args.Select (a => a is int || a is bool ? a : JNIEnv.ToJava (a))).ToArray ());
		}
	}
}
