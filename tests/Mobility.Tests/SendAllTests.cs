using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The launcher's Status and Send: what two screens collected and did not send waits on the server until Send posts it all.
    public class SendAllTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public SendAllTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Fills one hammer line of order 0000201 and leaves with back. The line is not sent, so it
        /// stays waiting on the server for Status and Send.
        /// </summary>
        internal static void CollectHammers(DeviceSession device, int quantity)
        {
            device.Run("tap Shipping");
            device.WaitFor("Shipper ID\n*[]");
            device.Run("type ADM", "enter", "type 0000201", "enter", "enter", "type 1001-HAMMER", "enter", "enter", "type " + quantity, "enter", "back");
        }

        [Fact]
        public void SendPostsWhatTwoScreensCollected()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // Read before the receipt because the fixture is shared by every test in this
                // class. The check below is relative to this value.
                var screws = server.State.Stock("ABC", "2002-SCREWS", "000", "B-02-01").Sum(s => s.QuantityOnHand);
                device.LogIn(server.Port, "ADM", "admin");
                CollectHammers(device, 2);
                device.Run("tap Receipts");
                device.WaitFor("Batch #\n*[]");
                device.Run("type 00001", "enter", "enter", "type 2002-SCREWS", "enter", "enter", "type B-02-01", "enter", "type 5", "enter", "back");

                // Receipts takes the item's purchase unit (CASE).
                var screen = device.Run("tap Status button");
                // One header per screen (Shipping and Receipts), each holding one line.
                Assert.Contains("You have 2 headers waiting for import, and 0 records", screen);

                screen = device.Run("answer OK", "tap Submit button", "answer Yes");
                Assert.Contains("Transaction 22: 1 line(s) sent.\nTransaction 14: 1 line(s) sent.", screen);
                Assert.Equal(2, server.State.FindSO("ABC", "0000201").Items.Single(l => l.LineKey == "000001").QuantityShipped);
                // Stock grows by the received count times the purchase conversion factor: 5 cases
                // at a factor of 12 would add 60.
                Assert.Equal(screws + 5 * server.State.FindItem("ABC", "2002-SCREWS").PurchaseUMConvFctr, server.State.Stock("ABC", "2002-SCREWS", "000", "B-02-01").Sum(s => s.QuantityOnHand));

                screen = device.Run("answer OK", "tap Status button");
                // After Send posts everything, nothing is left waiting.
                Assert.Contains("You have 0 headers waiting for import, and 0 records", screen);
            }
        }
    }

    // A line the server cannot post stays, counted as rejected (a class of its own: the line stays unposted on its server).
    public class RejectedLineTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public RejectedLineTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void ALineTheServerCannotPostIsCountedAsRejected()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "ADM", "admin");
                // Only the hammer line is collected, so the rejection concerns that line alone.
                SendAllTests.CollectHammers(device, 1);
                // The bin is emptied before the line is sent: it can no longer be shipped from there.
                foreach (var row in server.State.Stock("ABC", "1001-HAMMER", "000", "A-01-01"))
                    row.QuantityOnHand = 0;

                var screen = device.Run("tap Submit button", "answer Yes");
                Assert.Contains("Rejected:\nQuantity 1 of 1001-HAMMER  is no longer on hand in bin A-01-01.", screen);

                screen = device.Run("answer OK", "tap Status button");
                // The rejected line no longer counts as a waiting header. It is counted as a
                // failed record.
                Assert.Contains("You have 0 headers waiting for import, and 1 record that failed", screen);
            }
        }
    }
}
