/*
 * Logs in, opens Shipping for a seed order and collects lines into boxes. It then sends them and
 * checks the shipped quantities and the stock on the shared server. OpenOrder brings each test to
 * the order's first prompt. Shipped and OnHand read the server state directly, so a test can
 * compare values from before and after Send.
 */
using System.Linq;
using WmsServer;
using Xunit;

namespace Mobility.Tests
{
    // The Shipping (packing) job from the home menu, against the server replacement's seed sales orders 0000201 and 0000202.
    public class ShippingTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public ShippingTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Types shipper ADM and then the order number. It returns the screen shown right after the
        /// order is entered, so a test can see an alert there.
        /// </summary>
        string OpenOrder(DeviceSession device, string order)
        {
            device.LogIn(server.Port, "ADM", "admin");
            device.Run("tap Shipping");
            device.WaitFor("Shipper ID\n*[]");
            return device.Run("type ADM", "enter", "type " + order, "enter");
        }

        /// <summary>
        /// Gets QuantityShipped for the order line with this line key in company ABC. Single throws
        /// if the key is missing or appears twice.
        /// </summary>
        decimal Shipped(string order, string line) => server.State.FindSO("ABC", order).Items.Single(l => l.LineKey == line).QuantityShipped;

        /// <summary>
        /// Adds up on-hand for one lot in one bin of warehouse 000. An empty lot string selects
        /// rows stored with an empty lot.
        /// </summary>
        decimal OnHand(string item, string bin, string lot) =>
            server.State.Stock("ABC", item, "000", bin).Where(s => s.LotSerialNo == lot).Sum(s => s.QuantityOnHand);

        [Fact]
        public void LotAndSerialArePackedIntoABoxAndShipped()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // Stock is read before the test because the fixture's server is shared, so the
                // check is made as a difference.
                var paint = OnHand("3003-PAINT", "B-02-01", "L2401");
                OpenOrder(device, "0000202");
                device.Run("enter", "type 3003-PAINT", "enter", "enter", "type L2401", "enter", "type 12/31/2027", "enter", "type 3", "enter");
                // No quantity is typed for the serial-tracked drill, and its line ships 1.
                device.Run("type 4004-DRILL", "enter", "enter", "type SN1002", "enter");
                // Paint is short of its order: the short-order list is passed by.
                var screen = device.Run("tap Send", "answer Yes", "tap No");
                Assert.Contains("data was sent to be imported.", screen);
                Assert.Equal(3, Shipped("0000202", "000001"));
                Assert.Equal(1, Shipped("0000202", "000002"));
                Assert.Equal(paint - 3, OnHand("3003-PAINT", "B-02-01", "L2401"));
                // After the send, serial SN1002 has nothing left on hand in its bin.
                Assert.Equal(0, OnHand("4004-DRILL", "B-02-02", "SN1002"));
            }
        }

        [Fact]
        public void ALineMovedToAnotherBoxInTheReviewIsShippedAndADeletedOneIsNot()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenOrder(device, "0000201");
                device.Run("enter", "type 1001-HAMMER", "enter", "enter", "type 2", "enter", "type 2002-SCREWS", "enter", "enter", "type 3", "enter");
                // In the review, the screws line is deleted and the hammer line is later moved to
                // box 0002. The send then shows that only the hammer line ships.
                var screen = device.Run("tap More", "tap Review", "tap 2002-SCREWS", "tap More", "tap This");
                Assert.Contains("Item 2002-SCREWS has been removed.", screen);

                screen = device.Run("answer OK", "tap 1001-HAMMER", "tap Box", "type 0002", "enter", "answer Yes");
                Assert.Contains("The box was successfully changed to 0002", screen);
                // The box change already shows in the server's Collected line before Send, which
                // means the change was sent to the server.
                Assert.Equal("0002", server.State.Collected.Single(l => l.More.Str("ItemCode") == "1001-HAMMER").More.Str("PackageNo"));

                device.Run("answer OK", "back", "tap Send", "answer Yes", "tap No");
                Assert.Equal(2, Shipped("0000201", "000001"));
                // The deleted screws line ships nothing.
                Assert.Equal(0, Shipped("0000201", "000002"));
            }
        }

        [Fact]
        public void AnItemTypedIntoTheReviewIsShownAndDeleted()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenOrder(device, "0000201");
                device.Run("enter", "type 1001-HAMMER", "enter", "enter", "type 2", "enter");
                var screen = device.Run("tap More", "tap Review", "back", "type 1001-HAMMER", "enter");
                // Box 0001 is the box the hammer line was collected into.
                Assert.Contains("Box\n [] 0001\nQuantity\n [] 2", screen);
                screen = device.Run("tap More", "tap This");
                Assert.Contains("Item 1001-HAMMER has been removed.", screen);
            }
        }

        [Fact]
        public void UnknownOrderItemNotOnTheOrderAndMoreThanOrderedAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = OpenOrder(device, "9999999");
                Assert.Contains("-- alert: Server Error --\nSales Order 9999999 not found.", screen);

                // After OK, the same prompt takes a valid order number. The item is then checked
                // against that order.
                screen = device.Run("answer OK", "type 0000201", "enter", "enter", "type 5005-GLOVES", "enter");
                Assert.Contains("-- alert: Error --\nItem 5005-GLOVES is not on Sales Order 0000201.", screen);

                // 7 is more than the order line asks for, so it is refused.
                screen = device.Run("answer OK", "type 1001-HAMMER", "enter", "enter", "type 7", "enter");
                Assert.Contains("Shipping quantity cannot be greater than quantity on the order for this line item.", screen);
            }
        }
    }
}
