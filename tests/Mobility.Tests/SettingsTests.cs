/*
 * Connects the launcher from a fresh data folder by answering the first alert and typing the
 * server address and the fixture's port on the Settings screen. It then checks how the launcher
 * reports the connection.
 */
using Xunit;

namespace Mobility.Tests
{
    // The Settings job against the server replacement: server and port typed on the device's Settings screen.
    public class SettingsTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public SettingsTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ServerAndPortConnectTheLauncher()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // The 2000 ms wait lets the launcher reach the server before the screen is read.
                var screen = device.Run("answer OK", "type 127.0.0.1", "enter", "type " + server.Port, "enter", "wait 2000");

                Assert.Contains("== Mobility ==", screen);
                // "connected" must fill a whole line, so a line such as "unauthorized" cannot
                // match.
                Assert.Matches("(?m)^connected$", screen);
                Assert.Contains("(Log In Button, Enabled)", screen);
            }
        }

        [Fact]
        public void UnregisteredDeviceIsUnauthorized()
        {
            // With this mac setting, the server answers unauthorized, and Log In stays disabled.
            using (var device = new DeviceSession(DeviceSession.NewDataFolder(), "mac", "02:00:00:00:00:09"))
            {
                var screen = device.Run("answer OK", "type 127.0.0.1", "enter", "type " + server.Port, "enter", "wait 2000");

                Assert.Contains("unauthorized", screen);
                Assert.Contains("(Log In Button, Disabled)", screen);
            }
        }
    }
}
