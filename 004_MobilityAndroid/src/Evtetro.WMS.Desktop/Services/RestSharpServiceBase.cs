/*
 * Sends REST calls from the device to the warehouse server and turns the replies into typed
 * results or errors. Requests take their route from a UriBuilderBase or Uri and are made into GET
 * requests. Each call creates a fresh RestClient against BaseAddress and adds the authorization,
 * product, session and platform headers before sending. Replies reach callers in one of two ways:
 * as success and error callbacks, or as awaited IRestResponse objects that can be deserialized to
 * a type. In offline mode the builder-based GetResponseAsync answers from the local mapper instead
 * of the network. The static PostJsonBinLookupAsync builds its own client from the global program
 * settings.
 */
namespace Evtetro.WMS.Desktop.Services
{
    using Evtetro.Common;
    using Evtetro.WMS.Desktop.DataAccess;
    using Evtetro.WMS.Desktop.Utilities;
    using RestSharp;
    using RestSharp.Serialization.Json;
    using System;
    using System.Diagnostics;
    using System.Net;
    using Evtetro.WMS.Desktop;
    using System.Threading.Tasks;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Linq;
    using System.Text;

    public partial class RestSharpServiceBase
    {
        private const string product = "Mobility";

        protected RestClient _restClient;
        /// <summary>
        /// These helpers read DeviceSettings on every access, so a change to the settings shows up
        /// in the next call.
        /// </summary>
        protected string CompanyCode { get { return DeviceSettings.DefaultSetup.CompanyCode; } }
        protected string DeviceId { get { return DeviceSettings.DeviceId; } }
        protected string ERPCode { get { return DeviceSettings.CurrentUser.ERPCode; } }
        protected string Warehouse { get { return DeviceSettings.DefaultSetup.Warehouse; } }
        protected string BaseAddress
        {
            get
            {
                var address = $"{DeviceSettings.DefaultSetup.WebAddress ?? "localhost"}" +
                              $":" +
                              $"{DeviceSettings.DefaultSetup.Port ?? "50000"}";

                if (!address.ToLower().StartsWith("http"))
                {
                    address = $"{"https://"}" + address;
                }

                return address;
            }
        }

        /// <summary>
        /// Passes 50000 milliseconds on to the timeout constructor.
        /// </summary>
        public RestSharpServiceBase() : this(50000) { }

        /// <summary>
        /// The initializer runs before any constructor body, and the constructor then overwrites it
        /// with the value passed in.
        /// </summary>
        protected int TIMEOUT_MS = 50000;

        public RestSharpServiceBase(int timeout)
        {
            TIMEOUT_MS = timeout;
        }

        /// <summary>
        /// Callback form of a GET: the builder's URI becomes a request, and the result reaches
        /// onSuccess or onError through ResponseHandler.
        /// </summary>
        protected void ExecuteAsynFor<T>(UriBuilderBase builder, Action<T> onSuccess, Action<Exception> onError) where T : new()
        {
            var url = builder.GetUri();
            var request = CreateGetRequestFor(url);
            ExecuteAsync(request, onSuccess, onError);
        }

        /// <summary>
        /// The handler runs inside RestSharp's completion callback, so onSuccess and onError may be
        /// called on a different thread from the caller.
        /// </summary>
        protected void ExecuteAsync<T>(IRestRequest request, Action<T> onSuccess, Action<Exception> onError) where T : new()
        {
            TryInitRestClient();
            AddStandartHeadersTo(ref request);
            _restClient.ExecuteAsync<T>(request, restResponse => {
                ResponseHandler(restResponse, onSuccess, onError);
            });
        }

