// Stands in for the warehouse server's data (ConnectIt portal + Sage 100 tables): loaded from data.json, kept in memory.
// Property names are the app's DTO names; fields the server does not use pass through unchanged (Record.More).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Http;

namespace WmsServer
{
    public class Record
    {
        [JsonExtensionData] public Dictionary<string, JsonElement> More { get; set; } = new Dictionary<string, JsonElement>();
    }

    public static class RecordValues
    {
        // A pass-through value as text (null when absent) or as a number (0 when absent or not a number).
        public static string Str(this Dictionary<string, JsonElement> more, string name) =>
            more != null && more.TryGetValue(name, out var v) && v.ValueKind != JsonValueKind.Null ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString().ToLower()) : null;

        public static decimal Dec(this Dictionary<string, JsonElement> more, string name) =>
            more != null && more.TryGetValue(name, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetDecimal() : 0;
    }

    public class Company : Record { public string ERPCode { get; set; } public string Name { get; set; } }
    public class Warehouse : Record { public string ERPCode { get; set; } public string Name { get; set; } public string CompanyERPCode { get; set; } public bool IsMultiBin { get; set; } }
    public class Profile : Record { public int ProfileId { get; set; } public List<Company> Companies { get; set; } public List<Warehouse> Warehouses { get; set; } }
    public class User : Record
    {
        public string ERPCode { get; set; } public string Name { get; set; } public string Password { get; set; } public bool Active { get; set; }
        public string DefaultCompanyERPCode { get; set; } public int ProfileId { get; set; }
    }
    public class Device : Record { public string DeviceKey { get; set; } public string DeviceName { get; set; } public bool Active { get; set; } public bool EnableLogging { get; set; } }
    public class Modification : Record { public string KeyName { get; set; } }
    public class BatchNumber : Record { public string CompanyCode { get; set; } public string ModuleCode { get; set; } public string BatchType { get; set; } public string BatchNo { get; set; } }
    public class Item : Record
    {
        public string CompanyCode { get; set; } public string ItemCode { get; set; } public string ItemCodeDesc { get; set; } public string Valuation { get; set; }
        public string StandardUnitOfMeasure { get; set; } public string SalesUnitOfMeasure { get; set; } public decimal SalesUMConvFctr { get; set; }
        public string PurchaseUnitOfMeasure { get; set; } public decimal PurchaseUMConvFctr { get; set; }
    }
    public class ItemAlias : Record { public string CompanyCode { get; set; } public string ItemCode { get; set; } public string AliasItemNo { get; set; } }
    public class ItemWarehouse : Record { public string CompanyCode { get; set; } public string ItemCode { get; set; } public string WarehouseCode { get; set; } }
    public class Bin : Record { public string CompanyCode { get; set; } public string WarehouseCode { get; set; } public string BinLocation { get; set; } public string BinLocationDesc { get; set; } }
    // One quantity row per item/warehouse/bin/lot-serial/pallet (the app's ItemLotSerial table; LotSerialNo "" for plain items).
    public class ItemLotSerial : Record
    {
        public string CompanyCode { get; set; } public string ItemCode { get; set; } public string WarehouseCode { get; set; } public string BinLocation { get; set; }
        public string LotSerialNo { get; set; } public string PalletID { get; set; } public decimal QuantityOnHand { get; set; } public decimal QuantityAllocated { get; set; }
    }
    public class PalletType : Record { public string CompanyCode { get; set; } [JsonPropertyName("PalletType")] public string Code { get; set; } public string PalletTypeDesc { get; set; } }
    public class Pallet : Record
    {
        public string CompanyCode { get; set; } public string PalletID { get; set; } public string PalletType { get; set; } public string PalletDesc { get; set; }
        public string WarehouseCode { get; set; } public string BinLocation { get; set; }
    }
    public class POLine : Record { public string LineKey { get; set; } public string ItemCode { get; set; } public string WarehouseCode { get; set; } public string UnitOfMeasure { get; set; } public decimal QuantityOrdered { get; set; } public decimal QuantityReceived { get; set; } }
    public class PurchaseOrder : Record
    {
        public string CompanyCode { get; set; } public string PurchaseOrderNo { get; set; } public string WareHouseCode { get; set; } public string VendorNo { get; set; }
        public string PurchaseName { get; set; } public string OrderStatus { get; set; } public List<POLine> Items { get; set; } = new List<POLine>();
    }
    public class SOLine : Record { public string LineKey { get; set; } public string ItemCode { get; set; } public string WarehouseCode { get; set; } public string UnitOfMeasure { get; set; } public decimal QuantityOrdered { get; set; } public decimal QuantityShipped { get; set; } public decimal QuantityPicked { get; set; }
        // What picking (25, quick picking) has picked of the line, or what the other screens have shipped.
        public decimal Done(int tranCode) => tranCode == 25 ? QuantityPicked : QuantityShipped; }
    public class SalesOrder : Record
    {
        public string CompanyCode { get; set; } public string SalesOrderNo { get; set; } public string WareHouseCode { get; set; } public string CustomerNo { get; set; }
        public string OrderStatus { get; set; } public List<SOLine> Items { get; set; } = new List<SOLine>();
    }
    public class Shipper : Record { public string CompanyCode { get; set; } public string ShipperID { get; set; } public string ShipperName { get; set; } }
    // A collected line waiting for import into Sage (filled by the Populate calls); Rejected = failed the import.
    // TransactionCode = the app's tran code (31 PO, 11 transfers…); Sent = moved to the import queue by a Proceed call (before that: unposted).
    public class CollectedLine : Record { public int LineId { get; set; } public string CompanyCode { get; set; } public string UserId { get; set; } public string HeaderKey { get; set; } public bool Rejected { get; set; } public int TransactionCode { get; set; } public bool Sent { get; set; } }
    public class DevicePortalInfo : Record { public string DeviceKey { get; set; } public string OS { get; set; } public string MobilityVersion { get; set; } public string ScannerAttached { get; set; } }
    public class DeviceLogEntry { public DateTime Time { get; set; } public string DeviceId { get; set; } public string ModuleName { get; set; } public string Message { get; set; } }
    // A label print job as sent to a printer: TranType is the label kind (INV, PO, SO, PLT), Data the app's print data as posted.
    public class PrintJob { public DateTime Time { get; set; } public string TranType { get; set; } public string UserID { get; set; } public string PrintDirector { get; set; } public string PrinterName { get; set; } public string LabelFileName { get; set; } public int LabelsQty { get; set; } public Dictionary<string, JsonElement> Data { get; set; } }

