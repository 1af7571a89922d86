/*
 * Logs in, opens Transfers, and moves an item out of a bin in warehouse 000. It moves it either to
 * another bin there or into warehouse 001. After Send, it checks stock on the shared server.
 * OpenMove fills the batch, destination warehouse, item and source bin. Each test then types the
 * rest and compares on-hand from before and after.
 */
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The Transfers job from the home menu, bin to bin in the server replacement's warehouse 000 and from 000 to 001.
    public class TransfersTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public TransfersTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Types batch 00001, then the destination warehouse, the item and the source bin. An enter
        /// with nothing typed accepts what the prompt offers. warehouseTo defaults to 000, which
        /// makes a bin-to-bin move.
        /// </summary>
        string OpenMove(DeviceSession device, string item, string binFrom, string warehouseTo = "000")
        {
            device.LogIn(server.Port, "ADM", "admin");
            device.Run("tap Transfers");
            device.WaitFor("Batch #\n*[]");
            return device.Run("type 00001", "enter", "enter", "type " + warehouseTo, "enter", "type " + item, "enter", "enter", "type " + binFrom, "enter");
        }

        /// <summary>
        /// Counts only warehouse 000, for one bin and one lot.
        /// </summary>
        decimal OnHand(string item, string bin, string lot) =>
            server.State.Stock("ABC", item, "000", bin).Where(s => s.LotSerialNo == lot).Sum(s => s.QuantityOnHand);

        [Fact]
        public void LotMovesOnlyItsQuantityFromOneBinToTheOther()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // Also captures lot L2402 in the source bin, which should not change. That shows
                // only L2401 moves.
                decimal from = OnHand("3003-PAINT", "B-02-01", "L2401"), other = OnHand("3003-PAINT", "B-02-01", "L2402"), to = OnHand("3003-PAINT", "A-01-01", "L2401");
                OpenMove(device, "3003-PAINT", "B-02-01");
                device.Run("type A-01-01", "enter", "type L2401", "enter", "type 12/31/2027", "enter", "type 4", "enter");
                var screen = device.Run("tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                Assert.Equal(from - 4, OnHand("3003-PAINT", "B-02-01", "L2401"));
                Assert.Equal(to + 4, OnHand("3003-PAINT", "A-01-01", "L2401"));
                Assert.Equal(other, OnHand("3003-PAINT", "B-02-01", "L2402"));
            }
        }

        [Fact]
        public void WarehouseMoveOutOfPalletStockLeavesNoLineBelowZero()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                // The destination is totalled over every bin of warehouse 001 because no bin is
                // given.
                decimal from = OnHand("5005-GLOVES", "A-01-02", ""), to = server.State.Stock("ABC", "5005-GLOVES", "001").Sum(s => s.QuantityOnHand);
                OpenMove(device, "5005-GLOVES", "A-01-02", "001");
                var screen = device.Run("type 24", "enter", "tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                Assert.Equal(from - 24, OnHand("5005-GLOVES", "A-01-02", ""));
                Assert.Equal(to + 24, server.State.Stock("ABC", "5005-GLOVES", "001").Sum(s => s.QuantityOnHand));
                // Taking 24 from A-01-02 must not leave any warehouse 000 stock row below zero.
                Assert.DoesNotContain(server.State.Stock("ABC", "5005-GLOVES", "000"), s => s.QuantityOnHand < 0);
            }
        }

        [Fact]
        public void BinOutsideTheWarehouseAndMoreThanAvailableAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenMove(device, "1001-HAMMER", "A-01-01");
                var screen = device.Run("type Z-99-99", "enter");
                Assert.Contains("-- alert: Error --\nBin Z-99-99 is not valid in warehouse 000.", screen);

                // Tap Bin To goes back to the destination bin so that a valid bin can be entered.
                // 999 is then refused.
                screen = device.Run("answer OK", "tap Bin To", "type B-02-02", "enter", "type 999", "enter");
                // Only the start of the message is checked, because the available count depends on
                // the current stock.
                Assert.Contains("You are trying to transfer 999 items, but there are only", screen);
            }
        }
    }
}
