/*
 * Checks hostnames by passing each one to the platform's default HttpsURLConnection verifier and
 * returning its verdict.
 */
using System;
using Javax.Net.Ssl;
using Android.Runtime;

namespace Evtetro.WMS.Desktop
{
    class BypassHostnameVerifier : Java.Lang.Object , IHostnameVerifier
    {
        public bool Verify(string hostname, ISSLSession session)
        {
            return HttpsURLConnection.DefaultHostnameVerifier.Verify(hostname, session);
        }

    }
}
