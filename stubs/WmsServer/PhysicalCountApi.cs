// Stands in for ConnectIt's PCbyItem controller (physical count by item): the count freeze, and posting the counted
// quantities as the quantity of each bin and lot, with the count date.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class PhysicalCountApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // The item with its quantities; one outside the warehouse's freeze comes with a "Freeze" error unless the freeze is optional.
            InquiryApi.Get(app, state, "api/PCbyItem/ValidateItemInFreeze", q =>
            {
                var item = state.FindItem(q("companyCode"), q("itemCode")) ?? state.FindItem(q("companyCode"), q("aliasItemCode"));
                if (item == null) return Lookup<JsonObject>.Error($"Item {q("itemCode")} not found.");
                var result = Lookup<JsonObject>.Of(new List<JsonObject> { InquiryApi.ItemInfo(state, item, q("warehouseCode"), state.Stock(item.CompanyCode, item.ItemCode, q("warehouseCode"))) });
                if (!Same(q("skipFreeze"), "true") && !Frozen(state, item.CompanyCode, q("warehouseCode"), item.ItemCode))
                    result.ErrorDescription = $"Item {item.ItemCode} is not in the Freeze File of warehouse {q("warehouseCode")}.";
                return result;
            });
            app.MapPost("api/PCbyItem/AddBinToFreeze", (Dictionary<string, JsonElement> body) =>
            {
                lock (state.Sync)
                {
                    if (!Frozen(state, body.Str("CompanyCode"), body.Str("WarehouseCode"), body.Str("ItemCode")))
                        state.Freezes.Add(new ItemWarehouse { CompanyCode = body.Str("CompanyCode"), WarehouseCode = body.Str("WarehouseCode"), ItemCode = body.Str("ItemCode") });
                    return new ResponseSet { BooleanValue = true };
                }
            });
            // A lot the item has in the warehouse is in the freeze.
            InquiryApi.Get(app, state, "api/PCbyItem/ValidateLotInFreeze", q => state.Stock(q("companyCode"), q("itemCode"), q("warehouseCode")).Any(s => Same(s.LotSerialNo, q("lotNo")) && q("lotNo") != "")
                ? new ResponseSet { BooleanValue = true } : new ResponseSet { ErrorDescription = $"Lot {q("lotNo")} of item {q("itemCode")} is not in the Freeze File." });
            // A serial counted twice is a duplicate.
            InquiryApi.Get(app, state, "api/PCbyItem/ValidateSN4Duplicates", q => state.Collected.Any(l => l.TransactionCode == 15 && Same(l.CompanyCode, q("companyCode"))
                && Same(l.More.Str("ItemCode"), q("itemCode")) && Same(l.More.Str("Lotsn"), q("serialNo")))
                ? new ResponseSet { ErrorDescription = $"Serial number {q("serialNo")} has been counted already." } : new ResponseSet { BooleanValue = true });
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulatePhysCountTransaction", 15);
            // The counts of one bin and lot add up; their sum becomes the quantity there.
            InquiryApi.Get(app, state, "api/PCbyItem/ProceedPCByItemTran", q => new ResponseSet { BooleanValue = true, Int32Value = Post(state, q("userID"), q("companyCode")).Posted });
            state.Proceeders[15] = (userId, co) => Post(state, userId, co);
        }

        static (int Posted, List<string> Errors) Post(WmsState state, string userId, string co)
        {
            var lines = PopulateApi.Pending(state, co, userId, 15, "").ToList();
            foreach (var count in lines.GroupBy(l => (Item: l.More.Str("ItemCode"), Wh: l.More.Str("WarehouseCode"), Bin: l.More.Str("BinLocation") ?? "", Lot: l.More.Str("Lotsn") ?? "")))
            {
                var item = state.FindItem(co, count.Key.Item);
                if (item == null) { foreach (var l in count) l.Rejected = true; continue; }
                var units = count.Sum(l => Math.Round(l.More.Dec("Qty") * PurchaseOrderApi.Factor(item, l.More.Str("UOM")), 4));
                var now = state.Stock(co, item.ItemCode, count.Key.Wh, count.Key.Bin, count.Key.Lot).Where(s => Same(s.BinLocation, count.Key.Bin) && Same(s.LotSerialNo, count.Key.Lot) && s.PalletID == "").Sum(s => s.QuantityOnHand);
                state.Receive(co, item.ItemCode, count.Key.Wh, count.Key.Bin, count.Key.Lot, "", units - now);
                var iw = state.ItemWarehouses.FirstOrDefault(w => Same(w.CompanyCode, co) && Same(w.ItemCode, item.ItemCode) && Same(w.WarehouseCode, count.Key.Wh));
                if (iw != null) iw.More["LastPhysicalCountDate"] = JsonSerializer.SerializeToElement(DateTime.Today.ToString("yyyy-MM-dd"));
                foreach (var l in count) l.Sent = true;
                Console.WriteLine($"counted {units} {item.StandardUnitOfMeasure} of {item.ItemCode} in {count.Key.Wh} {count.Key.Bin} {count.Key.Lot} (was {now})");
            }
            state.Collected.RemoveAll(l => l.Sent);
            return (lines.Count(l => !l.Rejected), lines.Where(l => l.Rejected).Select(l => $"Item {l.More.Str("ItemCode")} is not valid.").ToList());
        }

        static bool Frozen(WmsState state, string co, string wh, string item) =>
            state.Freezes.Any(f => Same(f.CompanyCode, co) && Same(f.WarehouseCode, wh) && Same(f.ItemCode, item));
    }
}
