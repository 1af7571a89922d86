/*
 * Checks FileServiceShared's ValidateHash against a hash computed outside .NET and against the
 * output of its own Hash method.
 */
using Evtetro.WMS.Sync.Services;
using Xunit;

namespace Mobility.Tests
{
    // The PBKDF2 password check of FileServiceShared ("iterations:salt:hash", Base64, HMAC-SHA1).
    public class PasswordHashTests
    {
        // Made outside .NET: Python hashlib.pbkdf2_hmac("sha1", b"Sesame1", bytes(range(1, 17)), 1000, 32).
        const string StoredHash = "1000:AQIDBAUGBwgJCgsMDQ4PEA==:OdxPQ0JcU0u616hdbbWI8rh226pP/579dhyUdW6iiKs=";

        [Fact]
        public void StoredHashAcceptsOnlyItsPassword()
        {
            var files = new FileServiceShared();
            Assert.True(files.ValidateHash("Sesame1", StoredHash));
            // The same password with different letter case must fail.
            Assert.False(files.ValidateHash("sesame1", StoredHash));
        }

        [Fact]
        public void HashMadeByTheAppValidatesWithASaltOfItsOwn()
        {
            var files = new FileServiceShared();
            // Hash writes the iteration count first, and its salt makes two hashes of one password
            // differ; each still validates against the password it was made from.
            string hash = files.Hash("Sesame1", 1000);
            Assert.StartsWith("1000:", hash);
            Assert.NotEqual(hash, files.Hash("Sesame1", 1000));
            Assert.True(files.ValidateHash("Sesame1", hash));
            Assert.False(files.ValidateHash("Sesame2", hash));
        }
    }
}
