// Stands in for ConnectIt's Shipping controller: the boxes of a sales order.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class ShippingApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // The box after the highest one the user has packed for the order (0001 for none).
            InquiryApi.Get(app, state, "api/Shipping/GetNextBox", q => new ResponseSet
            {
                BooleanValue = true,
                StringValue = (state.Collected.Where(l => l.TransactionCode == 22 && Same(l.UserId, q("masUserID")) && Same(l.CompanyCode, q("companyCode")) && Same(l.More.Str("OrderNo"), q("salesOrderNo")))
                    .Select(l => int.TryParse(l.More.Str("PackageNo"), out var box) ? box : 0).DefaultIfEmpty(0).Max() + 1).ToString("0000"),
            });
        }
    }
}
