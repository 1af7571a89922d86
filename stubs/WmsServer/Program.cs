// Stands in for the warehouse server (ConnectIt in front of Sage 100): the REST endpoints the WMS app calls,
// on https://127.0.0.1:50000 by default (--urls / ASPNETCORE_URLS override), answered from data.json held in memory.
using System;
using System.IO;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace WmsServer
{
    public static class Program
    {
        public static void Main(string[] args) => Build(args).Run();

        // The server, ready to run; the tests start it in-process.
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("https://127.0.0.1:50000");
            }
            var dataFile = Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["DataFile"] ?? "data.json");
            var state = WmsState.Load(dataFile);
            state.LogFolder = Path.Combine(Path.GetDirectoryName(dataFile), "device-logs");
            builder.Services.AddSingleton(state);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            builder.Services.AddSignalR().AddJsonProtocol(o => o.PayloadSerializerOptions.PropertyNamingPolicy = null);

            var app = builder.Build();
            app.Use(async (context, next) =>
            {
                // Echo the app's session-id (or start a session), then let only registered devices in.
                var sessionId = context.Request.Headers["session-id"].ToString();
                context.Response.Headers["session-id"] = string.IsNullOrEmpty(sessionId) ? Guid.NewGuid().ToString("N") : sessionId;

                // The speed test downloads/uploads with a bare WebClient (no headers), so its two files are open.
                var path = context.Request.Path.Value ?? "";
                if (!path.EndsWith("/getspeedtestfile", StringComparison.OrdinalIgnoreCase) && !path.EndsWith("/PostSpeedTestFile", StringComparison.OrdinalIgnoreCase)
                    && state.FindDevice(WmsState.DeviceIdOf(context.Request)) == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    await context.Response.WriteAsJsonAsync(new ResponseSet { ErrorDescription = "unauthorized" }, WmsState.Json);
                    return;
                }
                await next();
            });
            SetupApi.Map(app, state);
            TestApi.Map(app, state);
            UtilitiesApi.Map(app, state);
            LoginApi.Map(app, state);
            InquiryApi.Map(app, state);
            PopulateApi.Map(app, state);
            PurchaseOrderApi.Map(app, state);
            PrintApi.Map(app, state);
            PalletApi.Map(app, state);
            ReceiptApi.Map(app, state);
            ShippingApi.Map(app, state);
            QuickPickingApi.Map(app, state);
            InvoicingApi.Map(app, state);
            TransfersApi.Map(app, state);
            PhysicalCountApi.Map(app, state);
            SyncApi.Map(app, state);
            // What the app asks for that this server does not serve: a 404, named in the log.
            app.MapFallback(context =>
            {
                Console.WriteLine($"not served: {context.Request.Method} {context.Request.Path}{context.Request.QueryString}");
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return System.Threading.Tasks.Task.CompletedTask;
            });
            return app;
        }
    }
}
