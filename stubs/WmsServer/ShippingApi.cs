// Stands in for ConnectIt's Shipping controller (packing): shippers, the sales order and its lines, boxes,
// and posting the collected lines (shipped quantities rise, on-hand falls in the bins shipped from).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class ShippingApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            InquiryApi.Get(app, state, "api/Shipping/ValidateShipper", q => new ResponseSet { BooleanValue = state.Shippers.Any(s => Same(s.CompanyCode, q("companyCode")) && Same(s.ShipperID, q("shipperID"))) });
            InquiryApi.Get(app, state, "api/Shipping/ShipperLookup", q => Lookup<Shipper>.Of(state.Shippers.Where(s => Same(s.CompanyCode, q("companyCode1"))).ToList()));
            foreach (var path in new[] { "api/Shipping/ValidateSalesOrder", "api/Invoicing/ValidateQuickPickSalesOrder", "api/Invoicing/ValidateSalesOrder" })
            InquiryApi.Get(app, state, path, q =>
            {
                var so = state.FindSO(q("companyCode"), q("salesOrderNo"));
                if (so == null) return Lookup<JsonObject>.Error($"Sales Order {q("salesOrderNo")} not found.");
                if (so.Items.All(l => l.QuantityShipped >= l.QuantityOrdered)) return Lookup<JsonObject>.Error($"Sales Order {so.SalesOrderNo} is fully shipped.");
                var inUse = Open(state, path.Contains("Shipping") ? 22 : path.Contains("QuickPick") ? 25 : 21, so.CompanyCode, so.SalesOrderNo).FirstOrDefault()?.UserId ?? "";
                return Lookup<JsonObject>.Of(new List<JsonObject> { new JsonObject
                {
                    ["SalesOrder"] = JsonNode.Parse(System.Text.Json.JsonSerializer.Serialize(so, Json)), ["SOWarehouseCode"] = so.WareHouseCode, ["InUseUser"] = inUse,
                    ["UsedByDiffUser"] = inUse != "" && !Same(inUse, q("masUserID")), ["ItemsWithAliases"] = new JsonArray(), ["CustomerCreditHold"] = so.More.Str("CreditHold") ?? "N",
                } });
            });
            app.MapPost("api/Shipping/PostGetLines4SOItem", (Dictionary<string, JsonElement> body) => { lock (state.Sync) return Lines4Item(state, 22, body.Str("CompanyCode"), body.Str("OrderNo"), body.Str("ItemCode"), body.Str("AliasItemCode")); });
            InquiryApi.Get(app, state, "api/Shipping/GetLines4SOItem", q => Lines4Item(state, 22, q("companyCode"), q("salesOrderNo"), q("itemCode"), q("aliasItemCode")));
            // SalesOrderCommon, shared by the sales order screens (tranCode 22 shipping, 21 invoicing, 25 picking): the bins and lots to take the item from.
            foreach (var path in new[] { "api/SalesOrderCommon/ValidateBin", "api/SalesOrderCommon/ValidateBinQuickPick" })
                InquiryApi.Get(app, state, path, q =>
                {
                    string co = q("companyCode"), wh = q("warehouseCode"), bin = q("binCode");
                    if (state.FindBin(co, wh, bin) == null) return new ResponseSet { ErrorDescription = $"Bin {bin} is not valid in warehouse {wh}." };
                    return new ResponseSet { BooleanValue = q("itemCode") == "" || Free(state, path.EndsWith("QuickPick") ? 25 : TranCode(q), co, q("itemCode"), wh, bin, q("lotSerNo")) > 0 };
                });
            InquiryApi.Get(app, state, "api/SalesOrderCommon/BinLookup", q => Lookup<JsonObject>.Of(state.Stock(q("companyCode"), q("itemCode"), q("warehouseCode"), lot: q("lotSerNo"))
                .Where(s => s.QuantityOnHand > 0).GroupBy(s => s.BinLocation)
                .Select(g => new JsonObject { ["BinID"] = g.Key, ["QtyOnHand"] = g.Sum(s => s.QuantityOnHand), ["QtyAllocated"] = g.Sum(s => s.QuantityAllocated),
                    ["QtyInScanning"] = g.Sum(s => s.QuantityOnHand - s.QuantityAllocated) - Free(state, TranCode(q), q("companyCode"), q("itemCode"), q("warehouseCode"), g.Key, q("lotSerNo")) }).ToList()));
            InquiryApi.Get(app, state, "api/SalesOrderCommon/LotSnLookup", q => Lookup<JsonObject>.Of(state.Stock(q("companyCode"), q("itemCode"), q("warehouseCode"), q("binCode"))
                .Where(s => s.LotSerialNo != "" && s.QuantityOnHand > 0).GroupBy(s => s.LotSerialNo)
                .Select(g => new JsonObject { ["LotSerialNo"] = g.Key, ["QtyOnHand"] = g.Sum(s => s.QuantityOnHand), ["QtyAllocated"] = g.Sum(s => s.QuantityAllocated), ["ExpireDate"] = g.First().More.Str("ExpirationDate") }).ToList()));
            // DecimalValue = what can still be taken of the lot/serial (in the bin); DateTimeNullable = its expiration date.
            foreach (var path in new[] { "api/Shipping/ValidateLotSerial", "api/Invoicing/ValidateLotSerial", "api/WavePick/ValidateLotSerial" })
                InquiryApi.Get(app, state, path, q =>
                {
                    string co = q("companyCode"), lot = q("lotSerialNo");
                    var free = Free(state, path.Contains("Shipping") ? 22 : path.Contains("Invoicing") ? 21 : 25, co, q("itemCode"), q("warehouseCode"), q("binCode"), lot);
                    var row = state.Stock(co, q("itemCode"), q("warehouseCode"), q("binCode"), lot).FirstOrDefault(s => lot != "" && Same(s.LotSerialNo, lot) && s.QuantityOnHand > 0);
                    if (row == null) return new ResponseSet { ErrorDescription = $"Lot/serial {lot} of item {q("itemCode")} is not on hand{(q("binCode") == "" ? "" : " in bin " + q("binCode"))}." };
                    return new ResponseSet { BooleanValue = free > 0, DecimalValue = free,
                        DateTimeNullable = DateTime.TryParse(row.More.Str("ExpirationDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null };
                });
            // A line for an item not on the order, above what the bin holds, or above the order (unless over-shipping is allowed) is refused.
            // DecimalValue = the line's quantity shipped, with what is collected.
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulateShippingTransaction", 22, body => Refused(state, 22, body), line => Shipped(state, 22, line));
            PopulateApi.MapProceed(app, state, "api/Shipping/ProceedShippingTran", 22, (line, co) => Ship(state, line, co));
            // The reviews (shipping, invoicing): the bins and lots of the user's collected lines of the item, deleting the order's lines, moving lines to another box.
            foreach (var (screen, tranCode) in new[] { ("Shipping", 22), ("Invoicing", 21) })
            {
                InquiryApi.Get(app, state, $"api/{screen}/DeleteBinLookup", q => Lookup<JsonObject>.Of(Mine(state, tranCode, q).GroupBy(l => l.More.Str("BinLocation") ?? "")
                    .Select(g => new JsonObject { ["BinID"] = g.Key, ["QtyOnHand"] = g.Sum(l => l.More.Dec("Qty")) }).ToList()));
                InquiryApi.Get(app, state, $"api/{screen}/DeleteLotSnLookup", q => Lookup<JsonObject>.Of(Mine(state, tranCode, q).Where(l => Same(l.More.Str("BinLocation") ?? "", q("binLocation")))
                    .GroupBy(l => l.More.Str("Lotsn") ?? "").Select(g => new JsonObject { ["LotSerialNo"] = g.Key, ["QtyOnHand"] = g.Sum(l => l.More.Dec("Qty")) }).ToList()));
                InquiryApi.Get(app, state, $"api/{screen}/DeleteOrder", q => PopulateApi.Delete(state, PopulateApi.Pending(state, q("companyCode"), q("userID"), tranCode, q("orderNo"))));
            }
            InquiryApi.Get(app, state, "api/Delete/UpdateBoxInReview", q =>
            {
                var lines = state.Collected.Where(l => !l.Sent && Same(l.UserId, q("userID")) && Same(l.CompanyCode, q("companyCode")) && Same(l.HeaderKey, q("headerKey"))
                    && (q("detailKey") == "" ? Same(l.More.Str("PackageNo"), q("frompackageNo")) : l.LineId.ToString() == q("detailKey"))).ToList();
                foreach (var line in lines)
                    line.More["PackageNo"] = JsonSerializer.SerializeToElement(q("toPackageNo"));
                return lines.Count == 0 ? new ResponseSet { ErrorDescription = "No collected line matches." } : new ResponseSet { BooleanValue = true, Int32Value = lines.Count };
            });
            // The user's orders with collected lines that leave lines of the order unresolved.
            foreach (var path in new[] { "api/Shipping/ShortSOLookup", "api/Invoicing/ShortSOLookup" })
                InquiryApi.Get(app, state, path, q =>
                {
                    string co = q("companyCode2") + q("companyCode1");
                    var mine = PopulateApi.Pending(state, co, q("userID"), TranCode(q), null).ToList();
                    return Lookup<JsonObject>.Of(mine.Select(l => state.FindSO(co, l.More.Str("OrderNo"))).Where(o => o != null).Distinct()
                        .Where(o => o.Items.Any(l => l.Done(TranCode(q)) + Collected(state, TranCode(q), co, o.SalesOrderNo, l.LineKey) < l.QuantityOrdered))
                        .Select(o => new JsonObject { ["SalesOrderNo"] = o.SalesOrderNo, ["CustomerNo"] = o.CustomerNo, ["WarehouseCode"] = o.WareHouseCode,
                            ["TotalQtyOrd"] = o.Items.Sum(l => l.QuantityOrdered), ["TotalQtyShp"] = o.Items.Sum(l => l.QuantityShipped), ["LinesCount"] = o.Items.Count }).ToList());
                });
            // The order's lines left to ship (what is collected and not yet posted counts as shipped).
            app.MapPost("api/Shipping/PostGetSOUnresolvedLines", (Dictionary<string, JsonElement> body) => { lock (state.Sync) return Unresolved(state, 22, body.Str("CompanyCode"), body.Str("OrderNo")); });
            foreach (var path in new[] { "api/Shipping/GetUnresolvedLines", "api/Shipping/GetBinUnresolvedLines", "api/Invoicing/GetUnresolvedLines", "api/Invoicing/GetBinUnresolvedLines" })
                InquiryApi.Get(app, state, path, q => Unresolved(state, path.Contains("Invoicing") ? 21 : 22, q("companyCode"), q("salesOrderNo")));
            // The open orders of the warehouses named ('000','001'), by number or customer.
            foreach (var path in new[] { "api/SalesOrderCommon/SalesOrderLookup", "api/SalesOrderCommon/SalesOrderLookupMulti" })
                InquiryApi.Get(app, state, path, q => InquiryApi.Paged(state.SalesOrders.Where(o => Same(o.CompanyCode, q("companyCode")) && o.Items.Any(l => l.QuantityShipped < l.QuantityOrdered)
                    && (q("warehouses") == "" || q("warehouses").Split(',').Any(w => Same(w.Trim('\'', ' '), o.WareHouseCode)))
                    && (o.SalesOrderNo.Contains(q("filter")) || (o.CustomerNo ?? "").Contains(q("filter"), StringComparison.OrdinalIgnoreCase)))
                    .Select(o => new JsonObject { ["SalesOrderNo"] = o.SalesOrderNo, ["Customer"] = o.CustomerNo, ["Details"] = o.More.Str("Comment"), ["WarehouseCode"] = o.WareHouseCode,
                        ["Ship_Date"] = o.More.Str("OrderDate"), ["LinesCount"] = o.Items.Count }).ToList(), q));
            // The box after the highest one the user has packed for the order (0001 for none).
            InquiryApi.Get(app, state, "api/Shipping/GetNextBox", q => new ResponseSet
            {
                BooleanValue = true,
                StringValue = (state.Collected.Where(l => l.TransactionCode == 22 && Same(l.UserId, q("masUserID")) && Same(l.CompanyCode, q("companyCode")) && Same(l.More.Str("OrderNo"), q("salesOrderNo")))
                    .Select(l => int.TryParse(l.More.Str("PackageNo"), out var box) ? box : 0).DefaultIfEmpty(0).Max() + 1).ToString("0000"),
            });
        }

        // The order's lines of the item (by code or alias; in the warehouse when one is named), their shipped quantity counting what is collected and not yet posted.
        internal static Lookup<JsonObject> Lines4Item(WmsState state, int tranCode, string co, string orderNo, string itemCode, string alias, string wh = "")
        {
            var so = state.FindSO(co, orderNo);
            if (so == null) return Lookup<JsonObject>.Error($"Sales Order {orderNo} not found.");
            var item = state.FindItem(co, itemCode) ?? state.FindItem(co, alias);
            if (item == null) return Lookup<JsonObject>.Error($"Item {itemCode} not found.");
            var lines = so.Items.Where(l => Same(l.ItemCode, item.ItemCode)).ToList();
            if (lines.Count == 0) return Lookup<JsonObject>.Error($"Item {item.ItemCode} is not on Sales Order {so.SalesOrderNo}.");
            if (wh != "" && !lines.Any(l => Same(l.WarehouseCode, wh))) return Lookup<JsonObject>.Error($"Sales Order {so.SalesOrderNo} ships {item.ItemCode} from warehouse {lines[0].WarehouseCode}, not {wh}.");
            return Lookup<JsonObject>.Of(lines.Where(l => wh == "" || Same(l.WarehouseCode, wh)).Select(l =>
            {
                var node = InquiryApi.ItemInfo(state, item, l.WarehouseCode, state.Stock(co, item.ItemCode, l.WarehouseCode));
                node["LineKey"] = l.LineKey;
                node["WarehouseCode"] = l.WarehouseCode;
                node["QuantityOrdered"] = l.QuantityOrdered;
                node["QuantityShipped"] = l.Done(tranCode) + Collected(state, tranCode, co, so.SalesOrderNo, l.LineKey);
                node["QuantityBackOrdered"] = l.More.Dec("QuantityBackOrdered");
                node["SalesUnitOfMeasure"] = l.UnitOfMeasure;
                node["SalesUMConvFctr"] = PurchaseOrderApi.Factor(item, l.UnitOfMeasure);
                return node;
            }).ToList());
        }

        internal static Lookup<JsonObject> Unresolved(WmsState state, int tranCode, string co, string orderNo)
        {
            var so = state.FindSO(co, orderNo);
            if (so == null) return Lookup<JsonObject>.Error($"Sales Order {orderNo} not found.");
            return Lookup<JsonObject>.Of(so.Items.Select(l => (Line: l, Shipped: l.Done(tranCode) + Collected(state, tranCode, co, so.SalesOrderNo, l.LineKey))).Where(l => l.Shipped < l.Line.QuantityOrdered)
                .Select(l => new JsonObject { ["LineKey"] = l.Line.LineKey, ["ItemCode"] = l.Line.ItemCode, ["ItemDescription"] = l.Line.More.Str("ItemCodeDesc"), ["Valuation"] = l.Line.More.Str("Valuation"),
                    ["UnitOfMeasure"] = l.Line.UnitOfMeasure, ["QtyOrdered"] = l.Line.QuantityOrdered, ["QtyShipped"] = l.Shipped, ["QtyLeft2Ship"] = l.Line.QuantityOrdered - l.Shipped }).ToList());
        }

        // What is collected and not yet posted for a line, in the line's unit.
        internal static decimal Collected(WmsState state, int tranCode, string co, string orderNo, string lineKey) =>
            state.Collected.Where(l => l.TransactionCode == tranCode && !l.Sent && Same(l.CompanyCode, co) && Same(l.More.Str("OrderNo"), orderNo) && Same(l.More.Str("LineKey"), lineKey)).Sum(l => l.More.Dec("Qty"));

        internal static string Refused(WmsState state, int tranCode, Dictionary<string, JsonElement> body)
        {
            string co = body.Str("CompanyCode"), lot = body.Str("Lotsn") ?? "";
            var so = state.FindSO(co, body.Str("OrderNo"));
            var line = so?.Items.FirstOrDefault(l => Same(l.LineKey, body.Str("LineKey")) || (body.Str("LineKey") == null && Same(l.ItemCode, body.Str("ItemCode"))));
            var item = state.FindItem(co, body.Str("ItemCode"));
            if (so == null || line == null || item == null) return $"Item {body.Str("ItemCode")} is not on Sales Order {body.Str("OrderNo")}.";
            var units = Math.Round(body.Dec("Qty") * PurchaseOrderApi.Factor(item, body.Str("UOM")), 4);
            var free = Free(state, tranCode, co, item.ItemCode, body.Str("WarehouseCode") ?? line.WarehouseCode, body.Str("BinLocation"), lot);
            if (units > free) return $"Quantity {units} of {item.ItemCode} is more than the {free} available{(string.IsNullOrEmpty(body.Str("BinLocation")) ? "" : " in bin " + body.Str("BinLocation"))}.";
            var total = line.Done(tranCode) + Collected(state, tranCode, co, so.SalesOrderNo, line.LineKey) + body.Dec("Qty");
            if (total > line.QuantityOrdered && body.Str("AllowOverShip") != "true") return $"Quantity {total} of {item.ItemCode} is more than the {line.QuantityOrdered} ordered on Sales Order {so.SalesOrderNo}.";
            return null;
        }

        internal static decimal Shipped(WmsState state, int tranCode, CollectedLine collected) =>
            (state.FindSO(collected.CompanyCode, collected.More.Str("OrderNo"))?.Items.FirstOrDefault(l => Same(l.LineKey, collected.More.Str("LineKey")))?.Done(tranCode) ?? 0)
            + Collected(state, tranCode, collected.CompanyCode, collected.More.Str("OrderNo"), collected.More.Str("LineKey"));

        // Posts a collected line: the order line's shipped quantity rises, on-hand falls where it was taken from;
        // a pick (25, quick picking) moves the quantity to its staging location and counts as picked instead.
        internal static string Ship(WmsState state, CollectedLine collected, string co)
        {
            var so = state.FindSO(co, collected.More.Str("OrderNo"));
            var line = so?.Items.FirstOrDefault(l => Same(l.LineKey, collected.More.Str("LineKey")) || (collected.More.Str("LineKey") == null && Same(l.ItemCode, collected.More.Str("ItemCode"))));
            var item = state.FindItem(co, collected.More.Str("ItemCode"));
            if (so == null || line == null || item == null) return $"Item {collected.More.Str("ItemCode")} is not on Sales Order {collected.More.Str("OrderNo")}.";
            var units = Math.Round(collected.More.Dec("Qty") * PurchaseOrderApi.Factor(item, collected.More.Str("UOM")), 4);
            string wh = collected.More.Str("WarehouseCode") ?? line.WarehouseCode, bin = collected.More.Str("BinLocation") ?? "", lot = collected.More.Str("Lotsn") ?? "";
            var row = state.Stock(co, item.ItemCode, wh, bin, lot).FirstOrDefault(s => s.QuantityOnHand >= units && (lot == "" || Same(s.LotSerialNo, lot)));
            if (row == null) return $"Quantity {units} of {item.ItemCode} {lot} is no longer on hand{(bin == "" ? "" : " in bin " + bin)}.";
            row.QuantityOnHand -= units;
            if (collected.TransactionCode == 25)
            {
                state.Receive(co, item.ItemCode, wh, collected.More.Str("StageLocation"), lot, "", units, row.More.Str("ExpirationDate"));
                line.QuantityPicked += collected.More.Dec("Qty");
                Console.WriteLine($"picked {units} {item.StandardUnitOfMeasure} of {item.ItemCode} {lot} from {wh} {row.BinLocation} to {collected.More.Str("StageLocation")} on SO {so.SalesOrderNo} line {line.LineKey}");
                return null;
            }
            line.QuantityShipped += collected.More.Dec("Qty");
            Console.WriteLine($"shipped {units} {item.StandardUnitOfMeasure} of {item.ItemCode} {lot} from {wh} {row.BinLocation} on SO {so.SalesOrderNo} line {line.LineKey} (box {collected.More.Str("PackageNo")})");
            return null;
        }

        static int TranCode(Func<string, string> q) => int.TryParse(q("tranCode"), out var code) ? code : 22;

        // On hand less allocated in the bin (lot), less what is collected to take from it and not yet posted.
        internal static decimal Free(WmsState state, int tranCode, string co, string itemCode, string wh, string bin, string lot)
        {
            var item = state.FindItem(co, itemCode);
            if (item == null) return 0;
            var collected = state.Collected.Where(l => l.TransactionCode == tranCode && !l.Sent && Same(l.CompanyCode, co) && Same(l.More.Str("ItemCode"), item.ItemCode)
                && Same(l.More.Str("WarehouseCode"), wh) && (string.IsNullOrEmpty(bin) || Same(l.More.Str("BinLocation"), bin)) && (string.IsNullOrEmpty(lot) || Same(l.More.Str("Lotsn"), lot)));
            return state.Stock(co, item.ItemCode, wh, bin, lot).Sum(s => s.QuantityOnHand - s.QuantityAllocated)
                - collected.Sum(l => l.More.Dec("Qty") * PurchaseOrderApi.Factor(item, l.More.Str("UOM")));
        }

        static IEnumerable<CollectedLine> Mine(WmsState state, int tranCode, Func<string, string> q) =>
            PopulateApi.Pending(state, q("companyCode"), q("userID"), tranCode, q("orderNo")).Where(l => Same(l.More.Str("ItemCode"), q("itemCode")));

        // The lines collected for the order with the transaction code and not yet posted, by any user.
        internal static IEnumerable<CollectedLine> Open(WmsState state, int tranCode, string co, string salesOrderNo) =>
            state.Collected.Where(l => l.TransactionCode == tranCode && !l.Sent && Same(l.CompanyCode, co) && Same(l.More.Str("OrderNo"), salesOrderNo));
    }
}
