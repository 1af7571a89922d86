// Stands in for ConnectIt's WavePick controller as quick picking uses it: staging locations, the sales order and its lines,
// and posting the picks (the picked quantity moves from its bin to the staging location, the order lines are marked picked).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class QuickPickingApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // The staging bins (location type S) of the warehouse.
            InquiryApi.Get(app, state, "api/WavePick/StagingLocationLookup", q => Lookup<JsonObject>.Of(Staging(state, q("companyCode"), q("warehouseCode"))
                .Select(b => new JsonObject { ["Location"] = b.BinLocation, ["Description"] = b.BinLocationDesc }).ToList()));
            InquiryApi.Get(app, state, "api/WavePick/GetLines4SOItem", q => ShippingApi.Lines4Item(state, 25, q("companyCode"), q("salesOrderNo"), q("itemCode"), q("aliasItemCode"), q("warehouseCode")));
            // A pick above what the bin holds or what is left to pick is refused; DecimalValue = the line's quantity picked, with what is collected.
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulateWavePickTransaction", 25, body => ShippingApi.Refused(state, 25, body), line => ShippingApi.Shipped(state, 25, line));
            PopulateApi.MapProceed(app, state, "api/WavePick/ProceedQuickPickingTransaction", 25, (line, co) => ShippingApi.Ship(state, line, co));
            // The open orders of the warehouse.
            InquiryApi.Get(app, state, "api/WavePick/SalesOrderLookup", q => Lookup<JsonObject>.Of(state.SalesOrders.Where(o => Same(o.CompanyCode, q("companyCode1") + q("companyCode2"))
                && Same(o.WareHouseCode, q("warehouseCode1") + q("warehouseCode2")) && o.Items.Any(l => l.QuantityShipped < l.QuantityOrdered))
                .Select(o => new JsonObject { ["SalesOrderNo"] = o.SalesOrderNo, ["CustomerNo"] = o.CustomerNo, ["WarehouseCode"] = o.WareHouseCode, ["LinesCount"] = o.Items.Count,
                    ["TotalQtyOrd"] = o.Items.Sum(l => l.QuantityOrdered), ["TotalQtyShp"] = o.Items.Sum(l => l.QuantityShipped) }).ToList()));
        }

        static IEnumerable<Bin> Staging(WmsState state, string co, string wh) =>
            state.Bins.Where(b => Same(b.CompanyCode, co) && (wh == "" || Same(b.WarehouseCode, wh)) && b.More.Str("LocationType") == "S");
    }
}
