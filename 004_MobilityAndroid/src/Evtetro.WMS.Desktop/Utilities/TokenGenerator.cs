/*
 * Builds a Base64 token from the UTF-8 bytes of "ERPCode:Password:DeviceId", read from the current
 * DeviceSettings. The colons stay even when a part is empty: an ERP code "A", an empty password
 * and device "D" encode "A::D".
 */
using System;
using System.Text;
using Evtetro.WMS.Desktop.Services;

namespace Evtetro.WMS.Desktop.Utilities
{
    public class TokenGenerator
    {
        public TokenGenerator()
        {
        }

        public string GetToken()
        {
            var erpCode = DeviceSettings.CurrentUser.ERPCode.NullToEmptyString();
            var password = DeviceSettings.CurrentUser.PasswordText.NullToEmptyString();
            var deviceId = DeviceSettings.DeviceId.NullToEmptyString();
            var concatStr = $"{erpCode}:{password}:{deviceId}";
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(concatStr));
        }
    }
}
