// Stands in for ConnectIt's Utilities controller: device log messages and the user's import status.
using System;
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
            app.MapPost("api/Utilities/PostDeviceLogMessage", async (HttpContext context) =>
            {
                var message = await new StreamReader(context.Request.Body).ReadToEndAsync();
                if (message.StartsWith("\""))
                {
                    try { message = JsonSerializer.Deserialize<string>(message); } catch (JsonException) { }
                }
                var entry = new DeviceLogEntry
                {
                    Time = DateTime.Now, DeviceId = WmsState.DeviceIdOf(context.Request),
                    ModuleName = context.Request.Query["moduleName"].ToString(), Message = message,
                };
                Console.WriteLine($"device log {entry.DeviceId} [{entry.ModuleName}] {entry.Message}");
                lock (state.Sync)
                {
                    state.DeviceLog.Add(entry);
                    return new ResponseSet { BooleanValue = true, Int32Value = state.DeviceLog.Count(e => e.DeviceId == entry.DeviceId) };
                }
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
