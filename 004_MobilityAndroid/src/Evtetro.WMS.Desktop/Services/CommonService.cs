using System;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Serializers;
using RestSharp.Serialization.Json;



namespace Evtetro.WMS.Desktop.Services {
  /// <summary>
  ///   Client to access common methods and objects
  /// </summary>
  public class CommonService : RestSharpServiceBase {
    /// <summary>
    ///   Constructor
    /// </summary>
    public CommonService() { }

    /// <summary>
    ///   Constructor
    /// </summary>
    public CommonService(int timeout) : base(timeout) { }

    /// <summary>
    ///  Generic get object by using base URI
    /// </summary>
    /// <typeparam name="T"> </typeparam>
    /// <param name="uri">Base URI</param>
    /// <returns></returns>
    public async Task<T> GetAsync<T>(Uri uri) {
      // Stays default(T), null for reference types, unless the request completes with HTTP 200 and
      // a body.
      var oRes = default(T);

      var response = await GetResponseAsync(uri, CompressionRequestMode.DeflateGzip);

      

      if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null &&
          response.StatusCode == global::System.Net.HttpStatusCode.OK)
      {
        // just using built-in class
        var datares = new JsonDeserializer();
        oRes = datares.Deserialize<T>(response);
      }

      return oRes;
    }

    /// <summary>
    ///  Generic get object by using custom query string. 
    /// </summary>
    /// <typeparam name="T"> </typeparam>
    /// <param name="uriQuery">String value</param>
    /// <returns></returns>
    public async Task<T> GetAsync<T>(string uriQuery) {
      var oRes = default(T);

      //uriQuery can send a full querystring like {resourcename}?param1=value&param2=value etc... 
      //(Query Builder only allows for a single param per add
      var uriBuilder = new UriBuilder(BaseAddress)
      {
        Path = $"api/{uriQuery.Split(new[] { '?' }, 2)[0]}",
        Query = uriQuery.Contains("?") ? uriQuery.Split(new[] { '?' }, 2)[1] : string.Empty
      };

      var response = await GetResponseAsync(uriBuilder.Uri, CompressionRequestMode.DeflateGzip);

      // Same rule as the overload above: anything but a completed 200 with a body returns
      // default(T).
      if (response.ResponseStatus == ResponseStatus.Completed && response.Content != null &&
          response.StatusCode == global::System.Net.HttpStatusCode.OK)
      {
        // just using built-in class
        var datares = new JsonDeserializer();
        oRes = datares.Deserialize<T>(response);
      }

      return oRes;
    }
  }
}
