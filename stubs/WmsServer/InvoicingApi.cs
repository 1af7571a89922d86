// Stands in for ConnectIt's Invoicing controller: the sales order's lines, and posting the collected lines as an invoice
// (shipped quantities rise, on-hand falls in the bins taken from, the order gets the invoice number).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;

namespace WmsServer
{
    public static class InvoicingApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            app.MapPost("api/Invoicing/PostGetLines4SOItem", (Dictionary<string, JsonElement> body) => { lock (state.Sync) return ShippingApi.Lines4Item(state, 21, body.Str("CompanyCode"), body.Str("OrderNo"), body.Str("ItemCode"), body.Str("AliasItemCode")); });
            InquiryApi.Get(app, state, "api/Invoicing/GetLines4SOItem", q => ShippingApi.Lines4Item(state, 21, q("companyCode"), q("salesOrderNo"), q("itemCode"), q("aliasItemCode")));
            // DecimalValue = the line's quantity shipped, with what is collected.
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulateInvoicingTransaction", 21, body => ShippingApi.Refused(state, 21, body), line => ShippingApi.Shipped(state, 21, line));
            PopulateApi.MapProceed(app, state, "api/Invoicing/ProceedInvoicingTran", 21, (line, co) =>
            {
                var error = ShippingApi.Ship(state, line, co);
                var so = state.FindSO(co, line.More.Str("OrderNo"));
                if (error == null && string.IsNullOrEmpty(so.More.Str("CurrentInvoiceNo")))
                {
                    var next = state.SalesOrders.Select(o => int.TryParse(o.More.Str("CurrentInvoiceNo"), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
                    so.More["CurrentInvoiceNo"] = JsonSerializer.SerializeToElement(next.ToString("0000000"));
                    System.Console.WriteLine($"invoice {next:0000000} for SO {so.SalesOrderNo}");
                }
                return error;
            });
        }
    }
}
