/*
 * Wraps one HttpClient that is created in the constructor and lives as long as the wrapper. It
 * exposes the client's headers, timeout and GET requests, and disposes the client together with
 * the wrapper.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop
{
    public class SslHttpClient : IDisposable
    {
        private HttpClient _client;

        private bool disposedValue;

        public SslHttpClient()
        {
            _client= new HttpClient();
        }

        public HttpClient Client
        {
            get { return _client; }
        }

        public System.Net.Http.Headers.HttpRequestHeaders DefaultRequestHeaders
        {
            get { return _client.DefaultRequestHeaders; }
        }

        public TimeSpan Timeout
        {
            get { return _client.Timeout; }
            // HttpClient throws InvalidOperationException if Timeout is changed after its first
            // request has been sent.
            set { _client.Timeout = value; }
        }

        public async Task<HttpResponseMessage> GetAsync(Uri url)
        {
            return await _client.GetAsync(url);

        }


        /// <summary>
        /// With no finalizer here, this is only reached through Dispose(), so disposing is always
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_client != null)
                        _client.Dispose();
                }

                // The flag turns repeated Dispose calls into no-ops.
                disposedValue = true;
            }
        }


        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
    }
}
