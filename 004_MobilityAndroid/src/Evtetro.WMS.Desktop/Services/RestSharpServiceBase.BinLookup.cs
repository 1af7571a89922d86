/*
 * Wraps the bin lookup post so the caller can choose whether a server error is shown. The call
 * goes to the overload without that flag, and the response is returned unchanged either way.
 */
namespace Evtetro.WMS.Desktop.Services
{
    using Evtetro.WMS.Desktop.DataAccess;
    using System.Threading.Tasks;

    public partial class RestSharpServiceBase
    {
        /// <summary>
        /// Posts a bin lookup and, when asked, shows the server's error to the user.
        /// </summary>
        public static async Task<Lookup<BinLookup>> PostJsonBinLookupAsync(string callUrl, object value, bool showErrorMessage, string message = "", bool lockScreen = true, int timeout = 45)
        {
            Lookup<BinLookup> response = await PostJsonBinLookupAsync(callUrl, value, message, lockScreen, timeout);
            // A null response, or one with an empty ErrorDescription, shows nothing.
            if (showErrorMessage && response != null && !string.IsNullOrEmpty(response.ErrorDescription))
            {
                await DesktopClient.ShowMessageBoxAsync("Error", response.ErrorDescription);
            }

            return response;
        }
    }
}
