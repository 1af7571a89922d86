// Stands in for ConnectIt's login path: LoginWMSUser, WMSLogin (Sage logon per user and device), the print set-up,
// the scan-each states, the unposted-data check and the server-update status that the Login job calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WmsServer
{
    // The app's Lookup<T>: the records, or an ErrorDescription and none.
    public class Lookup<T>
    {
        public string ErrorDescription { get; set; } = "";
        public List<T> RecordList { get; set; } = new List<T>();
        public int TotalCount { get; set; }
        public int CurrentPage { get; set; }
        public string ExecuteTime { get; set; } = "";
        public string Reason { get; set; }
        public bool BooleanValue { get; set; }

        public static Lookup<T> Of(List<T> records) => new Lookup<T> { RecordList = records, TotalCount = records.Count, BooleanValue = true };
        public static Lookup<T> Error(string error) => new Lookup<T> { ErrorDescription = error };
    }

    // A user's print set-up (the app's PrintConfig); UserID "" is the one for users without their own.
    public class PrintConfig : Record { public string UserID { get; set; } }
    public class ScanEachState { public string UserId { get; set; } public int TransactionCode { get; set; } public bool Active { get; set; } }
    public class UnpostedTransaction { public string ID { get; set; } public string CompanyCode { get; set; } public int TransactionCode { get; set; } public int HeaderCountBC { get; set; } public int HeaderCountCE { get; set; } }
    // Where a user is logged on to Sage (one device at a time).
    public class SageLogon { public string DeviceId { get; set; } public string CompanyCode { get; set; } public DateTime Time { get; set; } }

    public static class LoginApi
    {
        public static void Map(WebApplication app, WmsState state)
        {
            // The user with its profile and the customer's modifications; the app checks the password against the hash itself.
            app.MapGet("api/LoginWMSUser/Get", (HttpContext context) =>
            {
                var userId = context.Request.Query["userid"].ToString();
                lock (state.Sync)
                {
                    var user = state.Users.FirstOrDefault(u => Same(u.ERPCode, userId) || Same(u.Name, userId));
                    var error = Check(state, user?.ERPCode ?? userId, null);
                    if (error != null) return Lookup<JsonObject>.Error(error);
                    var node = SetupApi.UserNode(state, user);
                    node["ID"] = user.ERPCode;
                    if (node["WMSProfile"]?["DisableAllModifications"]?.GetValue<bool>() != true)
                        node["CompanyModifications"] = System.Text.Json.JsonSerializer.SerializeToNode(state.Modifications, WmsState.Json);
                    return Lookup<JsonObject>.Of(new List<JsonObject> { node });
                }
            });
            // StringValue "" = logged on; a StringValue message = logged on at another device (the app offers ReassignUserDevice).
            app.MapGet("api/WMSLogin/LogonSageUser", (HttpContext context) =>
            {
                string deviceId = context.Request.Query["deviceID"].ToString(), userId = context.Request.Query["userID"].ToString(), companyCode = context.Request.Query["companyCode"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, companyCode);
                    if (error != null) return new ResponseSet { ErrorDescription = error };
                    if (state.SageLogons.TryGetValue(userId, out var logon) && !Same(logon.DeviceId, deviceId))
                        return new ResponseSet { BooleanValue = true, String2Value = logon.DeviceId,
                            StringValue = $"This Sage User is already logged on Device {logon.DeviceId} (company {logon.CompanyCode}) since {logon.Time:g}. Do you want to log it on this device instead?" };
                    state.SageLogons[userId] = new SageLogon { DeviceId = deviceId, CompanyCode = companyCode.ToUpper(), Time = DateTime.Now };
                    Console.WriteLine($"Sage logon {userId} on {deviceId} company {companyCode}");
                    return new ResponseSet { BooleanValue = true };
                }
            });
            app.MapGet("api/WMSLogin/ReassignUserDevice", (HttpContext context) =>
            {
                string deviceId = context.Request.Query["deviceID"].ToString(), userId = context.Request.Query["userID"].ToString(), companyCode = context.Request.Query["companyCode2"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, companyCode);
                    if (error != null) return new ResponseSet { ErrorDescription = error };
                    state.SageLogons.TryGetValue(userId, out var previous);
                    state.SageLogons[userId] = new SageLogon { DeviceId = deviceId, CompanyCode = companyCode.ToUpper(), Time = DateTime.Now };
                    Console.WriteLine($"Sage logon {userId} moved from {previous?.DeviceId} to {deviceId} company {companyCode}");
                    return new ResponseSet { BooleanValue = true, StringValue = previous?.DeviceId ?? "" };
                }
            });
            // Logs the user off when logged on at this device; a logon at another device stays. Int32Value = 1 if a logon ended.
            app.MapGet("api/WMSLogin/LogoffSageUser", (HttpContext context) =>
            {
                string deviceId = context.Request.Query["deviceID"].ToString(), userId = context.Request.Query["userID"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, null);
                    if (error != null) return new ResponseSet { ErrorDescription = error };
                    var ended = state.SageLogons.TryGetValue(userId, out var logon) && Same(logon.DeviceId, deviceId) && state.SageLogons.Remove(userId);
                    Console.WriteLine($"Sage logoff {userId} on {deviceId}: {(ended ? "logged off" : "was not logged on here")}");
                    return new ResponseSet { BooleanValue = true, Int32Value = ended ? 1 : 0 };
                }
            });
            // warehouseList as the app sends it: 'W1', 'W2'
            app.MapGet("api/WMSLogin/GetUpdatedMultiBinStatus4Warehouse", (HttpContext context) =>
            {
                var companyCode = context.Request.Query["companyCode"].ToString();
                var codes = context.Request.Query["warehouseList"].ToString().Split(',').Select(c => c.Trim().Trim('\'')).ToList();
                lock (state.Sync)
                {
                    if (state.FindCompany(companyCode) == null) return Lookup<Warehouse>.Error($"Company {companyCode} is not set up.");
                    return Lookup<Warehouse>.Of(state.Warehouses.Where(w => Same(w.CompanyERPCode, companyCode) && codes.Any(c => Same(c, w.ERPCode))).ToList());
                }
            });
            app.MapGet("api/Print/GetPrintConfig", (HttpContext context) =>
            {
                var userId = context.Request.Query["userID"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, null);
                    if (error != null) return Lookup<PrintConfig>.Error(error);
                    var config = state.PrintConfigs.FirstOrDefault(p => Same(p.UserID, userId)) ?? state.PrintConfigs.FirstOrDefault(p => string.IsNullOrEmpty(p.UserID));
                    return Lookup<PrintConfig>.Of(config == null ? new List<PrintConfig>() : new List<PrintConfig> { config });
                }
            });
            app.MapGet("api/Utilities/GetScanEachState", (HttpContext context) =>
            {
                var userId = context.Request.Query["userId"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, null);
                    if (error != null) return Lookup<ScanEachState>.Error(error);
                    return Lookup<ScanEachState>.Of(state.ScanEachStates.Where(s => Same(s.UserId, userId)).ToList());
                }
            });
            // Per transaction code with collected headers not yet sent: HeaderCountBC = those headers, HeaderCountCE = headers sent and waiting for import.
            app.MapGet("api/Populate/GetUnPostedTransaction", (HttpContext context) =>
            {
                string companyCode = context.Request.Query["companyCode"].ToString(), userId = context.Request.Query["masUserID"].ToString();
                lock (state.Sync)
                {
                    var error = Check(state, userId, companyCode);
                    if (error != null) return Lookup<UnpostedTransaction>.Error(error);
                    var lines = state.Collected.Where(l => Same(l.CompanyCode, companyCode) && Same(l.UserId, userId)).ToList();
                    return Lookup<UnpostedTransaction>.Of(lines.Where(l => !l.Sent).Select(l => l.TransactionCode).Distinct().Select(code => new UnpostedTransaction
                    {
                        ID = $"{companyCode.ToUpper()}||{userId.ToUpper()}||{code}", CompanyCode = companyCode.ToUpper(), TransactionCode = code,
                        HeaderCountBC = lines.Where(l => l.TransactionCode == code && !l.Sent).Select(l => l.HeaderKey).Distinct().Count(),
                        HeaderCountCE = lines.Where(l => l.TransactionCode == code && l.Sent && !l.Rejected).Select(l => l.HeaderKey).Distinct().Count(),
                    }).ToList());
                }
            });
            // This server is never being updated: BooleanValue false (no update running), StringValue = its version.
            app.MapGet("api/Update/CheckUpdateStatus", () => new ResponseSet { StringValue = state.ConnectItVersion });
        }

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        // null when the user is active and (if a company is given) the company exists and is in the user's profile; else the error text.
        static string Check(WmsState state, string userId, string companyCode)
        {
            var user = state.FindUser(userId);
            if (user == null) return $"User {userId} is not set up.";
            if (!user.Active) return $"User {user.ERPCode} is inactive.";
            if (companyCode == null) return null;
            if (state.FindCompany(companyCode) == null) return $"Company {companyCode} is not set up.";
            var profile = state.Profiles.FirstOrDefault(p => p.ProfileId == user.ProfileId);
            return profile != null && profile.Companies.Any(c => Same(c.ERPCode, companyCode)) ? null : $"User {user.ERPCode} has no access to company {companyCode.ToUpper()}.";
        }
    }
}
