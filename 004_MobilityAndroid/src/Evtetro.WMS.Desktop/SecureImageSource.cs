/*
 * Wraps a UriImageSource in its own ImageSource type so a matching handler can load it, and
 * FromSecureUri sets the inner Uri, caching flag and cache validity in a single expression.
 */
using System;
using Android.Graphics;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Android.Content;
using SD = System.Diagnostics;

namespace Evtetro.WMS.Desktop
{
    public class SecuredUriImageSource : ImageSource
    {
        public static SecuredUriImageSource FromSecureUri(Uri uri, bool cachingEnabled, TimeSpan cacheValidity) => new SecuredUriImageSource { UriImageSource = { Uri = uri, CachingEnabled = cachingEnabled, CacheValidity = cacheValidity } };
        public readonly UriImageSource UriImageSource = new UriImageSource();
    }
}
