// Stands in for ConnectIt's Test controller: the server test (SystemTest) and the network speed test of the Settings screen.
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WmsServer
{
    public static class TestApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            app.MapGet("api/Test/Get", () =>
            {
                var memory = GC.GetGCMemoryInfo();
                using var process = Process.GetCurrentProcess();
                lock (state.Sync)
                {
                    return Results.Json(new
                    {
                        ComputerName = Environment.MachineName,
                        OperatingSystem = RuntimeInformation.OSDescription,
                        state.CustomerCode,
                        Is_x64 = Environment.Is64BitOperatingSystem,
                        CPUCount = Environment.ProcessorCount.ToString(),
                        Total_Machine_Memory = $"Total memory: {memory.TotalAvailableMemoryBytes / 1048576} MB",
                        Available_RAM = $"Available memory: {(memory.TotalAvailableMemoryBytes - memory.MemoryLoadBytes) / 1048576} MB",
                        CPU_Usage = $"Server CPU time: {process.TotalProcessorTime.TotalSeconds:0.0} s",
                        MAS_Folder = "",
                        Mods = string.Join(",", state.Modifications.Select(m => m.KeyName)),
                        BOI_Access = "OK",
                        PortalCompanyCount = $"Companies: {state.Companies.Count}",
                        ODBCTests = state.Companies.Select(c => new
                        {
                            CompanyName = c.Name,
                            Multibin = state.Warehouses.Any(w => w.CompanyERPCode == c.ERPCode && w.IsMultiBin) ? "Y" : "N",
                            ItemCount = state.Items.Count(i => i.CompanyCode == c.ERPCode).ToString(),
                            AliasCount = "0",
                            SOCount = state.SalesOrders.Count(o => o.CompanyCode == c.ERPCode).ToString(),
                            POCount = state.PurchaseOrders.Count(o => o.CompanyCode == c.ERPCode).ToString(),
                            GL_BatchOptions = "",
                            GL_BatchActive = "",
                        }).ToList(),
                        state.ConnectItVersion,
                        MASVersion = state.SageVersion,
                        PrintQueueCount = "0",
                        CurrentDateTime = DateTime.Now,
                        RecordPageSize = "",
                        ScratchData = "",
                    });
                }
            });
            // mb MB of data to download (1 and 50 from the app).
            app.MapGet("api/test/getspeedtestfile", (HttpContext context) =>
            {
                int.TryParse(context.Request.Query["mb"], out var mb);
                return Results.File(new byte[Math.Clamp(mb, 1, 100) * 1048576], "application/octet-stream", "speedtest.bin");
            });
            // Upload: DecimalValue = bytes received, Int64Value = milliseconds taken (the app computes bytes/s from them).
            app.MapPost("api/test/PostSpeedTestFile", async (HttpContext context) =>
            {
                var watch = Stopwatch.StartNew();
                var buffer = new byte[81920];
                long total = 0;
                int read;
                while ((read = await context.Request.Body.ReadAsync(buffer)) > 0) total += read;
                return new ResponseSet
                {
                    BooleanValue = total > 0, DecimalValue = total, Int64Value = Math.Max(1, watch.ElapsedMilliseconds),
                    StringValue = context.Request.Query["id"].ToString(), ErrorDescription = total > 0 ? "" : "No data received",
                };
            });
        }
    }
}
