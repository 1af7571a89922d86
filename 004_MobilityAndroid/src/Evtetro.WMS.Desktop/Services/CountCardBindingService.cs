/*
 * Binds count card lookups through the generic binding base; the constructor sets the inherited
 * transaction code to the count card code, which is the only thing this class adds.
 */
using Newtonsoft.Json.Linq;
using Evtetro.WMS.Desktop.DataAccess;
using Evtetro.WMS.Desktop.Utilities;
using ExtensionMethods = Evtetro.WMS.Desktop.ExtensionMethod;

namespace Evtetro.WMS.Desktop.Services
{
    public class CountCardBindingService : GenericBindingService<CountCardLookup>
    {
        #region Methods.Public
        public CountCardBindingService()
        {
            _code = ExtensionMethods.TransactionCode.CountCard;
        }
        #endregion
    }

}
