// Stands in for ConnectIt's Populate controller and the Proceed calls: collected lines are kept per user, company and
// transaction code until a Proceed call posts them (a line that fails to post stays, marked rejected).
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
    public static class PopulateApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            MapCollect(app, state, "api/Populate/PostPopulateUtilTransaction", 16);
            // The launcher's Send: posts everything the user has collected in the company, each line as its screen's Proceed does.
            // StringValue = the report (lines posted per transaction code), ErrorDescription = the lines rejected.
            InquiryApi.Get(app, state, "api/Populate/CommonProceed", q =>
            {
                string userId = q("userID"), co = q("companyCode");
                if (state.FindUser(userId) == null) return new ResponseSet { ErrorDescription = $"User {userId} is not set up." };
                var report = new List<string>();
                var errors = new List<string>();
                foreach (var tranCode in state.Collected.Where(l => !l.Sent && !l.Rejected && Same(l.UserId, userId) && Same(l.CompanyCode, co) && state.Proceeders.ContainsKey(l.TransactionCode)).Select(l => l.TransactionCode).Distinct().ToList())
                {
                    var result = state.Proceeders[tranCode](userId, co);
                    report.Add($"Transaction {tranCode}: {result.Posted} line(s) sent.");
                    errors.AddRange(result.Errors);
                }
                return new ResponseSet { BooleanValue = errors.Count == 0, Int32Value = report.Count, StringValue = report.Count == 0 ? "There was no data to send." : string.Join("\n", report),
                    ErrorDescription = errors.Count == 0 ? "" : "\nRejected:\n" + string.Join("\n", errors) };
            });
            // The review: the user's collected lines of a transaction code (and order), one row a line (DetailKey = the line's id).
            InquiryApi.Get(app, state, "api/Delete/{co}/DeleteItemLookupFull", q => Lookup<JsonObject>.Of(Pending(state, q("co"), q("userID"), int.Parse(q("tranCode")), q("orderNo"))
                .Select(l => ReviewRow(state, l)).ToList()));
            // The deletes of the review: the order's lines, by line (DetailKey), by lot/serial, by bin, or the item's lines.
            InquiryApi.Get(app, state, "api/Delete/DeleteOrder", q => Delete(state, Pending(state, q("companyCode"), q("userID"), int.Parse(q("tranCode")), q("orderNo"))));
            foreach (var action in new[] { "DeleteItemEach", "DeleteLotSerial", "DeleteItemInBin", "DeleteItem" })
                InquiryApi.Get(app, state, "api/Delete/{co}/" + action, q => Delete(state, Pending(state, q("co"), q("userId"), int.Parse(q("tranCode")), q("orderNo")).Where(l =>
                    action == "DeleteItemEach" ? l.LineId.ToString() == q("detailKey")
                    : Same(l.More.Str("ItemCode"), q("itemCode")) && (action == "DeleteItem" || Same(l.More.Str("BinLocation") ?? "", q("binLocation")))
                        && (action != "DeleteLotSerial" || Same(l.More.Str("Lotsn") ?? "", q("lotSerialNo"))))));
        }

        // The user's collected lines not yet posted; an order number narrows them to that order (for transfers: the warehouse moved to).
        internal static IEnumerable<CollectedLine> Pending(WmsState state, string co, string userId, int tranCode, string orderNo) =>
            state.Collected.Where(l => l.TransactionCode == tranCode && !l.Sent && Same(l.CompanyCode, co) && Same(l.UserId, userId)
                && (string.IsNullOrEmpty(orderNo) || Same(l.More.Str("OrderNo") ?? l.More.Str("PurchaseOrderNo") ?? l.More.Str("ToWarehouseCode"), orderNo)));

        internal static ResponseSet Delete(WmsState state, IEnumerable<CollectedLine> lines)
        {
            var gone = lines.ToList();
            state.Collected.RemoveAll(gone.Contains);
            Console.WriteLine($"deleted {gone.Count} collected line(s): {string.Join(", ", gone.Select(l => l.More.Str("ItemCode") + " " + l.More.Str("Lotsn")))}");
            return gone.Count == 0 ? new ResponseSet { ErrorDescription = "No collected line matches." } : new ResponseSet { BooleanValue = true, Int32Value = gone.Count };
        }

        static JsonObject ReviewRow(WmsState state, CollectedLine l)
        {
            var item = state.FindItem(l.CompanyCode, l.More.Str("ItemCode"));
            return new JsonObject
            {
                ["ID"] = l.LineId.ToString(), ["DetailKey"] = l.LineId.ToString(), ["HeaderKey"] = l.HeaderKey, ["UserId"] = l.UserId, ["CompanyCode"] = l.CompanyCode,
                ["ItemCode"] = item?.ItemCode ?? l.More.Str("ItemCode"), ["ItemDescription"] = item?.ItemCodeDesc, ["Valuation"] = item?.Valuation ?? "",
                ["TransactionQuantity"] = l.TransactionCode == 31 ? PurchaseOrderApi.EnteredQty(state, l) : l.More.Dec("Qty"), ["TransactionUnitOfMeasure"] = l.More.Str("UOM"),
                ["BinLocation"] = l.More.Str("BinLocation") ?? "", ["AlternateBinLocation"] = l.More.Str("AltBinLocation"), ["ToWarehouseCode"] = l.More.Str("ToWarehouseCode"), ["LotSerialNo"] = l.More.Str("Lotsn") ?? "", ["WarehouseCode"] = l.More.Str("WarehouseCode"),
                ["PurchaseOrderNo"] = l.More.Str("OrderNo") ?? l.More.Str("PurchaseOrderNo"), ["SalesOrderNo"] = l.More.Str("OrderNo"), ["BatchNo"] = l.More.Str("BatchNo"),
                ["PalletID"] = l.More.Str("PalletID") ?? "", ["PackageNo"] = l.More.Str("PackageNo"), ["LineCount"] = 1,
            };
        }

        // POST of one collected line (the app's Populate*Item as JSON), kept as sent; the hub's upload of the lines collected in
        // batch mode keeps each the same way, by the Populate action it was collected for (state.Collectors).
        // check(body) answers why the line is refused, or null; amount(line) is the DecimalValue answered once it is kept.
        internal static void MapCollect(WebApplication app, WmsState state, string pattern, int tranCode, Func<Dictionary<string, JsonElement>, string> check = null, Func<CollectedLine, decimal> amount = null)
        {
            state.Collectors[pattern.Substring(pattern.LastIndexOf('/') + 1)] = (body, co) => Collect(state, tranCode, body, co, check, amount);
            app.MapPost(pattern, (HttpContext context, Dictionary<string, JsonElement> body) => Collect(state, tranCode, body, context.Request.Query["companyCode"].ToString(), check, amount));
        }

        static ResponseSet Collect(WmsState state, int tranCode, Dictionary<string, JsonElement> body, string co, Func<Dictionary<string, JsonElement>, string> check, Func<CollectedLine, decimal> amount)
        {
            var line = new CollectedLine { TransactionCode = tranCode, More = body, LineId = ++state.LastLineId };
            line.CompanyCode = (line.More.Str("CompanyCode") ?? co).ToUpper();
            line.UserId = (line.More.Str("MasUserID") ?? "").ToUpper();
            line.HeaderKey = $"{tranCode}|{line.More.Str("OrderNo") ?? line.More.Str("BatchNo") ?? ""}";
            lock (state.Sync)
            {
                if (state.FindUser(line.UserId) == null) return new ResponseSet { ErrorDescription = $"User {line.UserId} is not set up." };
                var refused = check?.Invoke(body);
                if (refused != null) return new ResponseSet { ErrorDescription = refused };
                state.Collected.Add(line);
                Console.WriteLine($"collected for {line.UserId} tran {tranCode}: {string.Join(", ", body.Where(p => p.Value.ValueKind is JsonValueKind.String or JsonValueKind.Number && p.Value.ToString() != "" && p.Value.ToString() != "0").Select(p => $"{p.Key}={p.Value}"))}");
                return new ResponseSet { BooleanValue = true, DecimalValue = amount?.Invoke(line) ?? 0, Int32Value = state.Collected.Count(l => l.TransactionCode == tranCode && Same(l.UserId, line.UserId) && !l.Sent) };
            }
        }

        // GET …?userID&companyCode: posts the user's collected lines of the transaction code; post(line, company) answers null or why it failed.
        // Int32Value = lines posted; ErrorDescription names the rejected ones.
        internal static void MapProceed(WebApplication app, WmsState state, string pattern, int tranCode, Func<CollectedLine, string, string> post)
        {
            state.Proceeders[tranCode] = (userId, co) => Proceed(state, tranCode, userId, co, post);
            InquiryApi.Get(app, state, pattern, q =>
            {
                string userId = q("userID"), co = q("companyCode");
                if (state.FindUser(userId) == null) return new ResponseSet { ErrorDescription = $"User {userId} is not set up." };
                var (posted, errors) = Proceed(state, tranCode, userId, co, post);
                return new ResponseSet { BooleanValue = errors.Count == 0, Int32Value = posted, ErrorDescription = errors.Count == 0 ? "" : "\n" + string.Join("\n", errors) };
            });
        }

        static (int Posted, List<string> Errors) Proceed(WmsState state, int tranCode, string userId, string co, Func<CollectedLine, string, string> post)
        {
            int posted = 0;
            var errors = new List<string>();
            foreach (var line in state.Collected.Where(l => l.TransactionCode == tranCode && !l.Sent && !l.Rejected && Same(l.UserId, userId) && Same(l.CompanyCode, co)).ToList())
            {
                var error = post(line, co);
                if (error == null) { line.Sent = true; posted++; }
                else { line.Rejected = true; errors.Add(error); }
            }
            state.Collected.RemoveAll(l => l.Sent);
            Console.WriteLine($"proceed tran {tranCode} for {userId}: {posted} posted, {errors.Count} rejected");
            return (posted, errors);
        }
    }
}