    // The app's ResponseSet (same defaults: -1 numbers, empty strings).
    public class ResponseSet
    {
        public bool BooleanValue { get; set; }
        public int Int32Value { get; set; } = -1;
        public long Int64Value { get; set; } = -1;
        public decimal DecimalValue { get; set; } = -1;
        public string StringValue { get; set; } = "";
        public string String2Value { get; set; } = "";
        public string ErrorDescription { get; set; } = "";
        public int ID { get; set; }
        public DateTime? DateTimeNullable { get; set; }
    }

    public class WmsState
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null, PropertyNameCaseInsensitive = true,
            ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true
        };

        public readonly object Sync = new object();

        public int CustomerId { get; set; }
        public string CustomerCode { get; set; }
        public string ConnectItVersion { get; set; }
        public string SageVersion { get; set; }
        public bool IsEnterprise { get; set; }
        public bool UseOfflineMode { get; set; }
        public bool EnableLogging { get; set; }
        public bool EnableSync100 { get; set; }
        public string MessageForUser { get; set; }
        public List<Company> Companies { get; set; } = new List<Company>();
        public List<Warehouse> Warehouses { get; set; } = new List<Warehouse>();
        public List<Profile> Profiles { get; set; } = new List<Profile>();
        public List<User> Users { get; set; } = new List<User>();
        public List<Modification> Modifications { get; set; } = new List<Modification>();
        public List<Record> IMSettings { get; set; } = new List<Record>();
        public List<BatchNumber> BatchLookups { get; set; } = new List<BatchNumber>();
        public List<Device> Devices { get; set; } = new List<Device>();
        public List<Item> Items { get; set; } = new List<Item>();
        public List<ItemAlias> ItemAliases { get; set; } = new List<ItemAlias>();
        public Dictionary<string, decimal> AliasQuantities { get; set; } = new Dictionary<string, decimal>();
        public List<ItemWarehouse> ItemWarehouses { get; set; } = new List<ItemWarehouse>();
        // The items frozen for counting, per warehouse.
        public List<ItemWarehouse> Freezes { get; set; } = new List<ItemWarehouse>();
        public List<Bin> Bins { get; set; } = new List<Bin>();
        public List<ItemLotSerial> ItemLotSerials { get; set; } = new List<ItemLotSerial>();
        public List<PalletType> PalletTypes { get; set; } = new List<PalletType>();
        public List<Pallet> Pallets { get; set; } = new List<Pallet>();
        public List<BatchNumber> Batches { get; set; } = new List<BatchNumber>();
        public List<PurchaseOrder> PurchaseOrders { get; set; } = new List<PurchaseOrder>();
        public List<SalesOrder> SalesOrders { get; set; } = new List<SalesOrder>();
        public List<Shipper> Shippers { get; set; } = new List<Shipper>();
        public List<CollectedLine> Collected { get; set; } = new List<CollectedLine>();
        public int LastLineId { get; set; }
        public List<PrintConfig> PrintConfigs { get; set; } = new List<PrintConfig>();
        public List<ScanEachState> ScanEachStates { get; set; } = new List<ScanEachState>();
        public Dictionary<string, SageLogon> SageLogons { get; set; } = new Dictionary<string, SageLogon>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, DevicePortalInfo> DeviceInfos { get; set; } = new Dictionary<string, DevicePortalInfo>(StringComparer.OrdinalIgnoreCase);
        public List<DeviceLogEntry> DeviceLog { get; set; } = new List<DeviceLogEntry>();
        public List<PrintJob> PrintLog { get; set; } = new List<PrintJob>();
        // How each transaction code posts the user's lines (userId, company → lines posted, why the others failed), for the call that posts them all.
        // Where the log files devices upload are kept (beside the data file).
        [JsonIgnore] public string LogFolder { get; set; }
        [JsonIgnore] public Dictionary<int, Func<string, string, (int Posted, List<string> Errors)>> Proceeders { get; } = new Dictionary<int, Func<string, string, (int Posted, List<string> Errors)>>();
        // How each Populate action keeps a collected line (body, company → the answer), for the hub's upload of batch mode's lines.
        [JsonIgnore] public Dictionary<string, Func<Dictionary<string, JsonElement>, string, ResponseSet>> Collectors { get; } = new Dictionary<string, Func<Dictionary<string, JsonElement>, string, ResponseSet>>(StringComparer.OrdinalIgnoreCase);
        // The offline sync: the sync files waiting for download, and per table and company each row's JSON as last synced with its RowID (JSON null: deleted).
        [JsonIgnore] public Dictionary<string, byte[]> SyncFiles { get; } = new Dictionary<string, byte[]>();
        [JsonIgnore] public Dictionary<string, Dictionary<string, (string Json, long RowID)>> SyncRows { get; } = new Dictionary<string, Dictionary<string, (string Json, long RowID)>>();
        [JsonIgnore] public long LastSyncRowId { get; set; }

        public static WmsState Load(string path) => JsonSerializer.Deserialize<WmsState>(File.ReadAllText(path), Json);

        // DeviceKey is the device id (Wi-Fi MAC without colons, upper case), optionally followed by "-{CustomerCode}".
        public Device FindDevice(string deviceId) => string.IsNullOrEmpty(deviceId) ? null : Devices.FirstOrDefault(d => d.Active
            && (string.Equals(d.DeviceKey, deviceId, StringComparison.OrdinalIgnoreCase) || d.DeviceKey.StartsWith(deviceId + "-", StringComparison.OrdinalIgnoreCase)));

        public User FindUser(string userId) => Users.FirstOrDefault(u => string.Equals(u.ERPCode, userId, StringComparison.OrdinalIgnoreCase));

        public Company FindCompany(string code) => Companies.FirstOrDefault(c => string.Equals(c.ERPCode, code, StringComparison.OrdinalIgnoreCase));

        public static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public Warehouse FindWarehouse(string co, string code) => Warehouses.FirstOrDefault(w => Same(w.CompanyERPCode, co) && Same(w.ERPCode, code));

        // By item code, or by an alias that stands for one item only.
        public Item FindItem(string co, string code)
        {
            var aliases = ItemAliases.Where(a => Same(a.CompanyCode, co) && Same(a.AliasItemNo, code)).ToList();
            return Items.FirstOrDefault(i => Same(i.CompanyCode, co) && (Same(i.ItemCode, code) || aliases.Count == 1 && Same(i.ItemCode, aliases[0].ItemCode)));
        }

        public Bin FindBin(string co, string wh, string bin) => Bins.FirstOrDefault(b => Same(b.CompanyCode, co) && Same(b.WarehouseCode, wh) && Same(b.BinLocation, bin));

        public SalesOrder FindSO(string co, string no) => SalesOrders.FirstOrDefault(o => Same(o.CompanyCode, co) && Same(o.SalesOrderNo, no));
        public Pallet FindPallet(string co, string id) => Pallets.FirstOrDefault(p => Same(p.CompanyCode, co) && Same(p.PalletID, id));

        // Adds units to the quantity row of the item in the warehouse, bin, lot/serial and pallet (a new row where there is none).
        public void Receive(string co, string item, string wh, string bin, string lot, string pallet, decimal units, string expiration = null)
        {
            var row = ItemLotSerials.FirstOrDefault(s => Same(s.CompanyCode, co) && Same(s.ItemCode, item) && Same(s.WarehouseCode, wh) && Same(s.BinLocation, bin ?? "")
                && Same(s.LotSerialNo, lot ?? "") && Same(s.PalletID, pallet ?? ""));
            if (row == null)
                ItemLotSerials.Add(row = new ItemLotSerial { CompanyCode = co.ToUpper(), ItemCode = item, WarehouseCode = wh, BinLocation = (bin ?? "").ToUpper(), LotSerialNo = (lot ?? "").ToUpper(), PalletID = (pallet ?? "").ToUpper() });
            row.QuantityOnHand += units;
            if (!string.IsNullOrEmpty(expiration))
                row.More["ExpirationDate"] = JsonSerializer.SerializeToElement(expiration);
        }

        // The quantity rows of a company that match; a null or empty filter matches all.
        public List<ItemLotSerial> Stock(string co, string item, string wh, string bin = null, string lot = null, string pallet = null)
        {
            static bool match(string value, string filter) => string.IsNullOrEmpty(filter) || Same(value, filter);
            return ItemLotSerials.Where(s => Same(s.CompanyCode, co) && match(s.ItemCode, item) && match(s.WarehouseCode, wh) && match(s.BinLocation, bin)
                && match(s.LotSerialNo, lot) && match(s.PalletID, pallet)).ToList();
        }

        // Authorization: Basic base64("{ERPCode}:{PasswordText}:{DeviceId}") → (user, password, device id).
        public static (string User, string Password, string DeviceId) BasicAuth(HttpRequest request)
        {
            var header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return ("", "", "");
            try
            {
                var text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                int first = text.IndexOf(':'), last = text.LastIndexOf(':');
                if (first < 0 || last == first) return ("", "", "");
                return (text.Substring(0, first), text.Substring(first + 1, last - first - 1), text.Substring(last + 1));
            }
            catch (FormatException) { return ("", "", ""); }
        }

        // The device id of a request: the deviceId query value (any case), else the one in the Authorization header.
        public static string DeviceIdOf(HttpRequest request)
        {
            var id = request.Query["deviceId"].ToString();
            return string.IsNullOrEmpty(id) ? BasicAuth(request).DeviceId : id;
        }
    }
}
