// Stands in for ConnectIt's Print controller: label print jobs (sent to the printer of the user's print set-up, kept in the print log)
// and the print method a user chooses per transaction code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using static WmsServer.WmsState;

namespace WmsServer
{
    public static class PrintApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            MapPrint(app, state, "api/Print/PostPrintITLabelExt", "INV");
            MapPrint(app, state, "api/Print/PostPrintPOLabelExt", "PO");
            MapPrint(app, state, "api/Print/PostPrintSOLabelExt", "SO");
            MapPrint(app, state, "api/Print/PostPrintPltLabelExt", "PLT");
            // printMethod is the app's LabelPrintMethod (0 not defined, 1 auto, 2 prompt, 3 manual).
            InquiryApi.Get(app, state, "api/Print/SavePrintMethod", q =>
            {
                if (state.FindUser(q("userId")) == null) return new ResponseSet { ErrorDescription = $"User {q("userId")} is not set up." };
                if (!int.TryParse(q("printMethod"), out var method) || method < 0 || method > 3) return new ResponseSet { ErrorDescription = $"Print method {q("printMethod")} is not valid." };
                Console.WriteLine($"print method {method} for {q("userId")} tran {q("tranCode")}");
                return new ResponseSet { BooleanValue = true, Int32Value = method };
            });
        }

        // POST of the app's LabelPrintData. Without a label file the labels go to the default label of their kind (tranType) and warehouse
        // in the user's print set-up (PrintConfigs), on the printer and print director holding it.
        static void MapPrint(WebApplication app, WmsState state, string pattern, string tranType) =>
            app.MapPost(pattern, (Dictionary<string, JsonElement> body) =>
            {
                var job = new PrintJob
                {
                    Time = DateTime.Now, TranType = tranType, UserID = body.Str("UserID"), PrintDirector = body.Str("PrintDirector"), PrinterName = body.Str("PrinterName"),
                    LabelFileName = body.Str("LabelFileName"), LabelsQty = (int)body.Dec("LabelsQty"), Data = body,
                };
                lock (state.Sync)
                {
                    if (state.FindUser(job.UserID) == null) return new ResponseSet { ErrorDescription = $"User {job.UserID} is not set up." };
                    if (job.LabelsQty < 1) return new ResponseSet { ErrorDescription = $"Label quantity {job.LabelsQty} is not valid." };
                    if (string.IsNullOrEmpty(job.LabelFileName))
                    {
                        var config = state.PrintConfigs.FirstOrDefault(p => Same(p.UserID, job.UserID)) ?? state.PrintConfigs.FirstOrDefault(p => string.IsNullOrEmpty(p.UserID));
                        var labels = config == null || !config.More.TryGetValue("PrintDirectors", out var directors) ? Enumerable.Empty<(JsonElement, JsonElement, JsonElement)>()
                            : from d in directors.EnumerateArray() from p in d.GetProperty("Printers").EnumerateArray() from l in p.GetProperty("Labels").EnumerateArray() select (d, p, l);
                        var (director, printer, label) = labels.Where(x => new[] { tranType, "ANY", "ALL" }.Contains(x.Item3.GetProperty("TranType").GetString())
                                && (x.Item3.GetProperty("WarehouseCode").GetString() == "" || Same(x.Item3.GetProperty("WarehouseCode").GetString(), body.Str("WarehouseCode"))))
                            .OrderByDescending(x => x.Item3.GetProperty("IsDefault").GetBoolean()).FirstOrDefault();
                        if (label.ValueKind == JsonValueKind.Undefined) return new ResponseSet { ErrorDescription = $"No {tranType} label is set up for user {job.UserID} in warehouse {body.Str("WarehouseCode")}." };
                        (job.PrintDirector, job.PrinterName, job.LabelFileName) = (director.GetProperty("ID").GetString(), printer.GetProperty("Name").GetString(), label.GetProperty("LabelPattern").GetString());
                    }
                    state.PrintLog.Add(job);
                    Console.WriteLine($"print {job.LabelsQty} x {job.LabelFileName} on {job.PrinterName} ({job.PrintDirector}) for {job.UserID}: {tranType} {body.Str("ItemCode") ?? body.Str("PalletNo")} {body.Str("BinLocation")} {body.Str("LotSerial")}".TrimEnd());
                    return new ResponseSet { BooleanValue = true, Int32Value = state.PrintLog.Count };
                }
            });
    }
}
