/*
 * Creates an item alias on the device and then proves it through the Inquiry screen. It also
 * checks that an alias already on file is rejected before the item prompt appears.
 */
using Xunit;

namespace Mobility.Tests
{
    // The Alias Item job from the home menu, against the server replacement's items and aliases.
    public class ItemAliasTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public ItemAliasTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void NewAliasIsPostedAndInquiryFindsTheItemByIt()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "ADM", "admin");
                // The alias is typed first and the item it points to second; Send, confirmed by
                // Yes, submits that one record.
                device.Run("tap Alias Item", "type PAINT-WHITE-GAL", "enter", "type 3003-PAINT", "enter", "tap Send");
                var screen = device.Run("answer Yes");
                Assert.Contains("Collected data was successfully submitted for 1 record(s).", screen);

                screen = device.Run("answer OK", "back", "tap Inquiry", "enter", "type PAINT-WHITE-GAL", "enter");
                Assert.Contains(" [] 3003-PAINT\n [] EXTERIOR PAINT WHITE 1 GAL\n", screen);
            }
        }

        [Fact]
        public void AliasOnFileIsRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                device.LogIn(server.Port, "ADM", "admin");
                var screen = device.Run("tap Alias Item", "type 00012345678905", "enter");
                Assert.Contains("-- alert: Error --\nAlias 00012345678905 already exists for item 1001-HAMMER.", screen);
                // No Item prompt on the screen shows the alias was refused at its own prompt,
                // before any item could be given.
                Assert.DoesNotContain("Item\n", screen);
            }
        }
    }
}
