// Stands in for ConnectIt's IMTrx controller (inventory transfers): the item, bins and lots to move from and to,
// the from-bin's available quantity, and posting the collected moves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class TransfersApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // warehouseCode is "from|to"; the item with its quantities in the from-warehouse, none when unknown.
            InquiryApi.Get(app, state, "api/IMTrx/ValidateItem", q =>
            {
                var from = q("warehouseCode").Split('|')[0];
                var item = state.FindItem(q("companyCode"), q("itemCode")) ?? state.FindItem(q("companyCode"), q("aliasItemCode"));
                return Lookup<JsonObject>.Of(item == null ? new List<JsonObject>() : new List<JsonObject> { InquiryApi.ItemInfo(state, item, from, state.Stock(item.CompanyCode, item.ItemCode, from)) });
            });
            foreach (var path in new[] { "api/IMTrx/BinFromLookup", "api/IMTrx/BinFromWithAllocationsLookup" })
            InquiryApi.Get(app, state, path, q => Lookup<JsonObject>.Of(state.Stock(q("companyCode"), q("itemCode"), q("warehouseFrom"), lot: q("lotSerNo"))
                .Where(s => s.QuantityOnHand > 0).GroupBy(s => s.BinLocation)
                .Select(g => new JsonObject { ["BinID"] = g.Key, ["QtyOnHand"] = Available(state, q("companyCode"), q("itemCode"), q("warehouseFrom"), g.Key, null), ["QtyAllocated"] = g.Sum(s => s.QuantityAllocated) }).ToList()));
            // The item must be in the from-bin; DecimalValue = what can be moved from it, Int32Value = its pallets.
            foreach (var path in new[] { "api/IMTrx/ValidateBinFrom", "api/IMTrx/ValidateBinFromWithAllocations" })
            InquiryApi.Get(app, state, path, q =>
            {
                string co = q("companyCode"), wh = q("warehouseFrom"), bin = q("binFrom");
                if (state.FindBin(co, wh, bin) == null) return new ResponseSet { ErrorDescription = $"Bin {bin} is not valid in warehouse {wh}." };
                var rows = state.Stock(co, q("itemCode"), wh, bin, q("lotSerNo")).Where(s => s.QuantityOnHand > 0).ToList();
                if (q("itemCode") != "" && rows.Count == 0) return new ResponseSet { ErrorDescription = $"Item {q("itemCode")} is not in bin {bin}." };
                return new ResponseSet { BooleanValue = true, DecimalValue = Available(state, co, q("itemCode"), wh, bin, q("lotSerNo")), Int32Value = rows.Count(s => s.PalletID != ""), StringValue = "" };
            });
            InquiryApi.Get(app, state, "api/IMTrx/LotSnLookup", q => Lookup<JsonObject>.Of(state.Stock(q("companyCode"), q("itemCode"), q("warehouseCode"), q("binCode"))
                .Where(s => s.LotSerialNo != "" && s.QuantityOnHand > 0).GroupBy(s => s.LotSerialNo)
                .Select(g => new JsonObject { ["LotSerialNo"] = g.Key, ["QtyOnHand"] = g.Sum(s => s.QuantityOnHand), ["QtyAllocated"] = g.Sum(s => s.QuantityAllocated), ["ExpireDate"] = g.First().More.Str("ExpirationDate") }).ToList()));
            // DecimalValue = what can still be moved of the lot/serial in the bin; DateTimeNullable = its expiration date.
            InquiryApi.Get(app, state, "api/IMTrx/ValidateLotSerial", q =>
            {
                string co = q("companyCode"), wh = q("warehouseCode").Split('|')[0], bin = q("binCode"), lot = q("lotSerialNo");
                var rows = state.Stock(co, q("itemCode"), wh, bin, lot).Where(s => Same(s.LotSerialNo, lot) && s.QuantityOnHand > 0).ToList();
                if (lot == "" || rows.Count == 0) return new ResponseSet { ErrorDescription = $"Lot/serial {lot} of item {q("itemCode")} is not in bin {bin}." };
                return new ResponseSet { BooleanValue = true, DecimalValue = Available(state, co, q("itemCode"), wh, bin, lot),
                    DateTimeNullable = DateTime.TryParse(rows[0].More.Str("ExpirationDate"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date) ? date : null };
            });
            InquiryApi.Get(app, state, "api/IMTrx/ValidateBinTo", q =>
            {
                string co = q("companyCode"), wh = q("warehouseTo"), bin = q("binTo");
                if (state.FindWarehouse(co, wh)?.IsMultiBin == true && state.FindBin(co, wh, bin) == null) return new ResponseSet { ErrorDescription = $"Bin {bin} is not valid in warehouse {wh}." };
                if (Same(wh, q("warehouseFrom")) && Same(bin, q("binFrom"))) return new ResponseSet { ErrorDescription = "The bin to move to is the bin to move from." };
                return new ResponseSet { BooleanValue = true };
            });
            InquiryApi.Get(app, state, "api/IMTrx/BinToLookup", q => Lookup<JsonObject>.Of(state.Bins.Where(b => Same(b.CompanyCode, q("companyCode")) && Same(b.WarehouseCode, q("warehouseTo")) && !Same(b.BinLocation, q("binFrom")))
                .Select(b => new JsonObject { ["BinID"] = b.BinLocation, ["BinLocation"] = b.BinLocation, ["BinDescription"] = b.BinLocationDesc }).ToList()));
            // A move of more than is available in the from-bin (less what the user has collected from it already) is refused.
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulateTrxTransaction", 11, body =>
            {
                var item = state.FindItem(body.Str("CompanyCode"), body.Str("ItemCode"));
                if (item == null) return $"Item {body.Str("ItemCode")} is not valid.";
                var units = Math.Round(body.Dec("Qty") * PurchaseOrderApi.Factor(item, body.Str("UOM")), 4);
                var available = Available(state, body.Str("CompanyCode"), item.ItemCode, body.Str("WarehouseCode"), body.Str("BinLocation"), body.Str("Lotsn") ?? "");
                return units > available ? $"Quantity {units} is more than the {available} available in bin {body.Str("BinLocation")}." : null;
            });
            PopulateApi.MapProceed(app, state, "api/IMTrx/ProceedIMTrxTran", 11, (line, co) =>
            {
                var item = state.FindItem(co, line.More.Str("ItemCode"));
                if (item == null) return $"Item {line.More.Str("ItemCode")} is not valid.";
                var units = Math.Round(line.More.Dec("Qty") * PurchaseOrderApi.Factor(item, line.More.Str("UOM")), 4);
                string from = line.More.Str("WarehouseCode"), to = line.More.Str("ToWarehouseCode") ?? from, lot = line.More.Str("Lotsn") ?? "";
                var rows = state.Stock(co, item.ItemCode, from, line.More.Str("BinLocation"), lot).Where(s => Same(s.LotSerialNo, lot)).ToList();
                var expiration = line.More.Str("ExpirationDate") ?? rows.FirstOrDefault()?.More.Str("ExpirationDate");
                // Taken from the rows of the bin (lot) that Available counts, loose or on pallets, the line's pallet first.
                if (rows.Sum(s => s.QuantityOnHand - s.QuantityAllocated) < units) return $"Quantity {units} of {item.ItemCode} {lot} is no longer on hand in bin {line.More.Str("BinLocation")}.";
                var left = units;
                foreach (var row in rows.OrderBy(s => !Same(s.PalletID, line.More.Str("PalletID") ?? "")))
                {
                    var taken = Math.Min(left, Math.Max(0, row.QuantityOnHand - row.QuantityAllocated));
                    row.QuantityOnHand -= taken;
                    left -= taken;
                }
                state.Receive(co, item.ItemCode, to, line.More.Str("AltBinLocation"), lot, "", units, expiration);
                Console.WriteLine($"moved {units} {item.StandardUnitOfMeasure} of {item.ItemCode} {lot} from {from} {line.More.Str("BinLocation")} to {to} {line.More.Str("AltBinLocation")}");
                return null;
            });
        }

        // On hand less allocated in the bin (lot), less what users have collected to move from it.
        static decimal Available(WmsState state, string co, string item, string wh, string bin, string lot)
        {
            var rows = state.Stock(co, item, wh, bin, lot);
            var collected = state.Collected.Where(l => l.TransactionCode == 11 && !l.Sent && Same(l.More.Str("ItemCode"), item) && Same(l.More.Str("WarehouseCode"), wh)
                && Same(l.More.Str("BinLocation") ?? "", bin ?? "") && (string.IsNullOrEmpty(lot) || Same(l.More.Str("Lotsn"), lot)));
            return rows.Sum(s => s.QuantityOnHand - s.QuantityAllocated) - collected.Sum(l => l.More.Dec("Qty") * PurchaseOrderApi.Factor(state.FindItem(co, item), l.More.Str("UOM")));
        }
    }
}
