using System.Linq;
using System.Threading.Tasks;
using Evtetro.WMS.Data.Droid;
using Evtetro.WMS.Sync.Model;
using Evtetro.WMS.Sync.Services;
using Xunit;

namespace Mobility.Tests
{
    // Batch (offline) mode: the launcher's switch, and the screens answered from the device's local tables, which the tests
    // fill through the app's IDataAsyncService (the download from the server is not there yet).
    public class BatchModeTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public BatchModeTests(ServerFixture server)
        {
            this.server = server;
        }

        // The device's database (its data folder is this process's home while a session runs).
        static IDataAsyncService LocalTables() => new DataAsyncService(new SQLiteAsync_Droid());

        [Fact]
        public void ReceiptIsCollectedLocallyWithoutTheServerAndKeptAfterARestart()
        {
            var folder = DeviceSession.NewDataFolder();
            var ownServer = new ServerFixture();
            using (var device = new DeviceSession(folder))
            {
                device.LogIn(ownServer.Port, "ADM", "admin");
                Assert.Contains("\noffline\n", device.Run("tap IsLiveMode button"));
                // The server stops while the device's UI thread goes on (the requests it still has open need it to end).
                var stopping = Task.Run(ownServer.Dispose);
                while (!stopping.IsCompleted)
                    device.Run("wait 200");

                var tables = LocalTables();
                tables.ExecuteQuery("insert into Warehouse (ID, ERPCode, Description, CompanyCode, IsMultiBin) values ('000||ABC', '000', 'Main', 'ABC', 1)").Wait();
                tables.ExecuteQuery(@"insert into Item (ID, ItemCode, ItemCodeDesc, StandardUnitOfMeasure, SalesUnitOfMeasure, PurchaseUnitOfMeasure, SalesUMConvFctr, PurchaseUMConvFctr, Valuation, CompanyCode)
                    values ('1001-HAMMER||ABC', '1001-HAMMER', 'Claw hammer', 'EACH', 'EACH', 'BOX', 1, 10, '1', 'ABC')").Wait();
                tables.ExecuteQuery("insert into ItemWarehouse (ID, ItemCode, WarehouseCode, CompanyCode, QuantityOnHand, BinLocation) values ('1001-HAMMER||000||ABC', '1001-HAMMER', '000', 'ABC', 52, 'A-01-01')").Wait();
                tables.ExecuteQuery("insert into MultiBin (ID, BinLocation, BinLocationDesc, WarehouseCode, CompanyCode) values ('A-01-01||000||ABC', 'A-01-01', 'Aisle 1', '000', 'ABC')").Wait();

                device.Run("tap Receipts", "type 00001", "enter", "answer Yes", "enter");
                var screen = device.Run("type NO-SUCH-ITEM", "enter");
                Assert.Contains("The data entered is not an Item or Alias item in your database.", screen);

                screen = device.Run("answer No", "tap Item", "type 1001-HAMMER", "enter");
                Assert.Contains(" [] CLAW HAMMER\n", screen);
                device.Run("enter", "type A-01-01", "enter", "type 3", "enter");

                var line = tables.QueryString<PopulateMaster>("select * from PopulateMaster where Processing = 1").Result.Single();
                Assert.Equal(("PostPopulateRcptTransaction", 14, "1001-HAMMER", "A-01-01", 3m), (line.MethodName, line.BCTransactionCode, line.ItemCode, line.BinLocation, (decimal)line.Qty));
            }

            // Restarted without the server, still in batch mode: the login finds the line of the previous session.
            using (var device = new DeviceSession(folder))
            {
                device.Run("wait 2000", "tap Log In Button, Enabled", "type ADM", "enter", "type admin", "enter");
                var screen = device.WaitFor("You have collected data from a previous session");
                Assert.Contains("You have collected data from a previous session that has not been sent to Sage.", screen);
            }
        }

        [Fact]
        public void BatchModeIsOfferedOnlyWhenTheSetupAllowsOfflineMode()
        {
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
