/*
 * Routes the client's server calls. The public Get and Post overloads fold their legacy parameters
 * into one timeout and one compression mode and call CallAsync, which may lock the screen, calls
 * CallServerAsync, logs failures and turns the response into T. CallServerAsync builds the api
 * path, switches it to the relay form when IsRelayed is set, and stores any session-id header it
 * receives in Settings. ServerCall supplies the HTTP method, the JSON body and the base address
 * from Settings, and when not in live mode passes the request to MapOfflineAsync instead of
 * sending it.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Evtetro.Common;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Services;
using RestSharp;
using RestSharp.Serialization.Json;

namespace Evtetro.WMS.Desktop
{
    public partial class DesktopClient
    {
        // Server calls go to https://{Server}:{Port}/api/{callUrl} with the app's standard headers (RestSharpServiceBase).
        // A status message is shown on a locked screen while lockScreen is set; timeouts are in seconds.
        // useGZip, secs2wait, cmode, compressionMethod, timeoutSeconds and connectionTimeout are the names older callers
        // use for the compression and the timeout; useServerTime, asyncCall and localOnlyIndicatorMessage change nothing online.

        public static Task<T> GetJsonAsync<T>(string callUrl, string statusMessage = "", bool lockScreen = false, int timeout = 45,
            CompressionRequestMode compression = CompressionRequestMode.IncommingPackages, bool useServerTime = false, bool asyncCall = false,
            int connectionTimeout = 0, bool useGZip = false, int secs2wait = 0, CompressionRequestMode? cmode = null, CompressionRequestMode? compressionMethod = null)
        {
            // Timeout order is connectionTimeout, then secs2wait, each only when positive, else
            // timeout: timeout 45, secs2wait 120 and connectionTimeout 0 give 120 s. For
            // compression, useGZip forces IncommingPackages; otherwise cmode, then
            // compressionMethod, then compression.
            return CallAsync<T>(callUrl, Method.GET, null, statusMessage, lockScreen, connectionTimeout > 0 ? connectionTimeout : secs2wait > 0 ? secs2wait : timeout,
                useGZip ? CompressionRequestMode.IncommingPackages : cmode ?? compressionMethod ?? compression);
        }

        public static Task<ResponseSet> GetJsonAsync(string callUrl, string statusMessage = "")
        {
            // A statusMessage alone shows nothing, because CallAsync displays it only when
            // lockScreen is also set.
            return GetJsonAsync<ResponseSet>(callUrl, statusMessage);
        }

        public static Task<ResponseSet> GetJsonResponseAsync(string callUrl, string statusMessage = "", bool lockScreen = false, int timeout = 45,
            CompressionRequestMode compression = CompressionRequestMode.IncommingPackages)
        {
            // Same as GetJsonAsync<ResponseSet> without the legacy parameters.
            return CallAsync<ResponseSet>(callUrl, Method.GET, null, statusMessage, lockScreen, timeout, compression);
        }

        public static Task<T> PostJsonAsync<T>(string callUrl, object value, string statusMessage = "", bool lockScreen = false, int timeout = 45,
            CompressionRequestMode compression = CompressionRequestMode.IncommingPackages, int timeoutSeconds = 0)
        {
            // A positive timeoutSeconds overrides timeout; value becomes the JSON body.
            return CallAsync<T>(callUrl, Method.POST, value, statusMessage, lockScreen, timeoutSeconds > 0 ? timeoutSeconds : timeout, compression);
        }

        public static Task<ResponseSet> PostJsonResponseSetAsync(string callUrl, object value, string statusMessage = "", bool lockScreen = false, int timeout = 45,
            CompressionRequestMode compression = CompressionRequestMode.IncommingPackages, string localOnlyIndicatorMessage = null, int connectionTimeout = 0, int timeoutSeconds = 0)
        {
            // Order is connectionTimeout, then timeoutSeconds, then timeout; the result reaches
            // PostJsonAsync as timeout with timeoutSeconds 0, so it is used unchanged.
            return PostJsonAsync<ResponseSet>(callUrl, value, statusMessage, lockScreen, connectionTimeout > 0 ? connectionTimeout : timeoutSeconds > 0 ? timeoutSeconds : timeout, compression);
        }

        // The answer as T; null when the server could not be reached, a T carrying the error when it answered with an error code.
        private static async Task<T> CallAsync<T>(string callUrl, Method method, object body, string statusMessage, bool lockScreen, int timeoutSecs, CompressionRequestMode compression)
        {
            // Log module name: a GET for ResponseSet logs as "GETJson<ResponseSet>".
            var module = $"{method}Json<{typeof(T).Name}>";
            // The screen is locked only with lockScreen set, a non-empty message and a running
            // application; the same flag drives the unlock in finally, so every lock is paired
            // with an unlock.
            var locked = lockScreen && !string.IsNullOrEmpty(statusMessage) && CurrentApplication != null;
            if (locked)
            {
                LockScreen(statusMessage, true);
            }
            try
            {
                var response = await CallServerAsync(callUrl, method, body, timeoutSecs, compression);
                // Timeouts, network errors and other incomplete exchanges are logged and give
                // default(T), the same result as an empty answer below.
                if (response.ResponseStatus != ResponseStatus.Completed)
                {
                    LogWriterClass.WriteErrorLog(module, response.ErrorMessage ?? response.ResponseStatus.ToString(), callUrl);
                    return default(T);
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    LogWriterClass.WriteErrorLog(module, "Response code:" + response.StatusCode, callUrl);
                    // Failed yields a record only when T carries an error description; 404 gets
                    // the missing-method text, any other code the generic text with the code in
                    // it.
                    return Failed<T>(response.StatusCode == HttpStatusCode.NotFound
                        ? "The ConnectIt server returned with the message that it could not find the requested method.\nPlease contact Evtetro Support to update your software."
                        : $"The call to the ConnectIt return this error code: {response.StatusCode}\n Please contact Evtetro Support to help resolve this issue.");
                }
                // An empty body or the literal JSON null gives default(T) without deserializing.
                if (string.IsNullOrEmpty(response.Content) || response.Content == "null")
                {
                    return default(T);
                }
                // A parse failure throws into the catch below and ends as default(T).
                return new JsonDeserializer().Deserialize<T>(response);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so callers get the same default(T) as when
                // the server cannot be reached.
                LogWriterClass.WriteErrorLog(module, ex, callUrl);
                return default(T);
            }
            finally
            {
                if (locked)
                {
                    UnlockScreen();
                }
            }
        }

        /// <summary>
        /// For a T implementing IErrorDescription, creates a T through its parameterless
        /// constructor and sets ErrorDescription; any other T gets default(T). Without such a
        /// constructor Activator throws, and CallAsync's catch turns that into default(T).
        /// </summary>
        private static T Failed<T>(string error)
        {
            if (!typeof(IErrorDescription).IsAssignableFrom(typeof(T)))
            {
                return default(T);
            }
            var record = (IErrorDescription)Activator.CreateInstance(typeof(T));
            record.ErrorDescription = error;
            return (T)record;
        }

        private static async Task<IRestResponse> CallServerAsync(string callUrl, Method method, object body, int timeoutSecs, CompressionRequestMode compression)
        {
            var path = "api/" + Extension.ReplacePoundsForUrl(callUrl);
            if (IsRelayed)
            {
                // Relayed, "api/Orders/Get?x=1" becomes "api/Relay?path=Orders/Get?x=1".
                path = path.Replace("api/", "api/Relay?path=");
            }
            // RestSharpServiceBase takes milliseconds: 45 s becomes 45000.
            var response = await new ServerCall(method, body, timeoutSecs * 1000).SendAsync(new Uri(new Uri("https://localhost/"), path), compression);
            // A session-id header overwrites Settings["SessionId"]; without one the previous value
            // stays.
            var session = response.Headers?.FirstOrDefault(h => h.Name == "session-id");
            if (session != null)
            {
                Settings["SessionId"] = session.Value.ToString();
            }
            return response;
        }

        // The app's REST base (Authorization, Product, session-id, X-OSVersion, gzipout, certificate check), aimed at
        // Settings["Server"]/["Port"], sending the request with the given method and JSON body.
        private sealed class ServerCall : RestSharpServiceBase
        {
            /// <summary>
            /// The method and body of the single request this instance sends; CallServerAsync
            /// creates a new ServerCall for each call.
            /// </summary>
            private readonly Method _method;
            private readonly object _body;

            public ServerCall(Method method, object body, int timeoutMs) : base(timeoutMs)
            {
                _method = method;
                _body = body;
            }

            public Task<IRestResponse> SendAsync(Uri uri, CompressionRequestMode compression)
            {
                // Outside live mode MapOfflineAsync answers from the URI and body, and compression
                // plays no part.
                return AppHeaderModel.IsLiveMode ? GetResponseAsync(uri, compression) : MapOfflineAsync(uri, _body);
            }

            protected override void TryInitRestClient()
            {
                // The base is set up first and then its BaseUrl is replaced, with Server and Port
                // read from Settings when this instance initialises.
                base.TryInitRestClient();
                _restClient.BaseUrl = new Uri($"https://{GetStringSetting("Server")}:{GetStringSetting("Port")}");
            }

            protected override IRestRequest CreateGetRequestFor(Uri uri)
            {
                // The base builds its request with the standard headers and the method is then
                // overwritten, so POST reuses the same header setup; a body is attached only when
                // non-null, so GET calls send none.
                var request = base.CreateGetRequestFor(uri);
                request.Method = _method;
                if (_body != null)
                {
                    request.AddJsonBody(_body);
                }
                return request;
            }
        }
    }
}
