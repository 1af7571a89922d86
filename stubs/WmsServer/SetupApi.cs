// Stands in for ConnectIt's Ping and WMSSetup controllers: device check-in, the watchdog ping and the setup download.
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WmsServer
{
    public static class SetupApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            app.MapGet("api/Ping/GetPingSimple", (HttpContext context) => Ping(context, state));
            app.MapGet("api/Ping/GetInitialPing", (HttpContext context) => Ping(context, state));
            app.MapGet("api/WMSSetup/Get", (HttpContext context) =>
            {
                var address = context.Request.Query["address"].ToString();
                try { address = Encoding.UTF8.GetString(Convert.FromBase64String(address)); } catch (FormatException) { }
                Console.WriteLine($"WMSSetup/Get device={WmsState.DeviceIdOf(context.Request)} address={address} force={context.Request.Query["force"]}");
                lock (state.Sync) return Results.Text(BuildSetup(state).ToJsonString(), "application/json");
            });
            app.MapPost("api/WMSSetup/UpdateDeviceInfo", async (HttpContext context) =>
            {
                var info = await JsonSerializer.DeserializeAsync<DevicePortalInfo>(context.Request.Body, WmsState.Json);
                var deviceId = WmsState.DeviceIdOf(context.Request);
                lock (state.Sync) state.DeviceInfos[deviceId] = info;
                return new ResponseSet { BooleanValue = true, StringValue = state.FindDevice(deviceId).DeviceName };
            });
        }

        // Headers "connectit" (version) and "enablelogging" are what CheckForServerService reads.
        static ResponseSet Ping(HttpContext context, WmsState state)
        {
            var device = state.FindDevice(WmsState.DeviceIdOf(context.Request));
            context.Response.Headers["connectit"] = state.ConnectItVersion;
            context.Response.Headers["enablelogging"] = (state.EnableLogging || device.EnableLogging) ? "true" : "false";
            return new ResponseSet { BooleanValue = true, StringValue = state.ConnectItVersion, String2Value = device.DeviceName, ID = state.CustomerId };
        }

        // A user as the app's WMSUser, carrying its WMSProfile, whose Companies/Warehouses are the full records (also LoginWMSUser/Get).
        internal static JsonObject UserNode(WmsState state, User user)
        {
            var node = JsonSerializer.SerializeToNode(user, WmsState.Json).AsObject();
            var profile = state.Profiles.FirstOrDefault(p => p.ProfileId == user.ProfileId);
            if (profile != null)
            {
                var profileNode = JsonSerializer.SerializeToNode(profile, WmsState.Json).AsObject();
                profileNode["Companies"] = JsonSerializer.SerializeToNode(state.Companies.Where(c => profile.Companies.Any(p => p.ERPCode == c.ERPCode)).ToList(), WmsState.Json);
                profileNode["Warehouses"] = JsonSerializer.SerializeToNode(state.Warehouses.Where(w => profile.Warehouses.Any(p => p.ERPCode == w.ERPCode && p.CompanyERPCode == w.CompanyERPCode)).ToList(), WmsState.Json);
                node["WMSProfile"] = profileNode;
            }
            return node;
        }

        // WMSSetup: the users as UserNode gives them.
        static JsonObject BuildSetup(WmsState state)
        {
            var users = new JsonArray();
            foreach (var user in state.Users.Where(u => u.Active))
            {
                users.Add(UserNode(state, user));
            }
            return new JsonObject
            {
                ["CustomerId"] = state.CustomerId,
                ["CustomerCode"] = state.CustomerCode,
                ["Companies"] = JsonSerializer.SerializeToNode(state.Companies, WmsState.Json),
                ["Users"] = users,
                ["Warehouses"] = JsonSerializer.SerializeToNode(state.Warehouses, WmsState.Json),
                ["Modifications"] = JsonSerializer.SerializeToNode(state.Modifications, WmsState.Json),
                ["IMSettings"] = JsonSerializer.SerializeToNode(state.IMSettings, WmsState.Json),
                ["BatchLookups"] = JsonSerializer.SerializeToNode(state.BatchLookups, WmsState.Json),
                ["Devices"] = JsonSerializer.SerializeToNode(state.Devices, WmsState.Json),
                ["ErrorDescription"] = "",
                ["MessageForUser"] = state.MessageForUser ?? "",
                ["UseOfflineMode"] = state.UseOfflineMode,
                ["EnableLogging"] = state.EnableLogging,
                ["EnableSync100"] = state.EnableSync100,
                ["IsEnterprise"] = state.IsEnterprise,
                ["SageVersion"] = state.SageVersion,
                ["ConnectItVersion"] = state.ConnectItVersion,
            };
        }
    }
}
