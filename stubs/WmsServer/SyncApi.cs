// Stands in for the server's SignalR hub (/hubs/wms) as far as the app uses it, and the offline sync (the app's batch mode):
// the device's tables are built from this server's data for a company, each row with a RowID that grows each time the row
// changes (a row gone is sent once more, with IsDeleteRow); a sync file holds the rows changed since the device's watermarks
// (Record100SyncRequest.Last…RowId; all current rows when forced), one JSON list a table ({Table}.txt), zipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using static WmsServer.WmsState;

namespace WmsServer
{
    public class WmsHub : Hub
    {
        readonly WmsState state;

        public WmsHub(WmsState state) => this.state = state;

        // records[0]: the device's company and watermarks. RecordList: the watermarks after this file; StringValue: the file's name.
        public JsonObject RequestSyncFile(List<Dictionary<string, JsonElement>> records, bool forceUpdate)
        {
            var request = records.First();
            var co = (request.Str("CompanyCode") ?? "").ToUpper();
            lock (state.Sync)
            {
                if (state.FindCompany(co) == null) return new JsonObject { ["ErrorDescription"] = $"Company {co} is not set up." };
                var (zip, watermarks, count) = SyncApi.Build(state, co, request, forceUpdate);
                var name = $"{co}-{Guid.NewGuid():N}.zip";
                state.SyncFiles[name] = zip;
                Console.WriteLine($"sync file {name} for {co}{(forceUpdate ? " (reload)" : "")}: {count} row(s)");
                return new JsonObject { ["BooleanValue"] = true, ["Int32Value"] = count, ["StringValue"] = name, ["ErrorDescription"] = "", ["RecordList"] = new JsonArray(watermarks) };
            }
        }

        public bool DeleteSyncFile(string filename)
        {
            lock (state.Sync) return state.SyncFiles.Remove(filename);
        }

        // The lines collected in batch mode (the app's PopulateMaster rows), each kept as its Populate action keeps it online.
        // Int32Value: lines kept; String2Value: the device's IDs of the lines refused, ErrorDescription why.
        public ResponseSet UploadCollectedData(List<Dictionary<string, JsonElement>> lines)
        {
            var refused = new List<string>();
            var errors = new List<string>();
            foreach (var line in lines)
            {
                var method = line.Str("MethodName") ?? "";
                var response = state.Collectors.TryGetValue(method, out var collect) ? collect(line, line.Str("CompanyCode") ?? "")
                    : new ResponseSet { ErrorDescription = $"{method} is not a collecting action." };
                if (string.IsNullOrEmpty(response.ErrorDescription)) continue;
                refused.Add(line.Str("ID"));
                errors.Add($"{line.Str("ItemCode")}: {response.ErrorDescription}");
            }
            Console.WriteLine($"uploaded {lines.Count} collected line(s), {refused.Count} refused");
            return new ResponseSet { BooleanValue = refused.Count == 0, Int32Value = lines.Count - refused.Count, String2Value = string.Join(",", refused),
                ErrorDescription = errors.Count == 0 ? "" : "\nRefused:\n" + string.Join("\n", errors) };
        }

        public void UpdateUserActiveTarget(string target) => Console.WriteLine($"device {DeviceIdOf(Context.GetHttpContext().Request)} is at {target}");
    }

