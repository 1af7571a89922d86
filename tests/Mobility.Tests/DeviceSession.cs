using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace Mobility.Tests
{
    // One run of the app on the Android host (stubs/AndroidHost), in-process. Each run loads the host, the app and the
    // platform stand-ins into an AssemblyLoadContext of its own, so that it starts with fresh static state, as a new process would.
    public sealed class DeviceSession : IDisposable
    {
        readonly AssemblyLoadContext context;
        readonly object device;
        readonly MethodInfo execute, stop;

        public DeviceSession(string dataFolder, params string[] settings)
        {
            context = new HostLoadContext();
            // The host is loaded through the session's own context, so its dependencies resolve
            // through HostLoadContext.Load as well.
            var type = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll")).GetType("AndroidHost.Device");
            var values = new Dictionary<string, string>();
            // Settings come as name/value pairs. An odd last entry is ignored, and a repeated name
            // keeps its last value.
            for (int i = 0; i + 1 < settings.Length; i += 2)
                values[settings[i]] = settings[i + 1];
            device = Activator.CreateInstance(type, dataFolder, values);
            execute = type.GetMethod("Execute");
            stop = type.GetMethod("Stop");
            // Start returns the first screen, so Screen is valid before any Run.
            Screen = (string)type.GetMethod("Start").Invoke(device, null);
        }

        // The screen after the last command.
        public string Screen { get; private set; }

        /// <summary>
        /// Each command replaces Screen. With no commands, this returns the current screen
        /// unchanged.
        /// </summary>
        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen = (string)execute.Invoke(device, new object[] { command });
            return Screen;
        }

        // Sets the server on the first start and logs the user in: the home menu, or the Login screen's message.
        // Each step waits for the screen it needs, as a user would, however slow the device is.
        public string LogIn(int port, string user, string password)
        {
            // First start only: confirm the dialog, then give the server host and port.
            Run("answer OK", "type 127.0.0.1", "enter", "type " + port, "enter");
            WaitFor("Log In Button, Enabled");
            Run("tap Log In Button, Enabled");
            WaitFor("User ID\n*[]");
            Run("type " + user, "enter");
            // An alert here means the user was refused; it is accepted so the caller gets the
            // screen.
            WaitFor("Password\n*[]", "-- alert:");
            Run("type " + password, "enter");
            var screen = WaitFor("(Inquiry)", "== Company Lookup ==", "-- alert:");
            // The Login screen may offer its company list instead of taking the user's one company: pick it.
            return screen.Contains("== Company Lookup ==") ? Run("tap ABC", "wait 2000") : Run("wait 1000");
        }

        public string WaitFor(params string[] texts)
        {
            // Waits up to 60 × 500 ms. It returns the screen whether or not a text appeared, and
            // the caller asserts on it.
            for (int i = 0; i < 60 && !texts.Any(t => Screen.Contains(t)); i++)
                Run("wait 500");
            return Screen;
        }

        public void Dispose()
        {
            // Unload only begins the collection; the context is freed once nothing references it
            // any more.
            stop.Invoke(device, null);
            context.Unload();
        }

        public static string NewDataFolder()
        {
            // A fresh folder per call, so sessions share no device data unless a test reuses a
            // folder on purpose.
            var folder = Path.Combine(Path.GetTempPath(), "mobility-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        sealed class HostLoadContext : AssemblyLoadContext
        {
            /// <summary>
            /// Collectible, so Unload can free it.
            /// </summary>
            public HostLoadContext() : base("device", isCollectible: true) { }

            protected override Assembly Load(AssemblyName name)
            {
                var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                // A null return falls back to the default context. xUnit, and anything not in the
                // output folder, is then the same copy the tests use.
                return name.Name.StartsWith("xunit") || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
            }
        }
    }
}
