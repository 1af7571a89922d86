// Stand-in for RestSharp.Portable (+ .HttpClient): imported by one file that uses nothing from them.
namespace RestSharp.Portable { internal sealed class NamespacePlaceholder { } }
namespace RestSharp.Portable.HttpClient { internal sealed class NamespacePlaceholder { } }
