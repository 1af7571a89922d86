namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// The login's password check: the PBKDF2 hash test of DeviceSettings.
    /// </summary>
    public static class HashValidator
    {
        /// <summary>
        /// Forwards to DeviceSettings.ValidateHash and returns its result unchanged.
        /// </summary>
        public static bool ValidateHash(string value, string goodHash)
        {
            return DeviceSettings.ValidateHash(value, goodHash);
        }
    }
}
