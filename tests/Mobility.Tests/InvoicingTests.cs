/*
 * Invoices seed sales orders from the device and reads the results back from the server state: the
 * order's invoice number, its shipped quantity and the lot's stock. OpenOrder logs in and waits
 * for the SO # prompt before typing, so the order number is not typed before the Invoicing screen
 * is showing.
 */
using System.Linq;
using WmsServer;
using Xunit;

namespace Mobility.Tests
{
    // The Invoicing job from the home menu, against the server replacement's seed sales orders.
    public class InvoicingTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public InvoicingTests(ServerFixture server)
        {
            this.server = server;
        }

        string OpenOrder(DeviceSession device, string order)
        {
            device.LogIn(server.Port, "ADM", "admin");
            device.Run("tap Invoicing");
            device.WaitFor("SO #\n*[]");
            return device.Run("type " + order, "enter");
        }

        [Fact]
        public void CollectedLotIsInvoiced()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // Stock of lot L2402 in bin B-02-01 before invoicing; shipping 2 must lower it by
                // exactly 2.
                var paint = server.State.Stock("ABC", "3003-PAINT", "000", "B-02-01", "L2402").Sum(s => s.QuantityOnHand);
                OpenOrder(device, "0000202");
                // Item, default unit by enter, lot L2402 with its expiry date, then quantity 2 for
                // the order's first line.
                device.Run("type 3003-PAINT", "enter", "enter", "type L2402", "enter", "type 12/31/2027", "enter", "type 2", "enter");
                var screen = device.Run("tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                var order = server.State.FindSO("ABC", "0000202");
                Assert.False(string.IsNullOrEmpty(order.More.Str("CurrentInvoiceNo")));
                Assert.Equal(2, order.Items.Single(l => l.LineKey == "000001").QuantityShipped);
                Assert.Equal(paint - 2, server.State.Stock("ABC", "3003-PAINT", "000", "B-02-01", "L2402").Sum(s => s.QuantityOnHand));
            }
        }

        [Fact]
        public void UnknownOrderAndItemNotOnTheOrderAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = OpenOrder(device, "9999999");
                Assert.Contains("-- alert: Error --\nSales Order 9999999 not found.", screen);

                // Tapping SO # returns to the order prompt after the alert; 0000201 is accepted,
                // but 5005-GLOVES is not one of its items.
                screen = device.Run("answer OK", "tap SO #", "type 0000201", "enter", "type 5005-GLOVES", "enter");
                Assert.Contains("-- alert: Error --\nItem 5005-GLOVES is not on Sales Order 0000201.", screen);
            }
        }
    }
}
