// Stands in for ConnectIt's IMRcptItem controller (inventory receipts): I/M batches, the item in a warehouse, serial numbers,
// and posting the collected receipt lines into stock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class ReceiptApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            InquiryApi.Get(app, state, "api/IMRcptItem/ValidateIMBatch", q => PurchaseOrderApi.ValidateBatch(state, q("companyCode"), "I/M", q("batchNo")));
            InquiryApi.Get(app, state, "api/IMRcptItem/IMBatchLookup", q => Lookup<BatchNumber>.Of(state.Batches.Where(b => Same(b.CompanyCode, q("companyCode")) && b.ModuleCode == "I/M").ToList()));
            // The item (by code or alias) with its quantities in the warehouse; none when it is neither.
            InquiryApi.Get(app, state, "api/IMRcptItem/ValidateItem", q =>
            {
                var item = state.FindItem(q("companyCode"), q("itemCode")) ?? state.FindItem(q("companyCode"), q("aliasItemCode"));
                return Lookup<JsonObject>.Of(item == null ? new List<JsonObject>() : new List<JsonObject> { InquiryApi.ItemInfo(state, item, q("warehouseCode"), state.Stock(item.CompanyCode, item.ItemCode, q("warehouseCode"))) });
            });
            InquiryApi.Get(app, state, "api/IMRcptItem/ValidateSN4Duplicates", q => PurchaseOrderApi.ValidateNewSerial(state, q("companyCode"), q("itemCode"), q("serialNo")));
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulateRcptTransaction", 14);
            PopulateApi.MapProceed(app, state, "api/IMRcptItem/ProceedIMRcptTran", 14, (line, co) =>
            {
                var item = state.FindItem(co, line.More.Str("ItemCode"));
                var wh = state.FindWarehouse(co, line.More.Str("WarehouseCode") ?? "");
                if (item == null || wh == null) return $"Item {line.More.Str("ItemCode")} in warehouse {line.More.Str("WarehouseCode")} is not valid.";
                var units = Math.Round(line.More.Dec("Qty") * PurchaseOrderApi.Factor(item, line.More.Str("UOM")), 4);
                state.Receive(co, item.ItemCode, wh.ERPCode, line.More.Str("BinLocation"), line.More.Str("Lotsn"), line.More.Str("PalletID"), units, line.More.Str("ExpirationDate"));
                Console.WriteLine($"receipt of {units} {item.StandardUnitOfMeasure} of {item.ItemCode} into {wh.ERPCode} {line.More.Str("BinLocation")} {line.More.Str("Lotsn")}");
                return null;
            });
        }
    }
}
