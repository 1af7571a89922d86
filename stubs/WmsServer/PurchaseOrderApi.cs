// Stands in for ConnectIt's POOrder controller and the receiving calls of IMRcptBin/IMRcptItem/SalesOrderCommon:
// batches, purchase orders with their lines, bins, lot/serial numbers, and posting the collected receipt lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class PurchaseOrderApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // BooleanValue = the batch exists (String2Value its comment; Int32Value -999 and StringValue the owner of a private batch).
            InquiryApi.Get(app, state, "api/POOrder/ValidatePOBatch", q => ValidateBatch(state, q("companyCode2"), "P/O", q("batchNo")));
            InquiryApi.Get(app, state, "api/POOrder/POBatchLookup", q => Lookup<BatchNumber>.Of(state.Batches.Where(b => Same(b.CompanyCode, q("companyCode1")) && b.ModuleCode == "P/O").ToList()));
            InquiryApi.Get(app, state, "api/SalesOrderCommon/GetNextBatchNo", q =>
            {
                var numbers = state.Batches.Where(b => Same(b.CompanyCode, q("companyCode")) && Same(b.ModuleCode, q("moduleCode"))).Select(b => int.TryParse(b.BatchNo, out var n) ? n : 0)
                    .Concat(state.Collected.Select(l => int.TryParse(l.More.Str("BatchNo"), out var n) ? n : 0));
                return new ResponseSet { BooleanValue = true, StringValue = (numbers.DefaultIfEmpty(0).Max() + 1).ToString("00000") };
            });
            InquiryApi.Get(app, state, "api/POOrder/ValidatePurchaseOrder", q =>
            {
                var po = FindPO(state, q("companyCode"), q("purchaseOrderNo"));
                if (po == null) return Lookup<JsonObject>.Error($"Purchase Order {q("purchaseOrderNo")} not found.");
                if (po.Items.Count == 0) return Lookup<JsonObject>.Of(new List<JsonObject>());
                var inUse = state.Collected.FirstOrDefault(l => l.TransactionCode == 31 && Same(l.CompanyCode, po.CompanyCode) && Same(OrderNo(l), po.PurchaseOrderNo))?.UserId ?? "";
                return Lookup<JsonObject>.Of(new List<JsonObject> { new JsonObject
                {
                    ["PurchaseOrderNo"] = po.PurchaseOrderNo, ["POWarehouseCode"] = po.WareHouseCode, ["VendorNo"] = po.VendorNo, ["OrderStatus"] = po.OrderStatus,
                    ["UseMultiBin"] = state.FindWarehouse(po.CompanyCode, po.WareHouseCode)?.IsMultiBin ?? false, ["InUseUser"] = inUse,
                    ["UsedByDiffUser"] = inUse != "" && !Same(inUse, q("masUserID")), ["IsFinished"] = po.Items.All(l => l.QuantityReceived >= l.QuantityOrdered),
                    ["ROGBin"] = state.FindWarehouse(po.CompanyCode, po.WareHouseCode)?.More.Str("POBinLocation") ?? "",
                } });
            });
            // The header the user works on; nothing to keep here beyond the collected lines themselves.
            app.MapPost("api/Populate/PostCreateLockingHeader", () => new ResponseSet { BooleanValue = true });
            InquiryApi.Get(app, state, "api/Populate/DeleteBlankHeaders", q => new ResponseSet { BooleanValue = true });
            // The PO lines of the item (by item code or alias); "not found" when it is neither.
            InquiryApi.Get(app, state, "api/POOrder/GetLines4POItem", q =>
            {
                var po = FindPO(state, q("companyCode"), q("purchaseOrderNo"));
                if (po == null) return Lookup<JsonObject>.Error($"Purchase Order {q("purchaseOrderNo")} not found.");
                var item = state.FindItem(po.CompanyCode, q("itemCode")) ?? state.FindItem(po.CompanyCode, q("aliasItemCode"));
                if (item == null) return Lookup<JsonObject>.Error($"Item {q("itemCode")} not found.");
                var lines = po.Items.Where(l => Same(l.ItemCode, item.ItemCode)).ToList();
                if (lines.Count == 0) return Lookup<JsonObject>.Error($"Item {item.ItemCode} is not on Purchase Order {po.PurchaseOrderNo}.");
                return Lookup<JsonObject>.Of(lines.Select(l => LineInfo(state, po, l, item)).ToList());
            });
            InquiryApi.Get(app, state, "api/POOrder/PurchaseOrderLookupPaged", q => InquiryApi.Paged(state.PurchaseOrders.Where(p => Same(p.CompanyCode, q("companyCode"))
                && p.Items.Any(l => l.QuantityReceived < l.QuantityOrdered) && (p.PurchaseOrderNo.Contains(q("filter")) || (p.PurchaseName ?? "").Contains(q("filter"), StringComparison.OrdinalIgnoreCase)))
                .Select(p => new JsonObject { ["PurchaseOrderNo"] = p.PurchaseOrderNo, ["VendorNo"] = p.VendorNo, ["PurchaseName"] = p.PurchaseName, ["WarehouseCode"] = p.WareHouseCode,
                    ["PurchaseOrderDate"] = p.More.Str("PurchaseOrderDate"), ["TotalQtyOrd"] = p.Items.Sum(l => l.QuantityOrdered), ["TotalQtyRcvd"] = p.Items.Sum(l => l.QuantityReceived) }).ToList(), q));
            // The user's orders with collected lines that leave lines of the order unresolved.
            InquiryApi.Get(app, state, "api/POOrder/ShortPOLookup", q =>
            {
                var mine = state.Collected.Where(l => l.TransactionCode == 31 && !l.Sent && Same(l.UserId, q("masUserID")) && Same(l.CompanyCode, q("companyCode4"))).ToList();
                return Lookup<JsonObject>.Of(mine.Select(l => FindPO(state, l.CompanyCode, OrderNo(l))).Where(p => p != null).Distinct()
                    .Where(p => p.Items.Any(line => line.QuantityReceived + mine.Where(l => Same(OrderNo(l), p.PurchaseOrderNo) && Same(l.More.Str("LineKey"), line.LineKey)).Sum(l => l.More.Dec("Qty")) < line.QuantityOrdered))
                    .Select(p => new JsonObject { ["PurchaseOrderNo"] = p.PurchaseOrderNo, ["VendorNo"] = p.VendorNo, ["PurchaseName"] = p.PurchaseName, ["WarehouseCode"] = p.WareHouseCode,
                        ["TotalQtyOrd"] = p.Items.Sum(l => l.QuantityOrdered), ["TotalQtyRcvd"] = p.Items.Sum(l => l.QuantityReceived) }).ToList());
            });
            InquiryApi.Get(app, state, "api/IMRcptBin/ValidateBin", q => new ResponseSet { BooleanValue = state.FindBin(q("companyCode"), q("warehouseCode"), q("binID")) != null });
            InquiryApi.Get(app, state, "api/POOrder/ValidateSN4Duplicates", q => ValidateNewSerial(state, q("companyCode"), q("itemCode"), q("serialNo")));
            // DecimalValue = the line's quantity received so far, this line included (as the app's offline mapper answers).
            PopulateApi.MapCollect(app, state, "api/Populate/PostPopulatePOTransaction", 31, amount: line => (FindPO(state, line.CompanyCode, OrderNo(line))?.Items.FirstOrDefault(l => Same(l.LineKey, line.More.Str("LineKey")))?.QuantityReceived ?? 0)
                + PopulateApi.Pending(state, line.CompanyCode, line.UserId, 31, OrderNo(line)).Where(l => Same(l.More.Str("LineKey"), line.More.Str("LineKey"))).Sum(l => l.More.Dec("Qty")));
            // The review's look-ups of the collected bins and lots of an item, and the delete of the user's lines of an order.
            InquiryApi.Get(app, state, "api/POOrder/DeleteBinLookup", q => Lookup<JsonObject>.Of(PopulateApi.Pending(state, q("companyCode"), q("userID"), 31, q("orderNo"))
                .Where(l => Same(l.More.Str("ItemCode"), q("itemCode"))).GroupBy(l => l.More.Str("BinLocation") ?? "")
                .Select(g => new JsonObject { ["BinID"] = g.Key, ["QtyOnHand"] = g.Sum(l => EnteredQty(state, l)) }).ToList()));
            InquiryApi.Get(app, state, "api/POOrder/DeleteLotSnLookup", q => Lookup<JsonObject>.Of(PopulateApi.Pending(state, q("companyCode"), q("userID"), 31, q("orderNo"))
                .Where(l => Same(l.More.Str("ItemCode"), q("itemCode")) && Same(l.More.Str("BinLocation") ?? "", q("binLocation"))).GroupBy(l => l.More.Str("Lotsn") ?? "")
                .Select(g => new JsonObject { ["LotSerialNo"] = g.Key, ["QtyOnHand"] = g.Sum(l => EnteredQty(state, l)) }).ToList()));
            InquiryApi.Get(app, state, "api/POOrder/DeleteOrder", q => PopulateApi.Delete(state, PopulateApi.Pending(state, q("companyCode"), q("userID"), 31, q("orderNo"))));
            PopulateApi.MapProceed(app, state, "api/POOrder/ProceedPOTran", 31, (line, co) =>
            {
                var po = FindPO(state, co, OrderNo(line));
                var item = state.FindItem(co, line.More.Str("ItemCode"));
                if (po == null || item == null) return $"Line of {line.More.Str("ItemCode")} on {OrderNo(line)} is not valid.";
                var poLine = po.Items.FirstOrDefault(l => Same(l.LineKey, line.More.Str("LineKey"))) ?? po.Items.FirstOrDefault(l => Same(l.ItemCode, item.ItemCode));
                // Qty is in the PO line's unit of measure.
                var units = Math.Round(line.More.Dec("Qty") * Factor(item, poLine?.UnitOfMeasure ?? line.More.Str("UOM")), 4);
                state.Receive(co, item.ItemCode, line.More.Str("WarehouseCode") ?? po.WareHouseCode, line.More.Str("BinLocation"), line.More.Str("Lotsn"), line.More.Str("PalletID"), units, line.More.Str("ExpirationDate"));
                if (poLine != null) poLine.QuantityReceived += line.More.Dec("Qty");
                Console.WriteLine($"received {units} {item.StandardUnitOfMeasure} of {item.ItemCode} on PO {po.PurchaseOrderNo}");
                return null;
            });
        }

        // BooleanValue = the batch exists (String2Value its comment; Int32Value -999 and StringValue the owner of a private batch).
        internal static ResponseSet ValidateBatch(WmsState state, string co, string module, string batchNo)
        {
            var batch = state.Batches.FirstOrDefault(b => Same(b.CompanyCode, co) && b.ModuleCode == module && Same(b.BatchNo, batchNo));
            if (batch == null) return new ResponseSet();
            var owner = batch.More.Str("UserID") ?? "";
            return new ResponseSet { BooleanValue = true, String2Value = batch.More.Str("Comment") ?? "", StringValue = owner, Int32Value = owner != "" ? -999 : 0 };
        }

        // A serial number already on hand, or already collected, is a duplicate.
        internal static ResponseSet ValidateNewSerial(WmsState state, string co, string item, string serial)
        {
            var duplicate = state.Stock(co, item, null).Any(s => Same(s.LotSerialNo, serial) && s.QuantityOnHand > 0)
                || state.Collected.Any(l => Same(l.CompanyCode, co) && Same(l.More.Str("ItemCode"), item) && Same(l.More.Str("Lotsn"), serial));
            return duplicate ? new ResponseSet { ErrorDescription = $"Serial number {serial} already exists for item {item}." } : new ResponseSet { BooleanValue = true };
        }

        // A collected line's quantity in the unit of measure it was entered in (its Qty is in the PO line's unit).
        internal static decimal EnteredQty(WmsState state, CollectedLine line)
        {
            var item = state.FindItem(line.CompanyCode, line.More.Str("ItemCode"));
            var poLine = FindPO(state, line.CompanyCode, OrderNo(line) ?? "")?.Items.FirstOrDefault(l => Same(l.LineKey, line.More.Str("LineKey")));
            return item == null || poLine == null ? line.More.Dec("Qty") : Math.Round(line.More.Dec("Qty") * Factor(item, poLine.UnitOfMeasure) / Factor(item, line.More.Str("UOM")), 4);
        }

        // The serial lines name the order as PurchaseOrderNo only.
        static string OrderNo(CollectedLine line) => line.More.Str("OrderNo") ?? line.More.Str("PurchaseOrderNo");

        static PurchaseOrder FindPO(WmsState state, string co, string number) =>
            state.PurchaseOrders.FirstOrDefault(p => Same(p.CompanyCode, co) && (Same(p.PurchaseOrderNo, number) || Same(p.PurchaseOrderNo.TrimStart('0'), number.TrimStart('0')) && number != ""));

        // Standard units in one unit of measure of the item.
        internal static decimal Factor(Item item, string uom) =>
            Same(uom, item.PurchaseUnitOfMeasure) && !Same(uom, item.StandardUnitOfMeasure) ? item.PurchaseUMConvFctr
            : Same(uom, item.SalesUnitOfMeasure) && !Same(uom, item.StandardUnitOfMeasure) ? item.SalesUMConvFctr : 1;

        static JsonObject LineInfo(WmsState state, PurchaseOrder po, POLine line, Item item)
        {
            var node = InquiryApi.ItemInfo(state, item, line.WarehouseCode, state.Stock(item.CompanyCode, item.ItemCode, line.WarehouseCode));
            node["LineKey"] = line.LineKey;
            node["QuantityOrdered"] = line.QuantityOrdered;
            node["QuantityReceived"] = line.QuantityReceived;
            node["OutstandingQuantity"] = Math.Max(0, line.QuantityOrdered - line.QuantityReceived);
            node["WarehouseCode"] = line.WarehouseCode;
            node["UseMultiBin"] = state.FindWarehouse(po.CompanyCode, line.WarehouseCode)?.IsMultiBin ?? false;
            node["POLineUnitOfMeasure"] = line.UnitOfMeasure;
            node["POLineUMConvFctr"] = Factor(item, line.UnitOfMeasure);
            return node;
        }
    }
}
