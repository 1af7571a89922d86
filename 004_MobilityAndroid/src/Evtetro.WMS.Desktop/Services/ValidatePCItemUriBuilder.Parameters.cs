/*
 * Builds the query parameters for validating an item in a warehouse. useMultiBin goes out through
 * bool.ToString(), so it reads "True" or "False".
 */
using System.Collections.Specialized;

namespace Evtetro.WMS.Desktop.Services
{
    public partial class ValidatePCItemUriBuilder
    {
        protected override NameValueCollection GetParameters()
        {
            NameValueCollection collection = new NameValueCollection();
            collection.Add("itemCode", _itemCode);
            collection.Add("warehouseCode", _warehouseCode);
            collection.Add("useMultiBin", _useMultiBin.ToString());
            return collection;
        }
    }
}
