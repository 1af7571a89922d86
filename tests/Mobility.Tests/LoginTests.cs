/*
 * Logs the seed users in through DeviceSession.LogIn and checks what the home menu shows for a
 * profile, or that a wrong password stops at the Login screen's message.
 */
using Xunit;

namespace Mobility.Tests
{
    // The Login job from the launcher, against the server replacement's seed users.
    public class LoginTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture server;

        public LoginTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void UserWithPasswordReachesTheHomeMenuOfTheProfile()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = device.LogIn(server.Port, "CLK", "clerk");

                Assert.Contains("== Mobility ==", screen);
                Assert.Contains("(Inquiry)", screen);
                Assert.Contains("(Physical Count)", screen);
                // A job outside the clerk's profile stays listed on the menu but is rendered
                // disabled.
                Assert.Contains("(Shipping unavailable) disabled", screen);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = device.LogIn(server.Port, "ADM", "wrong");

                // LogIn returns this alert screen, because its last wait also stops on an alert.
                Assert.Contains("Password or UserId is not valid.", screen);
                Assert.DoesNotContain("(Inquiry)", screen);
            }
        }
    }
}
