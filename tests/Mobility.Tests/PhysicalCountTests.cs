/*
 * Counts items against the server's count freeze from the device and checks, after Send, that each
 * count replaces the quantity of its bin and lot. OnHand reads only rows off any pallet. One test
 * counts as ADM. The other counts as CLK, who may not add entries outside the freeze, so the
 * freeze limits what that user can count.
 */
using System;
using System.Linq;
using Xunit;

namespace Mobility.Tests
{
    // The Physical Count job (count by item) from the home menu, against the server replacement's count freeze of warehouse 000.
    public class PhysicalCountTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public PhysicalCountTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Only rows with an empty PalletID are summed, so pallet stock in the same bin is not
        /// compared with the count.
        /// </summary>
        decimal OnHand(string item, string bin, string lot) =>
            server.State.Stock("ABC", item, "000", bin).Where(s => s.LotSerialNo == lot && s.PalletID == "").Sum(s => s.QuantityOnHand);

        [Fact]
        public void CountsAfterALotBecomeTheQuantityOfTheBinAndACountDeletedInTheReviewIsNot()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screws = OnHand("2002-SCREWS", "A-01-02", "");
                device.LogIn(server.Port, "ADM", "admin");
                device.Run("tap Physical Count", "enter", "type 3003-PAINT", "enter", "enter", "type B-02-01", "enter", "type L2402", "enter", "type 6", "enter");
                // The count of 37 replaces what was on hand in A-01-01 rather than adding to it,
                // which the assert of exactly 37 checks.
                device.Run("type 1001-HAMMER", "enter", "enter", "type A-01-01", "enter", "type 37", "enter");
                device.Run("type 2002-SCREWS", "enter", "enter", "type A-01-02", "enter", "type 99", "enter");
                // The screws' line is deleted in the review, so their bin keeps the quantity read
                // before the test.
                var screen = device.Run("tap More", "tap Review", "tap 2002-SCREWS", "tap More", "tap Item");
                Assert.Contains("Item 2002-SCREWS has been removed.", screen);

                screen = device.Run("answer OK", "back", "back", "tap Send", "answer Yes");
                Assert.Contains("Collected data was sent to be imported.", screen);
                Assert.Equal(6, OnHand("3003-PAINT", "B-02-01", "L2402"));
                Assert.Equal(37, OnHand("1001-HAMMER", "A-01-01", ""));
                Assert.Equal(screws, OnHand("2002-SCREWS", "A-01-02", ""));
                // Sending also stamps today's date, as yyyy-MM-dd, on the item's warehouse record
                // as LastPhysicalCountDate.
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), server.State.ItemWarehouses.First(w => w.ItemCode == "3003-PAINT" && w.WarehouseCode == "000").More["LastPhysicalCountDate"].GetString());
            }
        }

        [Fact]
        public void ItemAndLotOutsideTheFreezeAreRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "CLK", "clerk");
                // CLK cannot add items to the freeze, so an item outside it is refused at the item
                // prompt.
                var screen = device.Run("tap Physical Count", "type 2002-SCREWS", "enter");
                Assert.Contains("Item '2002-SCREWS' not found in Freeze and User does not have permissions to add.", screen);

                screen = device.Run("answer OK", "tap Item", "type 3003-PAINT", "enter", "type B-02-01", "enter", "type L9999", "enter");
                Assert.Contains("Lot not found in Freeze and User does not have permissions to add.", screen);

                // The lot that is in the freeze is then taken.
                screen = device.Run("answer OK", "tap Lot", "type L2402", "enter");
                // The screen moving on to an empty Quantity prompt shows that lot L2402 was
                // accepted.
                Assert.Contains("Lot\n [] L2402\nQuantity\n*[]", screen);
            }
        }
    }
}
