/*
 * Drives the Inquiry screen through a DeviceSession logged in as ADM and checks the screen text it
 * renders. The tests cover an item's warehouse total and bin list, an unknown item being refused,
 * and the bin and pallet lookups. Each test opens its own session on a new data folder, so no
 * local state carries over between tests, while the class fixture shares one server across them.
 */
using Xunit;

namespace Mobility.Tests
{
    // The Inquiry job from the home menu, against the server replacement's seed stock in warehouse 000.
    public class InquiryTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public InquiryTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Returns the screen after the first enter, where callers type an item or press enter
        /// again to move on to the bin prompt.
        /// </summary>
        string OpenInquiry(DeviceSession device)
        {
            device.LogIn(server.Port, "ADM", "admin");
            return device.Run("tap Inquiry", "enter");
        }

        [Fact]
        public void ItemShowsItsQuantityInTheWarehouseAndItsBins()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenInquiry(device);
                var screen = device.Run("type 1001-HAMMER", "enter");
                // 52 is the item's total in warehouse 000, and the bin list checked next adds up
                // to it: 40 in A-01-01 plus 12 on pallet P000001 in RECEIVING.
                Assert.Contains("Qty In Whse\n [] 52\n", screen);

                screen = device.Run("tap Lookup");
                Assert.Contains("- A-01-01 QtyOnHand: 40", screen);
                Assert.Contains("- RECEIVING Pallet: P000001\nQtyOnHand: 12", screen);
            }
        }

        [Fact]
        public void UnknownItemIsRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenInquiry(device);
                var screen = device.Run("type NO-SUCH-ITEM", "enter");
                Assert.Contains("-- alert: Error --\nInvalid item.", screen);
            }
        }

        [Fact]
        public void BinInquiryListsTheItemsInTheBinAndPalletInquiryTheItemsOnThePallet()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                OpenInquiry(device);
                var screen = device.Run("enter", "type A-01-02", "enter");
                Assert.Contains("- 2002-SCREWS Wood screws 1 in, box of 100\nQty On Hand: 120", screen);
                Assert.Contains("- 5005-GLOVES Work gloves, pair\nQty On Hand: 60\nPallet: P000002", screen);

                // Reset clears the inquiry, and the two enters skip the item and bin prompts so
                // the pallet number is typed at its own prompt.
                screen = device.Run("back", "tap Reset", "enter", "enter", "type P000001", "enter");
                Assert.Contains("- 1001-HAMMER Claw hammer 16 oz\nQty On Hand: 12\nPallet: P000001\nBin: RECEIVING", screen);
            }
        }
    }
}
