using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Data.Droid;
using Evtetro.WMS.Sync.Model;
using Evtetro.WMS.Sync.Services;
using Xunit;

namespace Mobility.Tests
{
    // Batch (offline) mode: the launcher's switch, the download of the device's local tables that the screens then answer from,
    // and the upload of what was collected when the device goes live again.
    public class BatchModeTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public BatchModeTests(ServerFixture server)
        {
            this.server = server;
        }

        // The device's database (its data folder is this process's home while a session runs).
        static IDataAsyncService LocalTables() => new DataAsyncService(new SQLiteAsync_Droid());

        // Waits until the device has loaded its count-th sync file (SyncHistory has a row a sync).
        static void WaitForDownload(DeviceSession device, IDataAsyncService tables, int count)
        {
            // Polls at most 60 times, 500 ms apart, for about 30 s. It then returns even if the
            // count was never reached, so the assertions that follow are what fail.
            for (int i = 0; i < 60 && tables.ExecuteIntAsync("select count(*) from SyncHistory").Result < count; i++)
                device.Run("wait 500");
        }

        [Fact]
        public void AfterTheDownloadItemsAreLookedUpLocallyWithTheServerStoppedAndTheReceiptIsKept()
        {
            var folder = DeviceSession.NewDataFolder();
            // This test stops its server, so it builds its own ServerFixture. The class's shared
            // fixture has to stay up for the other tests.
            var ownServer = new ServerFixture();
            using (var device = new DeviceSession(folder))
            {
                device.LogIn(ownServer.Port, "ADM", "admin");
                // One tap switches to batch mode, and the switch's label then reads offline.
                Assert.Contains("\noffline\n", device.Run("tap IsLiveMode button"));
                var tables = LocalTables();
                // The first SyncHistory row means the first download is in; the lookups below need
                // it.
                WaitForDownload(device, tables, 1);
                // The server stops while the device's UI thread goes on (the requests it still has open need it to end).
                var stopping = Task.Run(ownServer.Dispose);
                while (!stopping.IsCompleted)
                    device.Run("wait 200");

                // The local tables hold the live inquiry's order quantities.
                var screen = device.Run("tap Inquiry", "enter", "type 2002-SCREWS", "enter");
                Assert.Contains("Qty On SO\n [] 10\n", screen);

                device.Run("back", "tap Receipts", "type 00001", "enter", "answer Yes", "enter");
                screen = device.Run("type NO-SUCH-ITEM", "enter");
                Assert.Contains("The data entered is not an Item or Alias item in your database.", screen);

                screen = device.Run("answer No", "tap Item", "type 1001-HAMMER", "enter");
                Assert.Contains(" [] CLAW HAMMER 16 OZ\n", screen);
                device.Run("enter", "type A-01-01", "enter", "type 3", "enter");

                // The offline receipt must leave exactly one line with Processing = 1 in the local
                // tables; Single fails on none or on more than one.
                var line = tables.QueryString<PopulateMaster>("select * from PopulateMaster where Processing = 1").Result.Single();
                // Qty is cast so that the tuple compares against the decimal 3m.
                Assert.Equal(("PostPopulateRcptTransaction", 14, "1001-HAMMER", "A-01-01", 3m), (line.MethodName, line.BCTransactionCode, line.ItemCode, line.BinLocation, (decimal)line.Qty));
            }

            // Restarted without the server, still in batch mode: the login finds the line of the previous session.
            using (var device = new DeviceSession(folder))
            {
                // No LogIn here: the same data folder already holds the server set on the first
                // start, so only the login steps remain.
                device.Run("wait 2000", "tap Log In Button, Enabled", "type ADM", "enter", "type admin", "enter");
                var screen = device.WaitFor("You have collected data from a previous session");
                Assert.Contains("You have collected data from a previous session that has not been sent to Sage.", screen);
            }
        }

        [Fact]
        public void AReceiptCollectedOfflineIsUploadedOnceWhenGoingLiveAndPostedBySend()
        {
            // The server's state is read under its Sync lock, as every read and write of it in
            // these tests is.
            decimal OnHand() { lock (server.State.Sync) return server.State.Stock("ABC", "1001-HAMMER", "000", "A-01-01").Sum(s => s.QuantityOnHand); }
            var before = OnHand();
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "ADM", "admin");
                device.Run("tap IsLiveMode button");
                var tables = LocalTables();
                WaitForDownload(device, tables, 1);
                device.Run("tap Receipts", "type 00001", "enter", "answer Yes", "enter", "type 1001-HAMMER", "enter", "enter", "type A-01-01", "enter", "type 3", "enter", "back");

                device.Run("tap IsLiveMode button");
                // Going live is what uploads the batch lines; the alert reports how many.
                Assert.Contains("1 line(s) collected in batch mode uploaded.", device.WaitFor("-- alert: Upload --"));
                var screen = device.Run("answer OK", "tap Submit button", "answer Yes");
                Assert.Contains("Transaction 14: 1 line(s) sent.", device.WaitFor("-- alert: Report --"));
                Assert.Equal(before + 18, OnHand()); // 3 boxes of 6

                // Batch mode again: the next download brings the new quantity; live again, nothing is uploaded twice.
                device.Run("answer OK", "tap IsLiveMode button");
                // A second SyncHistory row means the download made after the posting has arrived.
                WaitForDownload(device, tables, 2);
                // The local column is a double, so before is cast to match.
                Assert.Equal((double)before + 18, tables.ExecuteScalarAsync<double>("select QuantityOnHand from ItemLotSerial where ID = '1001-HAMMER||000||A-01-01||||||ABC'").Result);
                // The wait gives a second upload time to show if it were going to happen.
                screen = device.Run("tap IsLiveMode button", "wait 2000");
                Assert.DoesNotContain("-- alert: Upload --", screen);
                // After Submit, no line of this user may be left among the server's collected
                // lines.
                lock (server.State.Sync)
                    Assert.DoesNotContain(server.State.Collected, l => l.UserId == "ADM");
                Assert.Equal(before + 18, OnHand());
            }
        }

        [Fact]
        public void BatchModeIsOfferedOnlyWhenTheSetupAllowsOfflineMode()
        {
            // The server fixture is shared by the class, so the setting is restored in finally
            // even when an assertion fails.
            lock (server.State.Sync)
                server.State.UseOfflineMode = false;
            try
            {
                using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
                {
                    var screen = device.LogIn(server.Port, "ADM", "admin");
                    Assert.DoesNotContain("IsLiveMode button", screen);
                    Assert.Contains("! nothing to tap", device.Run("tap IsLiveMode button"));
                }
            }
            finally
            {
                lock (server.State.Sync)
                    server.State.UseOfflineMode = true;
            }
        }
    }
}
