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

        string LogIn(DeviceSession device, string user, string password)
        {
            device.Run("answer OK", "type 127.0.0.1", "enter", "type " + server.Port, "enter", "wait 2000");
            return device.Run("tap Log In Button, Enabled", "wait 1000", "type " + user, "enter", "type " + password, "enter", "wait 2000");
        }

        [Fact]
        public void UserWithPasswordReachesTheHomeMenuOfTheProfile()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = LogIn(device, "CLK", "clerk");

                Assert.Contains("== Mobility ==", screen);
                Assert.Contains("(Inquiry)", screen);
                Assert.Contains("(Physical Count)", screen);
                Assert.Contains("(Shipping unavailable) disabled", screen);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var device = new DeviceSession(DeviceSession.NewDataFolder()))
            {
                var screen = LogIn(device, "ADM", "wrong");

                Assert.Contains("Password or UserId is not valid.", screen);
                Assert.DoesNotContain("(Inquiry)", screen);
            }
        }
    }
}
