/*
 * Scans 1001-HAMMER into the Inquiry job's Item prompt and checks that its quantity in the
 * warehouse is shown. The device is set up as a plain scanner, a Honeywell model or a Cognex
 * reader. One test also checks a GS1 scan in the GS1 Parse view. Each test starts a new
 * DeviceSession on a fresh data folder, and all tests share the one server from ServerFixture.
 */
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // Scans into the focused prompt, from each kind of scanner the device may have, ending in the prompt's action
    // and in the "User scanned" log the app sends to the server.
    public class ScanningTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public ScanningTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Settings are passed through to DeviceSession as name and value pairs. With none given,
        /// the device uses its default scanner. The returned screen is the one on which WaitFor
        /// found Qty In Whse reading 52.
        /// </summary>
        string ScanItemIntoInquiry(params string[] settings)
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder(), settings))
            {
                device.LogIn(server.Port, "ADM", "admin");
                device.Run("tap Inquiry", "enter");
                device.Run("scan 1001-HAMMER");
                return device.WaitFor("Qty In Whse\n [] 52\n");
            }
        }

        /// <summary>
        /// Reads DeviceLog while holding the server state's Sync lock, so the read never overlaps
        /// other code that holds that lock.
        /// </summary>
        bool Logged(string message)
        {
            lock (server.State.Sync)
                return server.State.DeviceLog.Any(e => e.Message == message);
        }

        [Fact]
        public void DataWedgeScanShowsTheItemAndIsLogged()
        {
            Assert.Contains("Qty In Whse\n [] 52\n", ScanItemIntoInquiry());
            Assert.True(Logged("User scanned 1001-HAMMER at Item prompt"));
        }

        [Fact]
        public void HoneywellReaderScanReachesThePromptThroughItsListener()
        {
            Assert.Contains("Qty In Whse\n [] 52\n", ScanItemIntoInquiry("model", "Dolphin D75E"));
        }

        [Fact]
        public void CognexReaderScanReachesThePromptAsAReadResult()
        {
            Assert.Contains("Qty In Whse\n [] 52\n", ScanItemIntoInquiry("cognex", "true"));
        }

        [Fact]
        public void Gs1ScanInGs1ModeShowsItsParts()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "ADM", "admin");
                device.Run("tap Inquiry", "enter", "tap More", "tap GS1 Parse");
                // In GS1, 01 carries the GTIN, 10 the batch or lot, and 17 the expiry as YYMMDD.
                // So 261130 is shown as 11/30/2026.
                var screen = device.Run("scan com.barcode.sendBroadcast 0100012345678905<GS>10LOT1<GS>17261130");
                Assert.Contains("GTIN\n [] 00012345678905\nBATCH/LOT\n [] LOT1\nEXPIRE DATE\n [] 11/30/2026", screen);
                // The log line has each <GS> separator written as "~".
                Assert.True(Logged("User scanned 0100012345678905~10LOT1~17261130 at Item prompt"));
            }
        }
    }
}
