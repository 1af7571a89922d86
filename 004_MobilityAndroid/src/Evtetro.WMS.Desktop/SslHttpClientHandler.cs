using System.Net.Http;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// The HttpClient handler for https calls; callers set its certificate check.
    /// </summary>
    public class SslHttpClientHandler : HttpClientHandler
    {
    }
}
