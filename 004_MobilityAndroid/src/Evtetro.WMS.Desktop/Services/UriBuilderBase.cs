/*
 * Turns a subclass's path and query parameters into a Uri. GetUri asks GetParameters for the
 * pairs, maps null values to empty and passes each through ToUrlFriendly. It then builds the query
 * string and combines it with the web address and _path, rewriting the path through the relay
 * endpoint when the client is relayed.
 */
using System;
using System.Collections.Specialized;
using Evtetro.WMS.Desktop.Utilities;
using System.Linq;

namespace Evtetro.WMS.Desktop.Services
{
    public abstract class UriBuilderBase
    {
        #region Internals

        protected readonly string _webAddress;
        protected string _path;

        protected System.Globalization.CultureInfo Culture
        {
            get
            {
                // A new en-us culture is built on each read and is used to format numbers the same
                // way whatever the device locale.
                return new System.Globalization.CultureInfo("en-us");
            }
        }

        protected abstract NameValueCollection GetParameters();

        #endregion

        #region Constructors

        public UriBuilderBase(string webAddress)
        {
            Assert.True(!string.IsNullOrWhiteSpace(webAddress), "");
            _webAddress = webAddress;
        }

        #endregion

        public Uri GetUri()
        {
            var colectionParams = GetParameters();

            // Flattens keys that have several values into one pair per value.
            var useableParams =
              from key in colectionParams.AllKeys
              from value in colectionParams.GetValues(key)
              select new { key, value = value.NullToEmptyString().ToUrlFriendly() };

            var collection = new NameValueCollection();
            useableParams.ToList().ForEach(x=>collection.Add(x.key, x.value));

            var query = new QueryStringPathEncodedGenerator().ToQueryString(collection);

            var uriBuilder = new UriBuilder(_webAddress);

            // For example, api/Shipping/BatchLookup becomes api/Relay?path=Shipping/BatchLookup.
            // The Contains check stops a second GetUri call from rewriting the already-changed
            // _path.
            if(DesktopClient.IsRelayed && !_path.ToLower().Contains("api/relay"))
            {
                _path = _path.Replace("api/", "api/Relay?path=");
            }

            uriBuilder.Path = _path;
            uriBuilder.Query = query;
            // UriBuilder escapes the ? of the relay path as %3F, so it is turned back into ? in
            // the final address.
            return new Uri(uriBuilder.Uri.ToString().Replace("%3F","?"));
        }
    }
}
