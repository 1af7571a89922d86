// Stands in for ConnectIt's Utilities controller: device log messages and the user's import status.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WmsServer
{
    public static class UtilitiesApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // Body: the message, as a JSON string or as plain text.
            // The device's log lines, and those of a sales order screen (salesOrder names the order).
            foreach (var path in new[] { "api/Utilities/PostDeviceLogMessage", "api/Utilities/PostSOLogMessage" })
            app.MapPost(path, async (HttpContext context) =>
            {
                var message = await new StreamReader(context.Request.Body).ReadToEndAsync();
                if (message.StartsWith("\""))
                {
                    try { message = JsonSerializer.Deserialize<string>(message); } catch (JsonException) { }
                }
                var entry = new DeviceLogEntry
                {
                    Time = DateTime.Now, DeviceId = WmsState.DeviceIdOf(context.Request),
                    ModuleName = context.Request.Query["moduleName"].ToString() + (context.Request.Query.ContainsKey("salesOrder") ? " SO " + context.Request.Query["salesOrder"] : ""), Message = message,
                };
                Console.WriteLine($"device log {entry.DeviceId} [{entry.ModuleName}] {entry.Message}");
                lock (state.Sync)
                {
                    state.DeviceLog.Add(entry);
                    return new ResponseSet { BooleanValue = true, Int32Value = state.DeviceLog.Count(e => e.DeviceId == entry.DeviceId) };
                }
            });
            // A log file the device uploads (the body is the file): kept in the log folder, under the device's id.
            app.MapPost("api/Utilities/PostDeviceLogFile", async (HttpContext context) =>
            {
                var fileName = Path.GetFileName(context.Request.Query["fileName"].ToString());
                if (fileName == "") return new ResponseSet { ErrorDescription = "No file name." };
                var folder = Path.Combine(state.LogFolder, WmsState.DeviceIdOf(context.Request));
                Directory.CreateDirectory(folder);
                using (var file = File.Create(Path.Combine(folder, fileName)))
                    await context.Request.Body.CopyToAsync(file);
                Console.WriteLine($"device log file {Path.Combine(folder, fileName)}");
                return new ResponseSet { BooleanValue = true };
            });
                        // A new alias is refused when it is on file already (StringValue says for which item).
            InquiryApi.Get(app, state, "api/Utilities/ValidateAlias", q =>
            {
                var alias = state.ItemAliases.FirstOrDefault(a => WmsState.Same(a.CompanyCode, q("companyCode")) && WmsState.Same(a.AliasItemNo, q("itemAlias")));
                return alias == null ? new ResponseSet { BooleanValue = true } : new ResponseSet { StringValue = $"Alias {alias.AliasItemNo} already exists for item {alias.ItemCode}." };
            });
            InquiryApi.Get(app, state, "api/Utilities/{co}/ValidateItem", q =>
            {
                var item = state.FindItem(q("co"), q("itemCode"));
                return Lookup<System.Text.Json.Nodes.JsonObject>.Of(item == null ? new() : new() { InquiryApi.ItemInfo(state, item, "", state.Stock(item.CompanyCode, item.ItemCode, null)) });
            });
            // The units an alias stands for, kept until the alias itself is posted.
            InquiryApi.Get(app, state, "api/Utilities/AddAliasQty", q =>
            {
                if (!decimal.TryParse(q("aliasQty"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var qty) || qty <= 0)
                    return new ResponseSet { ErrorDescription = $"Alias quantity {q("aliasQty")} is not valid." };
                state.AliasQuantities[$"{q("companyCode")}|{q("itemAlias")}".ToUpper()] = qty;
                return new ResponseSet { BooleanValue = true, DecimalValue = qty };
            });
            PopulateApi.MapProceed(app, state, "api/Utilities/ProceedUtilitiesTran", 16, (line, co) =>
            {
                string alias = line.More.Str("AliasItem"), itemCode = line.More.Str("ItemCode");
                if (state.FindItem(co, itemCode) == null) return $"Item {itemCode} is not valid.";
                if (state.ItemAliases.Any(a => WmsState.Same(a.CompanyCode, co) && WmsState.Same(a.AliasItemNo, alias))) return $"Alias {alias} already exists.";
                var record = new ItemAlias { CompanyCode = co.ToUpper(), ItemCode = state.FindItem(co, itemCode).ItemCode, AliasItemNo = alias };
                record.More["AliasItemDesc"] = JsonSerializer.SerializeToElement(line.More.Str("Description") ?? "");
                record.More["AliasQty"] = JsonSerializer.SerializeToElement(state.AliasQuantities.GetValueOrDefault($"{co}|{alias}".ToUpper(), 1));
                state.ItemAliases.Add(record);
                Console.WriteLine($"alias {alias} added for item {record.ItemCode}");
                return null;
            });
            // Of one transaction code: Int32Value = lines waiting, Int64Value = lines rejected.
            InquiryApi.Get(app, state, "api/Utilities/GetUserTranImportStatus", q =>
            {
                var lines = state.Collected.Where(l => l.TransactionCode.ToString() == q("tranCode") && WmsState.Same(l.CompanyCode, q("companyCode")) && WmsState.Same(l.UserId, q("userId"))).ToList();
                return new ResponseSet { BooleanValue = true, Int32Value = lines.Count(l => !l.Rejected), Int64Value = lines.Count(l => l.Rejected) };
            });
            // The user's lines not sent of one transaction code (0: all): Int32Value = waiting, Int64Value = rejected (asked when a screen closes).
            InquiryApi.Get(app, state, "api/Populate/GetUnPostedTranCount", q =>
            {
                var lines = state.Collected.Where(l => (q("tranCode") == "0" || l.TransactionCode.ToString() == q("tranCode")) && !l.Sent && WmsState.Same(l.CompanyCode, q("companyCode")) && WmsState.Same(l.UserId, q("masUserID"))).ToList();
                return new ResponseSet { BooleanValue = true, Int32Value = lines.Count(l => !l.Rejected), Int64Value = lines.Count(l => l.Rejected) };
            });
            // Int32Value = headers waiting for import, Int64Value = records that failed the import.
            app.MapGet("api/Utilities/GetUserImportStatus", (HttpContext context) =>
            {
                var companyCode = context.Request.Query["companyCode"].ToString();
                var userId = context.Request.Query["userId"].ToString();
                lock (state.Sync)
                {
                    if (state.FindCompany(companyCode) == null)
                        return new ResponseSet { ErrorDescription = $"Company {companyCode} is not set up." };
                    if (state.FindUser(userId) == null)
                        return new ResponseSet { ErrorDescription = $"User {userId} is not set up." };
                    var lines = state.Collected.Where(l => string.Equals(l.CompanyCode, companyCode, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(l.UserId, userId, StringComparison.OrdinalIgnoreCase)).ToList();
                    return new ResponseSet
                    {
                        BooleanValue = true,
                        Int32Value = lines.Where(l => !l.Rejected).Select(l => l.HeaderKey).Distinct().Count(),
                        Int64Value = lines.Count(l => l.Rejected),
                    };
                }
            });
        }
    }
}