    public static class SyncApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            app.MapHub<WmsHub>("hubs/wms");
            app.MapGet("api/Sync/GetSyncFile", (string fileName) =>
            {
                lock (state.Sync)
                    return state.SyncFiles.TryGetValue(fileName ?? "", out var zip) ? Results.File(zip, "application/zip", fileName) : Results.NotFound();
            });
        }

        // The device's tables: name, its watermark in Record100SyncRequest, and its rows for a company (each with its ID).
        // IDs are the codes and the company joined by "||", as the app's own rows are (a blank bin, lot or pallet is '').
        static readonly (string Table, string Watermark, Func<WmsState, string, IEnumerable<JsonObject>> Rows)[] Tables =
        {
            ("Warehouse", "LastWarehouseRowId", (state, co) => state.Warehouses.Where(w => Same(w.CompanyERPCode, co)).Select(w => With(Row(w, $"{w.ERPCode}||{co}"), ("CompanyCode", co)))),
            ("Item", "LastItemRowId", (state, co) => Of(state.Items, co).Select(i => With(Row(i, $"{i.ItemCode}||{co}"), ("QuantityOnHand", state.Stock(co, i.ItemCode, null).Sum(s => s.QuantityOnHand))))),
            ("AliasItem", "LastAliasItemRowId", (state, co) => Of(state.ItemAliases, co).Select(a => With(Row(a, $"{a.ItemCode}||{a.AliasItemNo}||{co}"), ("UDF_Alias_Qty", a.More.Dec("AliasQty"))))),
            // With the open order and shipping quantities of the live inquiry.
            ("ItemWarehouse", "LastItemWarehouseRowId", (state, co) => Of(state.ItemWarehouses, co).Select(w =>
            {
                var (onPO, onSO, inShipping) = InquiryApi.OpenQuantities(state, co, w.ItemCode, w.WarehouseCode);
                return With(Row(w, $"{w.ItemCode}||{w.WarehouseCode}||{co}"), ("QuantityOnHand", state.Stock(co, w.ItemCode, w.WarehouseCode).Sum(s => s.QuantityOnHand)),
                    ("QuantityOnPurchaseOrder", onPO), ("QuantityOnSalesOrder", onSO), ("QuantityInShipping", inShipping));
            })),
            ("MultiBin", "LastBinLocationRowId", (state, co) => Of(state.Bins, co).Select(b => With(Row(b, $"{b.BinLocation}||{b.WarehouseCode}||{co}"), ("LocationType", b.More.Str("LocationType") ?? "")))),
            ("ItemLotSerial", "LastItemLotSerialRowId", (state, co) => Of(state.ItemLotSerials, co).Select(s => Row(s, $"{s.ItemCode}||{s.WarehouseCode}||{s.BinLocation}||{s.LotSerialNo}||{s.PalletID}||{co}"))),
            ("Pallet", "LastPalletRowId", (state, co) => Of(state.Pallets, co).Select(p => Row(p, $"{p.PalletID}||{co}"))),
            ("PurchaseOrder", "LastPurchaseOrderRowId", (state, co) => Of(state.PurchaseOrders, co).Select(o => Without(Row(o, $"{o.PurchaseOrderNo}||{co}"), "Items"))),
            ("PurchaseOrderItem", "LastPurchaseOrderItemRowId", (state, co) => Of(state.PurchaseOrders, co).SelectMany(o => o.Items.Select(l => With(Row(l, $"{o.PurchaseOrderNo}||{l.LineKey}||{co}"),
                ("PurchaseOrderNo", $"{o.PurchaseOrderNo}||{co}"), ("CompanyCode", co), ("ItemType", l.More.Str("ItemType") ?? "1"))))),
            ("SalesOrder", "LastSalesOrderRowId", (state, co) => Of(state.SalesOrders, co).Select(o => With(Without(Row(o, $"{o.SalesOrderNo}||{co}"), "Items"), ("SalesOrderNo", $"{o.SalesOrderNo}||{co}")))),
            ("SalesOrderItem", "LastSalesOrderItemRowId", (state, co) => Of(state.SalesOrders, co).SelectMany(o => o.Items.Select(l => With(Row(l, $"{o.SalesOrderNo}||{l.LineKey}||{co}"),
                ("SalesOrderNo", $"{o.SalesOrderNo}||{co}"), ("CompanyCode", co))))),
            // The stock of the items frozen for a count, a row a bin and lot.
            ("FreezeItem", "LastItemFreezeRowId", (state, co) => Of(state.Freezes, co).SelectMany(f => state.Stock(co, f.ItemCode, f.WarehouseCode).GroupBy(s => (s.BinLocation, s.LotSerialNo)).Select(g =>
            {
                var item = state.FindItem(co, f.ItemCode);
                return new JsonObject
                {
                    ["ID"] = $"{f.WarehouseCode}||{g.Key.BinLocation}||{f.ItemCode}||{g.Key.LotSerialNo}||{co}", ["CompanyCode"] = co, ["WarehouseCode"] = f.WarehouseCode, ["ItemCode"] = f.ItemCode,
                    ["BinLocation"] = g.Key.BinLocation, ["LotSerialNo"] = g.Key.LotSerialNo, ["QuantityOnHand"] = g.Sum(s => s.QuantityOnHand), ["QuantityCounted"] = 0,
                    ["ItemCodeDesc"] = item?.ItemCodeDesc, ["Valuation"] = item?.Valuation, ["StandardUnitOfMeasure"] = item?.StandardUnitOfMeasure, ["PurchaseUnitOfMeasure"] = item?.PurchaseUnitOfMeasure,
                };
            }))),
        };

        static IEnumerable<T> Of<T>(IEnumerable<T> records, string co) where T : Record =>
            records.Where(r => Same((string)r.GetType().GetProperty("CompanyCode").GetValue(r), co));

        static JsonObject With(JsonObject row, params (string Name, JsonNode Value)[] values)
        {
            foreach (var (name, value) in values)
                row[name] = value;
            return row;
        }

        static JsonObject Without(JsonObject row, string name)
        {
            row.Remove(name);
            return row;
        }

        internal static (byte[] Zip, JsonObject Watermarks, int Count) Build(WmsState state, string co, Dictionary<string, JsonElement> request, bool force)
        {
            var watermarks = new JsonObject { ["CompanyCode"] = co };
            int count = 0;
            using var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach (var (table, watermark, rows) in Tables)
                {
                    var journal = Journal(state, table, co, rows(state, co));
                    var since = force ? 0 : (long)request.Dec(watermark);
                    var changed = journal.Where(r => r.Value.RowID > since && !(force && r.Value.Json == null)).Select(r =>
                    {
                        var row = r.Value.Json == null ? new JsonObject { ["ID"] = r.Key, ["CompanyCode"] = co } : JsonNode.Parse(r.Value.Json).AsObject();
                        row["RowID"] = r.Value.RowID;
                        row["IsDeleteRow"] = r.Value.Json == null;
                        return row;
                    }).ToList();
                    watermarks[watermark] = journal.Count == 0 ? 0 : journal.Values.Max(r => r.RowID);
                    count += changed.Count;
                    using var writer = new StreamWriter(zip.CreateEntry(table + ".txt").Open());
                    writer.Write(new JsonArray(changed.ToArray()).ToJsonString());
                }
            return (stream.ToArray(), watermarks, count);
        }

        // The table's rows as last synced: a row new or changed since gets the next RowID, a row gone a delete (Json null) with the next RowID.
        static Dictionary<string, (string Json, long RowID)> Journal(WmsState state, string table, string co, IEnumerable<JsonObject> current)
        {
            if (!state.SyncRows.TryGetValue(table + "|" + co, out var journal))
                state.SyncRows[table + "|" + co] = journal = new Dictionary<string, (string Json, long RowID)>();
            var ids = new HashSet<string>();
            foreach (var row in current)
            {
                var id = row["ID"].ToString();
                var json = row.ToJsonString();
                ids.Add(id);
                if (!journal.TryGetValue(id, out var known) || known.Json != json)
                    journal[id] = (json, ++state.LastSyncRowId);
            }
            foreach (var id in journal.Keys.Where(id => !ids.Contains(id) && journal[id].Json != null).ToList())
                journal[id] = (null, ++state.LastSyncRowId);
            return journal;
        }

        // A record of this server as a row of the device's table: its fields (the app's names) with the row's ID.
        static JsonObject Row(Record record, string id)
        {
            var row = JsonSerializer.SerializeToNode(record, record.GetType(), WmsState.Json).AsObject();
            row["ID"] = id;
            return row;
        }
    }
}
