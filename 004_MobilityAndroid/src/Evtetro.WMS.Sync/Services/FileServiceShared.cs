/*
 * Hashes strings with salted PBKDF2, checks strings against those hashes, and wraps a few
 * file-system calls. Hash makes a random salt, derives a key, and packs the iteration count, salt
 * and key into one colon-separated string. ValidateHash splits that string, derives a key again
 * with the same salt and count, and compares the two with SlowEquals. The file helpers call
 * System.IO directly, and two of them catch and discard exceptions.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Evtetro.WMS.Sync.Services
{
    public class FileServiceShared : IFileServiceShared
    {
        public FileServiceShared()
        {
        }

        public string Hash(string value, int iterationCount)
        {
            // Null, empty or whitespace input is returned as it is, without hashing.
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            var rng = new RNGCryptoServiceProvider();
            byte[] salt = new byte[256];
            rng.GetBytes(salt);
            byte[] hashed = PBKDF2(value, salt, iterationCount);
            // For example, 1000 iterations gives "1000:<salt base64>:<key base64>", where both the
            // salt and the key are 256 bytes.
            return $"{iterationCount}:{Convert.ToBase64String(salt)}:{Convert.ToBase64String(hashed)}";
        }

        private byte[] PBKDF2(string value, byte[] salt, int iterations, int outputBytes = 256)
        {
            var pbkdf2 = new Rfc2898DeriveBytes(value, salt);
            pbkdf2.IterationCount = iterations;
            return pbkdf2.GetBytes(outputBytes);
        }

        public bool ValidateHash(string value, string goodHash)
        {
            char[] delimiter = { ':' };
            // A string without three colon-separated parts makes the indexing below throw, and a
            // non-numeric first part makes int.Parse throw.
            string[] split = goodHash.Split(delimiter);
            var iterations = int.Parse(split[0]);
            var salt = Convert.FromBase64String(split[1]);
            var hash = Convert.FromBase64String(split[2]);
            // The output length is taken from the stored hash, so both arrays are the same size.
            var testHash = PBKDF2(value, salt, iterations, hash.Length);
            return SlowEquals(hash, testHash);
        }

        private bool SlowEquals(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            // The lengths are equal at this point, so diff starts at zero; OR-ing each byte XOR
            // keeps the loop going past the first mismatch.
            uint diff = (uint)(a.Length ^ b.Length);
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= (uint)(a[i] ^ b[i]);
            }

            return diff == 0;
        }

        public string PrependPersonalFolder(string entry)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), entry);
        }

        public bool FileExists(string file)
        {
            return File.Exists(file);
        }

        public bool FileDelete(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception)
            {
                // Not deleted
            }

            // Returns true if the file still exists after the attempt, so false means it was
            // deleted or was never there.
            return FileExists(file);
        }

        public bool FileHasSize(string file)
        {
            try
            {
                if (FileExists(file))
                {
                    return new FileInfo(file).Length > 0;
                }
            }
            catch (Exception)
            {
                // Problem getting length
            }
            return false;
        }
    }
}
