using Xunit;

namespace Mobility.Tests
{
    // The start as Android runs it: MainActivity's lifecycle on the host.
    public class StartTests
    {
        [Fact]
        public void EmptyDataFolderOpensSettingsWithTheServerPrompt()
        {
            // No server fixture is needed: an empty data folder has no server set, so Settings
            // opens first.
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                Assert.Contains("== Settings ==", device.Screen);
                Assert.Contains("Server", device.Screen);
            }
        }
    }
}
