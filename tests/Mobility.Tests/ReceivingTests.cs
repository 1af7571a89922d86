/*
 * Receives purchase orders on the device and checks the server's stock and print log after Send.
 * OpenOrder types receipt 00001 and then the order number. Each test enters lines, edits or
 * deletes them in the review, and sends. Stock is compared before and after, and each serial
 * received must end up with 1 on hand.
 */
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The Receiving job (purchase order receipt) from the home menu, against the server replacement's seed PO 0000101.
    public class ReceivingTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public ReceivingTests(ServerFixture server)
        {
            this.server = server;
        }

        string OpenOrder(DeviceSession device, string order)
        {
            device.LogIn(server.Port, "ADM", "admin");
            return device.Run("tap Receiving", "type 00001", "enter", "type " + order, "enter");
        }

        /// <summary>
        /// The lot defaults to empty, so a non-lot item sums only its rows without a lot or serial.
        /// </summary>
        decimal OnHand(string item, string bin, string lot = "") =>
            server.State.Stock("ABC", item, "000", bin).Where(s => s.LotSerialNo == lot).Sum(s => s.QuantityOnHand);

        [Fact]
        public void ReceiptIsSentWithItsLabelsAndALineDeletedInTheReviewIsNot()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var hammers = OnHand("1001-HAMMER", "A-01-01");
                OpenOrder(device, "0000101");
                device.Run("type 1001-HAMMER", "enter", "enter", "type 4", "enter");
                // Printing 2 labels for the receipt adds a job with TranType PO and LabelsQty 2 to
                // the server's print log.
                var screen = device.Run("tap Print", "type 2", "enter");
                Assert.Contains(server.State.PrintLog, job => job.TranType == "PO" && job.LabelsQty == 2);

                device.Run("type 4004-DRILL", "enter", "type SN2001", "enter");
                // Typing the hammer at the review's Item prompt brings up its line, which shows
                // bin A-01-01 and quantity 4.
                screen = device.Run("tap More", "tap Review", "tap 4004-DRILL", "tap Item", "type 1001-HAMMER", "enter");
                Assert.Contains("Bin\n [] A-01-01\nQuantity\n [] 4", screen);
                // This deletes only the drill line, so serial SN2001 is not received, which the
                // zero on hand at the end confirms.
                screen = device.Run("tap Item", "type 4004-DRILL", "enter", "tap More", "tap This");
                Assert.Contains("Item 4004-DRILL has been removed.", screen);

                screen = device.Run("answer OK", "back", "tap More", "tap Send", "answer Yes", "back");
                Assert.Contains("Collected data was sent to be imported.", screen);
                // The 4 hammers, taken in the default unit by enter, add exactly 4 to A-01-01.
                Assert.Equal(hammers + 4, OnHand("1001-HAMMER", "A-01-01"));
                Assert.Equal(0, OnHand("4004-DRILL", "B-02-02", "SN2001"));
            }
        }

        [Fact]
        public void UnknownOrderAndItemNotOnTheOrderAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = OpenOrder(device, "9999999");
                Assert.Contains("-- alert: Error --\nPurchase Order 9999999 not found.", screen);

                // The alert leaves the order prompt active, so the valid order is typed without
                // tapping it first.
                screen = device.Run("answer OK", "type 0000101", "enter", "type 5005-GLOVES", "enter");
                Assert.Contains("-- alert: Error --\nItem 5005-GLOVES is not on Purchase Order 0000101.", screen);
            }
        }

        [Fact]
        public void SerialOnHandIsRefusedAndTheOrderedSerialsBringTheItemPromptBack()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenOrder(device, "0000101");
                var screen = device.Run("type 4004-DRILL", "enter", "type SN1001", "enter");
                // SN1001 is already on hand, so the drill's serial prompt rejects it.
                Assert.Contains("-- alert: Error --\nSerial already exists!", screen);

                // Three ordered: the third serial returns to the Item prompt.
                screen = device.Run("answer OK", "tap Serial", "type SN3001", "enter", "type SN3002", "enter");
                Assert.Contains("Qty Scanned\n [] 2", screen);
                screen = device.Run("type SN3003", "enter");
                Assert.Contains("Item\n*[]", screen);
                device.Run("tap More", "tap Send", "answer Yes", "back");
                // Each received serial counts 1 on hand; SN3003 in B-02-02 is the one checked.
                Assert.Equal(1, OnHand("4004-DRILL", "B-02-02", "SN3003"));
            }
        }
    }
}