        /// <summary>
        /// Sorts a reply into exactly one callback: unreachable, success, or any other failure.
        /// </summary>
        void ResponseHandler<T>(IRestResponse<T> response, Action<T> onSuccess, Action<Exception> onError)
        {
            // A missing reply or an aborted request is reported without any server text.
            if (response == null || response.ResponseStatus == ResponseStatus.Aborted)
            {
                Exception ex = new Exception("Server unreachable");
                onError(ex);
                return;
            }

            // Success needs both a completed transfer and HTTP 200; any other status code, even
            // 2xx, goes to onError.
            if (response.ResponseStatus == ResponseStatus.Completed && response.StatusCode == HttpStatusCode.OK)
            {
                onSuccess(response.Data);
                return;
            }

            // The message joins the transport error text directly to the response body. For
            // example, ErrorMessage "x" and Content "y" give "xy", and the original exception is
            // kept as the inner exception.
            var sb = new StringBuilder(response.ErrorMessage);
            sb.Append(response.Content);
            var exception = new Exception(sb.ToString(), response.ErrorException);
            onError(exception);
        }

        /// <summary>
        /// A new client is created on every call, so changes to BaseAddress or TIMEOUT_MS apply to
        /// the next request.
        /// </summary>
        protected virtual void TryInitRestClient()
        {
            _restClient = new RestClient
            {
                BaseUrl = new Uri(BaseAddress),
                Timeout = TIMEOUT_MS,
                CookieContainer = null
            };
            // Removing the handler before adding it keeps a single copy registered, however many
            // times this runs.
            ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
            ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateRemoteCertificate);
        }

        /// <summary>
        /// Deserializes only a completed reply with a non-empty body that is not 500 and not the
        /// literal text "null". Anything else, including offline errors, gives default(T), so a
        /// failure looks the same as an empty answer.
        /// </summary>
        protected async Task<T> GetResponseAsync<T>(UriBuilderBase builder, CompressionRequestMode compress = CompressionRequestMode.IncommingPackages)
        {
            var resp = await GetResponseAsync(builder, compress);
            if (resp.StatusCode != HttpStatusCode.InternalServerError &&
                resp.ResponseStatus == ResponseStatus.Completed &&
                resp.Content != null && resp.Content.Length > 0 &&
                resp.Content != "null")
            {
                return new JsonDeserializer().Deserialize<T>(resp);
            }
            return default(T);
        }
        /// <summary>
        /// Starts from an empty RestResponse, so if an exception is caught the caller gets that
        /// object (or the last reply assigned) rather than an exception.
        /// </summary>
        protected async Task<IRestResponse> GetResponseAsync(UriBuilderBase builder, CompressionRequestMode compress = CompressionRequestMode.IncommingPackages)
        {
            //Declare local variables
            IRestResponse response = new RestResponse();

            try
            {
                Uri url = builder.GetUri();
                // In offline mode the request never reaches the network; the URI goes to
                // MapOfflineAsync with no body.
                if (!DesktopClient.AppHeaderModel.IsLiveMode)
                {
                    return await MapOfflineAsync(url, null);
                }
                var request = CreateGetRequestFor(url);

                TryInitRestClient();
                AddStandartHeadersTo(ref request, compress);
                response = await _restClient.GetResponseAsync(request);
                // A null reply is turned into an Error status so that callers can test
                // ResponseStatus without a null check.
                if (response == null)
                {
                    response = new RestResponse
                    {
                        ResponseStatus = ResponseStatus.Error// There is problem with conection
                    };
                    LogWriterClass.WriteErrorLog("RestSharpServiceBaseGetResponseAsync", "Server disappeared! " + builder.GetUri().ToString(), "");
                    return response;
                }
                // A timeout keeps its status, but its message is replaced with text aimed at the
                // user that suggests offline mode.
                if (response.ResponseStatus == ResponseStatus.TimedOut)
                {
                    response.ErrorMessage = "The connection to your database has been interrupted, " +
                    "please try your entry again or change to offline mode to continue";
                }
            }
            catch (Exception e)
            {
                // The error is written to the console and to the error log, and the exception is
                // not rethrown.
                Console.WriteLine("Errors: {0}", e.Message);
                LogWriterClass.WriteErrorLog("RestSharpServiceBaseGetResponseAsync", e, builder.GetUri().AbsoluteUri);
            }
            return response;
        }
        // In batch mode the device's local tables answer (IOffline100Mapper) as the server would, with a JSON body (body: what a POST sends).
        protected static async Task<IRestResponse> MapOfflineAsync(Uri uri, object body)
        {
            var answer = await XLabs.Ioc.Resolver.Resolve<Evtetro.WMS.Sync.Services.IOffline100Mapper>().MapRequestAsync<object>(uri, body);
            // The offline answer is always presented as a completed HTTP 200 with a JSON body, so
            // GetResponseAsync<T> deserializes it exactly as it would a server reply.
            return new RestResponse { ResponseStatus = ResponseStatus.Completed, StatusCode = HttpStatusCode.OK, Content = Newtonsoft.Json.JsonConvert.SerializeObject(answer) };
        }

