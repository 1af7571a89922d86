/*
 * Posts inventory receipts from the device and checks the server's stock through OnHand after
 * Send. Each test logs in on a fresh data folder and opens receipt 00001 through OpenReceipt. It
 * then types item, unit, bin, lot or serial and quantity in the order the screen asks. Quantities
 * are compared as before-and-after differences, so stock left by earlier tests on the shared
 * server does not matter.
 */
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The Receipts job (inventory receipt) from the home menu, into the server replacement's warehouse 000.
    public class InventoryReceiptTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public InventoryReceiptTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The first enter submits receipt number 00001 and the second accepts the next prompt's
        /// default, which leaves the screen at the item prompt.
        /// </summary>
        string OpenReceipt(DeviceSession device)
        {
            device.LogIn(server.Port, "ADM", "admin");
            return device.Run("tap Receipts", "type 00001", "enter", "enter");
        }

        /// <summary>
        /// Sums on-hand over the item's stock rows in warehouse 000 and the bin that carry exactly
        /// this lot or serial; an empty string selects the rows without one.
        /// </summary>
        decimal OnHand(string item, string bin, string lot) =>
            server.State.Stock("ABC", item, "000", bin).Where(s => s.LotSerialNo == lot).Sum(s => s.QuantityOnHand);

        [Fact]
        public void LotAndOtherUnitReceiptsAreSentAndASerialDeletedInTheReviewIsNot()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screws = OnHand("2002-SCREWS", "A-01-01", "");
                var gloves = OnHand("5005-GLOVES", "A-01-01", "");
                OpenReceipt(device);
                // The second enter accepts the default unit, and the later assert expects these 2
                // to count as 8 on hand.
                device.Run("type 3003-PAINT", "enter", "enter", "type B-02-01", "enter", "type L2404", "enter", "type 06/30/2028", "enter", "type 2", "enter");
                // The standard unit BOX, not the purchase unit CASE of 24.
                device.Run("type 2002-SCREWS", "enter", "type BOX", "enter", "type A-01-01", "enter", "type 15", "enter");
                // Its default unit DOZ of 12 is both the sales and the purchase unit.
                device.Run("type 5005-GLOVES", "enter", "enter", "type A-01-01", "enter", "type 3", "enter");
                // A serial item takes one serial per scan, so Qty Scanned counts the serials
                // entered so far.
                var screen = device.Run("type 4004-DRILL", "enter", "type B-02-02", "enter", "type SN2002", "enter");
                Assert.Contains("Qty Scanned\n [] 1\n", screen);
                // SN1002 is refused because that serial is already on hand.
                screen = device.Run("type SN1002", "enter");
                Assert.Contains("-- alert: Error --\nSerial already exists!", screen);

                // Deleting the serial in the review keeps SN2002 out of what Send posts, which the
                // last assert confirms with zero on hand.
                screen = device.Run("answer OK", "tap Review", "tap 4004-DRILL", "tap More", "tap Serial");
                Assert.Contains("Serial SN2002 for item 4004-DRILL has been removed.", screen);

                screen = device.Run("answer OK", "back", "back", "tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                Assert.Equal(8, OnHand("3003-PAINT", "B-02-01", "L2404"));
                Assert.Equal(screws + 15, OnHand("2002-SCREWS", "A-01-01", ""));
                // 3 dozen of 12 gives 36 pieces, while the 15 screws were entered in BOX, their
                // standard unit, and add exactly 15.
                Assert.Equal(gloves + 36, OnHand("5005-GLOVES", "A-01-01", ""));
                Assert.Equal(0, OnHand("4004-DRILL", "B-02-02", "SN2002"));
            }
        }

        [Fact]
        public void UnknownItemIsRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenReceipt(device);
                var screen = device.Run("type NO-SUCH-ITEM", "enter");
                Assert.Contains("The data entered is not an Item or Alias item in your database.", screen);
            }
        }
    }
}
