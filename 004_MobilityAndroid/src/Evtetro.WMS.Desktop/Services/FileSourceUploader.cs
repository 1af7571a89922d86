/*
 * Sends a byte array as the body of a POST with product, basic-authorization and file-name
 * headers, and reads the reply as a UTF-8 JSON ResponseSet. Any exception, including a failed
 * request or unreadable JSON, comes back as a ResponseSet with BooleanValue false and the
 * exception message instead of being thrown.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;

namespace Evtetro.WMS.Desktop.Services
{
    /// <summary>
    /// Posts a file's bytes to a server url (log files, speed test) and returns the server's answer.
    /// </summary>
    public static class FileSourceUploader
    {
        public static ResponseSet UploadFileToRemoteUrl(string url, string fileName, string deviceId, byte[] content)
        {
            var result = new ResponseSet();
            try
            {
                // The device ID is joined with "?" or "&" depending on whether the url already has
                // a query: "upload" becomes "upload?deviceId=…", and "upload?a=1" becomes
                // "upload?a=1&deviceId=…".
                var address = $"{url}{(url.Contains("?") ? "&" : "?")}deviceId={deviceId.ToUrlFriendly()}";
                using (var web = new WebClient())
                {
                    web.Headers.Add("Product", "Mobility");
                    web.Headers.Add(HttpRequestHeader.Authorization, $"Basic {new TokenGenerator().GetToken()}");
                    web.Headers.Add("FileName", fileName.NullToEmptyString());
                    var answer = web.UploadData(address, "POST", content ?? new byte[0]);
                    // A reply that deserializes to null keeps the default ResponseSet made above.
                    result = JsonConvert.DeserializeObject<ResponseSet>(Encoding.UTF8.GetString(answer)) ?? result;
                }
            }
            catch (Exception ex)
            {
                result.BooleanValue = false;
                result.ErrorDescription = ex.Message;
            }
            return result;
        }
    }
}