        /// <summary>
        /// Same as the builder overload but with no offline check and no try/catch, so it always
        /// uses the network and lets exceptions reach the caller.
        /// </summary>
        protected async Task<IRestResponse> GetResponseAsync(Uri uri, CompressionRequestMode compress = CompressionRequestMode.IncommingPackages)
        {
            var request = CreateGetRequestFor(uri);

            TryInitRestClient();
            AddStandartHeadersTo(ref request, compress);
            var response = await _restClient.GetResponseAsync(request);
            if (response == null)
            {
                response = new RestResponse
                {
                    ResponseStatus = ResponseStatus.Error       // There is problem with conection
                };
                LogWriterClass.WriteErrorLog("RestSharpServiceBase-GetResponseAsync", "Server disappeared! " + uri.ToString(), "");
                return response;
            }
            if (response.ResponseStatus == ResponseStatus.TimedOut)
            {
                response.ErrorMessage = "The connection to your database has been interrupted, " +
                "please try your entry again or change to offline mode to continue";
            }
            return response;
        }

        /// <summary>
        /// Only the path and query are kept. The scheme, host and port of the given URI are
        /// dropped, so the server is the one from BaseAddress set on the client.
        /// </summary>
        protected virtual IRestRequest CreateGetRequestFor(Uri uri)
        {
            var request = new RestRequest
            {
                Resource = uri.PathAndQuery,
                Method = Method.GET
            };
            return request;
        }

