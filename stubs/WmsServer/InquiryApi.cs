// Stands in for ConnectIt's ItemInquiry controller (and the IMRcptBin/IMRcptItem lookups the Inquiry screen uses):
// items, bins, lots/serials and pallets with their quantities, computed from the item-lot-serial rows in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class InquiryApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            Get(app, state, "api/ItemInquiry/WarehouseLookup", q => Lookup<JsonObject>.Of(state.Warehouses.Where(w => Same(w.CompanyERPCode, q("companyCode")))
                .Select(w => new JsonObject { ["WarehouseCode"] = w.ERPCode, ["WarehouseDesc"] = w.Name,
                    ["QtyOnHand"] = state.Stock(q("companyCode"), null, w.ERPCode).Sum(s => s.QuantityOnHand) }).ToList()));
            Get(app, state, "api/ItemInquiry/ValidateWarehouse", q => state.FindWarehouse(q("companyCode"), q("warehouseCode")) == null
                ? new ResponseSet { ErrorDescription = $"Warehouse {q("warehouseCode")} is not valid." } : new ResponseSet { BooleanValue = true });
            Get(app, state, "api/ItemInquiry/ItemLookup", q => Lookup<JsonObject>.Of(ItemLookup(state, q("companyCode"), q("warehouseCode1"), "", "", "")));
            Get(app, state, "api/IMRcptItem/{co}/ItemLookupPaged", q => Paged(ItemLookup(state, q("co"), q("warehouseCode"), q("filter"), q("binCode"), q("palletID")), q));
            // The items an alias stands for (none when the code is no alias).
            Get(app, state, "api/IMTrx/GetItems4Alias", q => Lookup<JsonObject>.Of(state.ItemAliases.Where(a => Same(a.CompanyCode, q("companyCode")) && Same(a.AliasItemNo, q("itemAlias")))
                .Select(a => new JsonObject { ["ItemCode"] = a.ItemCode, ["ItemDescription"] = state.FindItem(a.CompanyCode, a.ItemCode)?.ItemCodeDesc, ["AliasItemNo"] = a.AliasItemNo,
                    ["AliasItemDesc"] = a.More.Str("AliasItemDesc"), ["Quantity"] = a.More.Dec("AliasQty") }).ToList()));
            Get(app, state, "api/ItemInquiry/ValidateItem", q =>
            {
                var item = state.FindItem(q("companyCode"), q("itemCode")) ?? state.FindItem(q("companyCode"), q("aliasItemCode"));
                if (item == null) return Lookup<JsonObject>.Error("Invalid item.");
                return Lookup<JsonObject>.Of(new List<JsonObject> { ItemInfo(state, item, q("warehouseCode"), state.Stock(item.CompanyCode, item.ItemCode, q("warehouseCode"))) });
            });
            // One row per bin (and pallet) holding the item.
            Get(app, state, "api/ItemInquiry/BinLookup", q =>
            {
                var rows = state.Stock(q("companyCode1"), q("itemCode"), q("warehouseCode"), lot: q("lotSerialNo"));
                if (q("showZeroQtyBins") != "true") rows = rows.Where(s => s.QuantityOnHand != 0).ToList();
                return Lookup<JsonObject>.Of(rows.GroupBy(s => (s.BinLocation, s.PalletID)).Select(g => BinQty(state, g.Key.BinLocation, g.Key.PalletID, g)).ToList());
            });
            Get(app, state, "api/ItemInquiry/ValidateBin", q =>
            {
                if (state.FindBin(q("companyCode"), q("warehouseCode"), q("binID")) == null) return Lookup<JsonObject>.Error("Invalid Bin.");
                var rows = state.Stock(q("companyCode"), q("itemCode"), q("warehouseCode"), q("binID"), q("lotSerialNo"), q("palletID"));
                return Lookup<JsonObject>.Of(new List<JsonObject> { BinQty(state, q("binID"), q("palletID"), rows) });
            });
            Get(app, state, "api/ItemInquiry/LotSnLookup", q => Lookup<JsonObject>.Of(LotRows(state, q("companyCode"), q("itemCode"), q("warehouseCode"), q("binCode"), "", q("palletID"))));
            Get(app, state, "api/ItemInquiry/ValidateLotSerial", q => Lookup<JsonObject>.Of(LotRows(state, q("companyCode"), q("itemCode"), q("warehouseCode"), q("binCode"), q("lotSerialNo"), q("palletID"))));
            // The items in a bin, one row per item and pallet.
            Get(app, state, "api/ItemInquiry/BinItemLookup", q => Lookup<JsonObject>.Of(state.Stock(q("companyCode"), null, q("warehouseCode"), q("binCode"))
                .Where(s => s.QuantityOnHand != 0).GroupBy(s => (s.ItemCode, s.PalletID))
                .Select(g => ItemInfo(state, state.FindItem(q("companyCode"), g.Key.ItemCode), q("warehouseCode"), g, g.Key.PalletID)).ToList()));
            Get(app, state, "api/ItemInquiry/ValidatePallet", q =>
            {
                var pallet = state.FindPallet(q("companyCode"), q("palletID"));
                if (pallet == null || !Same(pallet.WarehouseCode, q("warehouseCode"))) return Lookup<JsonObject>.Of(new List<JsonObject>());
                var info = PalletInfo(state, pallet);
                return info["TotalQty"].GetValue<decimal>() == 0 ? Lookup<JsonObject>.Error($"NOITEMS: pallet {pallet.PalletID} holds no items.") : Lookup<JsonObject>.Of(new List<JsonObject> { info });
            });
            // By item: the pallets that hold it; by pallet: the items on it.
            Get(app, state, "api/ItemInquiry/PalletItemLookup", q =>
            {
                string co = q("companyCode"), wh = q("warehouseCode");
                if (q("palletID") == "")
                    return Lookup<JsonObject>.Of(state.Stock(co, q("itemCode"), wh).Where(s => s.PalletID != "" && s.QuantityOnHand != 0).Select(s => s.PalletID).Distinct()
                        .Select(id => PalletInfo(state, state.FindPallet(co, id))).ToList());
                return Lookup<JsonObject>.Of(state.Stock(co, null, wh, pallet: q("palletID")).Where(s => s.QuantityOnHand != 0).GroupBy(s => (s.ItemCode, s.LotSerialNo))
                    .Select(g =>
                    {
                        var info = ItemInfo(state, state.FindItem(co, g.Key.ItemCode), wh, g, q("palletID"));
                        info["LotSerialNo"] = g.Key.LotSerialNo;
                        info["WhseBinLocation"] = g.First().BinLocation;
                        return info;
                    }).ToList());
            });
            Get(app, state, "api/ItemInquiry/{co}/PalletLookupPaged", q => Paged(state.Pallets.Where(p => Same(p.CompanyCode, q("co")) && Same(p.WarehouseCode, q("warehouseCode"))
                && string.IsNullOrEmpty(p.More.Str("ToPalletIDLink")) && p.PalletID.Contains(q("filter"), StringComparison.OrdinalIgnoreCase)).Select(p => PalletInfo(state, p)).ToList(), q));
            Get(app, state, "api/ItemInquiry/{co}/GetNestedPalletLookup", q => Lookup<JsonObject>.Of(state.Pallets.Where(p => Same(p.CompanyCode, q("co"))
                && Same(p.WarehouseCode, q("warehouseCode")) && Same(p.More.Str("ToPalletIDLink"), q("palletID"))).Select(p => PalletInfo(state, p)).ToList()));
            Get(app, state, "api/ItemInquiry/UpdatePrimaryBin", q => SetBin(state, q("companyCode"), q("warehouseCode"), q("itemCode"), q("primaryBinID"), true));
            Get(app, state, "api/ItemInquiry/UpdateBinLocation", q => SetBin(state, q("companyCode1"), q("warehouseCode"), q("itemCode"), q("binCode"), false));
            Get(app, state, "api/IMRcptBin/InquiryBinLookup", q => Lookup<JsonObject>.Of(BinLookup(state, q("companyCode"), q("warehouseCode"))));
            Get(app, state, "api/IMRcptBin/BinLookup", q => Lookup<JsonObject>.Of(BinLookup(state, q("companyCode"), q("warehouseCode"))));
            Get(app, state, "api/IMRcptBin/ValidateInquiryBin", q => new ResponseSet { BooleanValue = state.FindBin(q("companyCode"), q("warehouseCode"), q("binID")) != null });
        }

        // A GET endpoint answered under the state's lock; q(name) reads a query or route value ("" when absent).
        internal static void Get(WebApplication app, WmsState state, string pattern, Func<Func<string, string>, object> answer) =>
            app.MapGet(pattern, (HttpContext context) =>
            {
                string q(string name) => (context.Request.RouteValues.TryGetValue(name, out var v) ? v?.ToString() : context.Request.Query[name].ToString()) ?? "";
                lock (state.Sync) return Results.Json(answer(q), Json);
            });

        // One page of a paged lookup (currentPage from 0, pageSize < 1 = all).
        internal static Lookup<JsonObject> Paged(List<JsonObject> records, Func<string, string> q)
        {
            int.TryParse(q("currentPage"), out var page);
            int.TryParse(q("pageSize"), out var size);
            var result = Lookup<JsonObject>.Of(size < 1 ? records : records.Skip(page * size).Take(size).ToList());
            result.TotalCount = records.Count;
            result.CurrentPage = page;
            return result;
        }

        static List<JsonObject> ItemLookup(WmsState state, string co, string wh, string filter, string bin, string pallet) =>
            state.Items.Where(i => Same(i.CompanyCode, co) && (string.IsNullOrEmpty(wh) || state.ItemWarehouses.Any(w => Same(w.CompanyCode, co) && Same(w.ItemCode, i.ItemCode) && Same(w.WarehouseCode, wh)))
                && (i.ItemCode.Contains(filter, StringComparison.OrdinalIgnoreCase) || i.ItemCodeDesc.Contains(filter, StringComparison.OrdinalIgnoreCase))
                && (bin == "" && pallet == "" || state.Stock(co, i.ItemCode, wh, bin, pallet: pallet).Any(s => s.QuantityOnHand != 0)))
            .Select(i => new JsonObject
            {
                ["ItemCode"] = i.ItemCode, ["ItemDescription"] = i.ItemCodeDesc, ["CompanyCode"] = i.CompanyCode, ["Valuation"] = i.Valuation, ["WarehouseCode"] = wh,
                ["UOM"] = i.StandardUnitOfMeasure, ["Quantity"] = state.Stock(co, i.ItemCode, wh, bin, pallet: pallet).Sum(s => s.QuantityOnHand),
                ["InactiveItem"] = i.More.Str("InActiveItem") == "true",
            }).ToList();

        // The item record with its quantities in the warehouse (the app's ItemInfoSet), summed over the given rows.
        internal static JsonObject ItemInfo(WmsState state, Item item, string wh, IEnumerable<ItemLotSerial> rows, string palletId = "")
        {
            var node = JsonSerializer.SerializeToNode(item, Json).AsObject();
            var iw = state.ItemWarehouses.FirstOrDefault(w => Same(w.CompanyCode, item.CompanyCode) && Same(w.ItemCode, item.ItemCode) && Same(w.WarehouseCode, wh));
            var whse = state.FindWarehouse(item.CompanyCode, wh);
            node["QuantityOnHand"] = rows.Sum(s => s.QuantityOnHand);
            node["WhseBinLocation"] = iw?.More.Str("BinLocation") ?? "";
            node["PrimaryBin"] = iw?.More.Str("BinLocation") ?? "";
            node["MultiBinDisabled"] = whse == null || !whse.IsMultiBin;
            node["ReorderPointQty"] = iw?.More.Dec("ReorderPointQty") ?? 0;
            node["AverageUnitCost"] = iw?.More.Dec("AverageCost") ?? 0;
            node["LastPhysCountDate"] = iw?.More.Str("LastPhysicalCountDate") ?? "";
            var (onPO, onSO, inShipping) = OpenQuantities(state, item.CompanyCode, item.ItemCode, wh);
            node["QuantityOnPO"] = onPO;
            node["QuantityOnSO"] = onSO;
            node["QuantityInShipping"] = inShipping;
            node["QuantityAllocated"] = rows.Sum(s => s.QuantityAllocated);
            if (palletId != "")
                node["Pallet"] = PalletInfo(state, state.FindPallet(item.CompanyCode, palletId));
            return node;
        }

        // The item's open purchase and sales order quantities in the warehouse, and its stock in the warehouse's shipping bin.
        internal static (decimal OnPO, decimal OnSO, decimal InShipping) OpenQuantities(WmsState state, string co, string itemCode, string wh)
        {
            decimal open(IEnumerable<(string Wh, string Item, decimal Open)> lines) => lines.Where(l => Same(l.Wh, wh) && Same(l.Item, itemCode)).Sum(l => l.Open);
            var shipping = state.FindWarehouse(co, wh)?.More.Str("SOBinLocation");
            return (open(state.PurchaseOrders.Where(p => Same(p.CompanyCode, co)).SelectMany(p => p.Items).Select(l => (l.WarehouseCode, l.ItemCode, Math.Max(0, l.QuantityOrdered - l.QuantityReceived)))),
                open(state.SalesOrders.Where(s => Same(s.CompanyCode, co)).SelectMany(s => s.Items).Select(l => (l.WarehouseCode, l.ItemCode, Math.Max(0, l.QuantityOrdered - l.QuantityShipped)))),
                string.IsNullOrEmpty(shipping) ? 0 : state.Stock(co, itemCode, wh, shipping).Sum(s => s.QuantityOnHand));
        }

        static JsonObject BinQty(WmsState state, string bin, string palletId, IEnumerable<ItemLotSerial> rows) => new JsonObject
        {
            ["BinID"] = bin, ["PalletID"] = palletId, ["QtyOnHand"] = rows.Sum(s => s.QuantityOnHand), ["QtyAllocated"] = rows.Sum(s => s.QuantityAllocated),
            ["BinDescription"] = state.Bins.FirstOrDefault(b => Same(b.BinLocation, bin))?.BinLocationDesc ?? "",
        };

        static List<JsonObject> LotRows(WmsState state, string co, string itemCode, string wh, string bin, string lot, string pallet) =>
            state.Stock(co, itemCode, wh, state.FindWarehouse(co, wh)?.IsMultiBin == true ? bin : null, lot == "" ? null : lot, pallet)
                .Where(s => s.LotSerialNo != "" && (lot != "" || s.QuantityOnHand != 0)).GroupBy(s => s.LotSerialNo)
                .Select(g => new JsonObject
                {
                    ["LotSerialNo"] = g.Key, ["QtyOnHand"] = g.Sum(s => s.QuantityOnHand), ["QtyAllocated"] = g.Sum(s => s.QuantityAllocated),
                    ["ExpDate"] = g.First().More.Str("ExpirationDate") ?? "", ["VendorLotSerialNo"] = g.First().More.Str("VendorLotSerialNo") ?? "",
                    ["LotLocation"] = g.First().BinLocation,
                }).ToList();

        internal static JsonObject PalletInfo(WmsState state, Pallet pallet)
        {
            var node = JsonSerializer.SerializeToNode(pallet, Json).AsObject();
            var rows = state.Stock(pallet.CompanyCode, null, pallet.WarehouseCode, pallet: pallet.PalletID).Where(s => s.QuantityOnHand != 0).ToList();
            node["TotalQty"] = rows.Sum(s => s.QuantityOnHand);
            node["TotalQtyAllocated"] = rows.Sum(s => s.QuantityAllocated);
            node["PalletTypeDesc"] = state.PalletTypes.FirstOrDefault(t => Same(t.CompanyCode, pallet.CompanyCode) && Same(t.Code, pallet.PalletType))?.PalletTypeDesc ?? "";
            node["HasNestedPallets"] = state.Pallets.Any(p => Same(p.More.Str("ToPalletIDLink"), pallet.PalletID));
            node["Items"] = new JsonArray(rows.Select(s => (JsonNode)s.ItemCode).Distinct().ToArray());
            node["PalletItems"] = new JsonArray(rows.GroupBy(s => s.ItemCode).Select(g => (JsonNode)new JsonObject
            {
                ["ItemCode"] = g.Key, ["WarehouseCode"] = pallet.WarehouseCode, ["PalletId"] = pallet.PalletID, ["BinLocation"] = pallet.BinLocation,
                ["QuantityOnHand"] = g.Sum(s => s.QuantityOnHand), ["QuantityAllocated"] = g.Sum(s => s.QuantityAllocated),
                ["ItemCodeDesc"] = state.FindItem(pallet.CompanyCode, g.Key)?.ItemCodeDesc,
            }).ToArray());
            return node;
        }

        static List<JsonObject> BinLookup(WmsState state, string co, string wh) =>
            state.Bins.Where(b => Same(b.CompanyCode, co) && Same(b.WarehouseCode, wh)).Select(b => new JsonObject
            {
                ["ID"] = b.BinLocation, ["CompanyCode"] = b.CompanyCode, ["BinID"] = b.BinLocation, ["Details"] = b.BinLocationDesc,
                ["QtyOnHand"] = state.Stock(co, null, wh, b.BinLocation).Sum(s => s.QuantityOnHand),
            }).ToList();

        // The item's primary bin (multi-bin) or its one bin location (otherwise) in the warehouse.
        static ResponseSet SetBin(WmsState state, string co, string wh, string itemCode, string bin, bool mustExist)
        {
            var iw = state.ItemWarehouses.FirstOrDefault(w => Same(w.CompanyCode, co) && Same(w.ItemCode, itemCode) && Same(w.WarehouseCode, wh));
            if (iw == null) return new ResponseSet { ErrorDescription = $"Item {itemCode} is not set up in warehouse {wh}." };
            if (mustExist && state.FindBin(co, wh, bin) == null) return new ResponseSet { ErrorDescription = $"Bin {bin} is not valid in warehouse {wh}." };
            iw.More["BinLocation"] = JsonSerializer.SerializeToElement(bin.ToUpper());
            Console.WriteLine($"bin of {itemCode} in {wh} is now {bin.ToUpper()}");
            return new ResponseSet { BooleanValue = true };
        }
    }
}
