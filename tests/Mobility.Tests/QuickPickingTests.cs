/*
 * Picks seed sales orders on the device into warehouse 000's staging bin. It then checks the
 * server's order line and the stock of the source and staging bins. OpenOrder waits until the
 * warehouse prompt shows 000, accepts it and the next prompt with enter, then submits the order
 * number.
 */
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The Quick Picking job from the home menu: seed sales orders picked in warehouse 000 to its staging bin SHIPPING.
    public class QuickPickingTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public QuickPickingTests(ServerFixture server)
        {
            this.server = server;
        }

        string OpenOrder(DeviceSession device, string order)
        {
            device.LogIn(server.Port, "ADM", "admin");
            device.Run("tap Quick Picking");
            device.WaitFor("Warehouse\n*[] 000");
            return device.Run("enter", "enter", "type " + order, "enter");
        }

        /// <summary>
        /// Hammer stock of one bin in warehouse 000, summed over all its rows.
        /// </summary>
        decimal OnHand(string bin) => server.State.Stock("ABC", "1001-HAMMER", "000", bin).Sum(s => s.QuantityOnHand);

        [Fact]
        public void PicksMoveFromTheirBinToTheStagingBin()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // Both bins are read before picking, so picking 2 must take 2 from A-01-01 and add
                // 2 to SHIPPING.
                decimal bin = OnHand("A-01-01"), staging = OnHand("SHIPPING");
                OpenOrder(device, "0000201");
                device.Run("type 1001-HAMMER", "enter", "enter", "type 2", "enter");
                var screen = device.Run("tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                Assert.Equal(2, server.State.FindSO("ABC", "0000201").Items.Single(l => l.LineKey == "000001").QuantityPicked);
                Assert.Equal(bin - 2, OnHand("A-01-01"));
                Assert.Equal(staging + 2, OnHand("SHIPPING"));
            }
        }

        [Fact]
        public void OrderOfAnotherWarehouseAndMoreThanOrderedAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenOrder(device, "0000203");
                var screen = device.Run("type 1001-HAMMER", "enter");
                // Order 0000203 ships the hammer from warehouse 001, so picking it in 000 is
                // refused at the item prompt.
                Assert.Contains("-- alert: Error --\nSales Order 0000203 ships 1001-HAMMER from warehouse 001, not 000.", screen);

                // Picking 7 of the 6 ordered raises a question; after the Yes, the screen names
                // the 6 ordered.
                screen = device.Run("answer OK", "tap SO #", "type 0000201", "enter", "type 1001-HAMMER", "enter", "enter", "type 7", "enter", "answer Yes");
                Assert.Contains("of 1001-HAMMER is more than the 6 ordered on Sales Order 0000201.", screen);
            }
        }
    }
}