        /// <summary>
        /// A new token is generated for each request, and the session ID is read from the saved
        /// settings each time.
        /// </summary>
        void AddStandartHeadersTo(ref IRestRequest request, CompressionRequestMode compress = CompressionRequestMode.IncommingPackages)
        {
            TokenGenerator gen = new TokenGenerator();
            string token_ = gen.GetToken();
            string strToken = string.Format("Basic {0}", token_);
            request.AddHeader("Authorization", strToken);
            request.AddHeader("Product", product);
            request.AddHeader("session-id", DesktopClient.GetStringSetting("SessionId"));
            request.AddHeader("X-OSVersion", ExtensionMethod.NullToEmptyString(DeviceHelper.PLATFORM));

            // Only the default IncommingPackages mode and BothWays ask for compressed replies; any
            // other mode leaves out the gzipout header.
            if (compress == CompressionRequestMode.BothWays || compress == CompressionRequestMode.IncommingPackages)
            {
                request.AddHeader("gzipout", "gzipout");
            }
        }

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors reports no problem, with no
        /// exceptions for particular hosts.
        /// </summary>
        public static bool ValidateRemoteCertificate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            // If the certificate is a valid, signed certificate, return true.
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Posts a JSON body and returns a Lookup&lt;BinLookup&gt;. Failures do not throw: they
        /// return an empty Lookup, usually with ErrorDescription set. This method does not use
        /// BaseAddress; the server and port come from GlobalProgramSettings.
        /// </summary>
        public static async Task<Lookup<BinLookup>> PostJsonBinLookupAsync(string callUrl, object value, string message = "", bool lockScreen = true, int timeout = 45)
        {
            Lookup<BinLookup> response = new Lookup<BinLookup>();
            ServicePointManager.ServerCertificateValidationCallback -= new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(ValidateRemoteCertificate);
            string url = string.Format("https://{0}:{1}/api/{2}", GlobalProgramSettings.Settings.Default.Server, GlobalProgramSettings.Settings.Default.Port, Extension.ReplacePoundsForUrl(callUrl));
            if (DesktopClient.IsRelayed)
                url = url.Replace("/api/", "/api/Relay?path=");

            var client = new RestClient(url);

            var restRequest = new RestRequest();
            TokenGenerator gen = new TokenGenerator();
            string token_ = gen.GetToken();
            string strToken = $"Basic {token_.ToString()}";
            restRequest.AddHeader("Authorization", strToken);
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.AddHeader("session-id", DesktopClient.Settings["SessionId"]);
            restRequest.AddHeader("Product", product);
            // The timeout argument is in seconds, so the default 45 becomes 45000 milliseconds.
            restRequest.Timeout = timeout * 1000;
            if (value != null)
                restRequest.AddBody(value);
            var sw = Stopwatch.StartNew();

            long deserializeTime = 0;

            try
            {

                var results = await client.ExecutePostTaskAsync<Lookup<BinLookup>>(restRequest);

                if (results == null)
                {
                    response.ErrorDescription = "The server failed to return data.  Please try again.";
                    return response;
                }

                // This records the elapsed time once the call has returned and is used only in the
                // log line below.
                deserializeTime = sw.ElapsedMilliseconds;

                // A session-id header in the reply replaces the saved session, so later requests
                // send the value the server issued.
                var header = results.Headers.FirstOrDefault(h => h.Name == "session-id");
                if (header != null)
                    DesktopClient.Settings["SessionId"] = header.Value.ToString();

                if (results.StatusCode == HttpStatusCode.OK)
                {
                    var data = results.Data;

                    // A 200 reply with no data returns the empty Lookup without an
                    // ErrorDescription.
                    if (data == null)
                        return response;

                    LogWriterClass.WriteLog("PostJsonAsync<Lookup<BinLookup>>",
                        $"Server: {data.ExecuteTime}  Before deserialize: {deserializeTime}ms  Local: {sw.ElapsedMilliseconds}ms",
                         results.ResponseUri.ToString());

                    return data;
                }
                else
                {
                    sw.Stop();
                    LogWriterClass.WriteErrorLog("GetJsonAsync<T>", "Response code:" + results.StatusCode.ToString(),
                results.ResponseUri.ToString());
                    try
                    {
                        // 404 gets a message about a missing method, and every other non-200 code
                        // gets a message that names the code.
                        if (results.StatusCode == HttpStatusCode.NotFound)
                        {
                            response.ErrorDescription = "The ConnectIt server returned with the message that it could not find the requested method.\nPlease contact Evtetro Support to update your software.";
                        }
                        else
                        {
                            response.ErrorDescription = $"The call to the ConnectIt return this error code: {results.StatusCode.ToString()}\n Please contact Evtetro Support to help resolve this issue.";
                        }
                    }
                    catch
                    {
                    }
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Network and deserialization exceptions are logged with the call URL and end in
                // the empty Lookup, with no ErrorDescription set.
                LogWriterClass.WriteErrorLog("PostJsonAsync<ResponseSet>", ex, callUrl);
                return response;
            }
        }
    }

    public static class RestClientExtensions
    {
        /// <summary>
        /// Gives RestClient an awaitable GetResponseAsync by forwarding to its ExecuteAsync; the
        /// other methods here use it to await replies.
        /// </summary>
        public static Task<IRestResponse> GetResponseAsync(this RestClient client, IRestRequest request)
        {
            return client.ExecuteAsync(request);
        }
    }
}
