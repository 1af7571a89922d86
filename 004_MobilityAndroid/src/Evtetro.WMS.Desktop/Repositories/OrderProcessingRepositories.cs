/*
 * Keeps static in-memory caches of settings, companies, profiles, items, aliases, warehouse stock
 * and container review lines, each exposed through a replaceable Items property that callers can
 * assign wholesale. Lookups filter these lists against the current company from DeviceSettings, so
 * results change when the active company changes. Merge helpers add incoming rows while replacing
 * or skipping rows that share an ID, and two read-only views build fresh lists on each access:
 * warehouse rows sorted by bin, and container lines summed by group. ItemsAndAliasesRepository
 * alone keeps its set on a singleton instance, and it resolves scanned codes to items or aliases.
 */
namespace Evtetro.WMS.Desktop.Repositories
{
  using DataAccess;
  using Services;
  using System.Collections.Generic;
  using System.Linq;

  public static class BatchSettingsRepository
  {
    /// <summary>
    /// Shared by every caller; assigning Items swaps the whole list that FindBatchBatchNumber
    /// searches.
    /// </summary>
    private static List<BatchNumber> _batchSettings = new List<BatchNumber>();
    public static List<BatchNumber> Items
    {
      get
      {
        return _batchSettings;
      }
      set
      {
        _batchSettings = value;
      }
    }

    /// <summary>
    /// Reads the module "I/M" record with the default batch type "01". A missing record yields
    /// false, but the device override in FindBatchBatchNumber makes the flag true whatever the list
    /// holds.
    /// </summary>
    public static bool BatchEnabledForInventory
    {
      get
      {
        BatchNumber batch = FindBatchBatchNumber("I/M");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForPurchaseOrderReceiptEntry
    {
      get
      {
        BatchNumber batch = FindBatchBatchNumber("P/O");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForPurchaseOrderReturnEntry
    {
      get
      {
        // Uses the same module as receipts but batch type "02", so the two flags can differ for
        // one company.
        BatchNumber batch = FindBatchBatchNumber("P/O", "02");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForPurchaseOrderMaterialRequestEntry
    {
      get
      {
        BatchNumber batch = FindBatchBatchNumber("P/O", "03");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForSalesOrderInvoicing
    {
      get
      {
        BatchNumber batch = FindBatchBatchNumber("S/O");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForSalesOrderShipping
    {
      get
      {
        // Looks up the same "S/O" record with type "01" as the invoicing flag, so both properties
        // return the same value.
        BatchNumber batch = FindBatchBatchNumber("S/O");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    public static bool BatchEnabledForReturnAuthorization
    {
      get
      {
        BatchNumber batch = FindBatchBatchNumber("R/A");
        return batch == null ? false : batch.EnableBatchEntry;
      }
    }

    /// <summary>
    /// Returns the first setting that matches the company, module and batch type, or null when none
    /// match. SubBatchType must also match only when subType is non-empty; otherwise it is ignored.
    /// The company is compared case-insensitively, by uppercasing both sides, against the current
    /// company's ERPCode.
    /// </summary>
    private static BatchNumber FindBatchBatchNumber(string moduleCode, string batchType = "01", string subType = "")
    {
      // The override skips the search and returns a fresh record with only EnableBatchEntry set,
      // so every flag above becomes true.
      if (DeviceSettings.HasBatch_Override)
      {
        return new BatchNumber() { EnableBatchEntry = true };
      }

      if (!string.IsNullOrEmpty(subType))
      {
        return _batchSettings.FirstOrDefault(b => b.CompanyCode.ToUpper().Equals(DeviceSettings.CurrentCompany.ERPCode.ToUpper()) == true && b.BatchType == batchType && b.ModuleCode == moduleCode && b.SubBatchType == subType);
      }
      else
      {
        return _batchSettings.FirstOrDefault(b => b.CompanyCode.ToUpper().Equals(DeviceSettings.CurrentCompany.ERPCode.ToUpper()) == true && b.BatchType == batchType && b.ModuleCode == moduleCode);
      }
    }
  }

  public static class CompanyRepository
  {
    private static List<Company> _companies = new List<Company>();
    public static List<Company> Items
    {
      get
      {
        return _companies;
      }
      set
      {
        _companies = value;
      }
    }

    public static Company Find(string companyCode)
    {
      // Matches case-insensitively by uppercasing both sides; returns null when no company
      // matches.
      return _companies.FirstOrDefault(c => c.CompanyCode.ToUpper() == companyCode.ToUpper());
    }
  }

  public static class IMSettingRepository
  {
    private static List<IMSetting> _erpSettings = new List<IMSetting>();
    public static List<IMSetting> Items
    {
      get
      {
        return _erpSettings;
      }
      set
      {
        _erpSettings = value;
      }
    }
  }

  public static class ItemInquiryRepository
  {
    private static List<ItemInquiryLine> _items = new List<ItemInquiryLine>();
    public static List<ItemInquiryLine> Items
    {
      get
      {
        return _items;
      }
      set
      {
        _items = value;
      }
    }

    /// <summary>
    /// Collects the lines added since the last ResetCheckItems; RemoveOutdatedItems treats any
    /// cached line whose ID is absent here as stale.
    /// </summary>
    private static List<ItemInquiryLine> _checkItems = new List<ItemInquiryLine>();
    public static List<ItemInquiryLine> CheckItems
    {
      get
      {
        return _checkItems;
      }
      set
      {
        _checkItems = value;
      }
    }

    /// <summary>
    /// The cycle the code supports is to reset, then call AddRange for each incoming batch, then
    /// call RemoveOutdatedItems, so the check list reflects only the current refresh.
    /// </summary>
    public static void ResetCheckItems()
    {
      _checkItems.Clear();
    }

    /// <summary>
    /// Drops cached lines of the given company whose ID was not re-added since the last reset, and
    /// keeps lines of other companies. Example: cached IDs 1, 2 and 3 for company A with check IDs
    /// 1 and 3 leaves 1 and 3. The company code is compared case-sensitively here.
    /// </summary>
    public static void RemoveOutdatedItems(string companyCode)
    {
      _items.RemoveAll(r => r.CompanyCode == companyCode && _checkItems.Any(i => i.ID == r.ID) == false);
      SaveFile();
    }

    /// <summary>
    /// Removes existing lines that share an ID with an incoming line, so a re-sent line replaces
    /// the old one instead of duplicating it. It also records the new lines in CheckItems. An empty
    /// list changes nothing.
    /// </summary>
    public static void AddRange(List<ItemInquiryLine> newItems)
    {
      if (newItems.Count > 0)
      {
        _items.RemoveAll(r => newItems.Any(i => i.ID == r.ID));
        _items.AddRange(newItems);
        _checkItems.AddRange(newItems);
      }
    }

    public static async void LoadFile()
    {
    }

    public static async void SaveFile()
    {
    }
  }

  public static class ItemRepository
  {
    private static IList<Item> _items = new List<Item>();
    public static IList<Item> Items
    {
      get
      {
        return _items;
      }
      set
      {
        _items = value;
      }
    }

    public static string ItemLookupWarehouse
    {
      get;
      set;
    }

    private static IList<ItemLookup> _itemLookups = new List<ItemLookup>();
    public static IList<ItemLookup> ItemLookups
    {
      get
      {
        return _itemLookups;
      }
      set
      {
        _itemLookups = value;
      }
    }

    private static IList<ItemLookup> _itemFreezeLookups = new List<ItemLookup>();
    public static IList<ItemLookup> ItemFreezeLookups
    {
      get
      {
        return _itemFreezeLookups;
      }
      set
      {
        _itemFreezeLookups = value;
      }
    }

    /// <summary>
    /// Adds only lookups whose ID is not already cached, and keeps existing entries unchanged. Each
    /// check sees the rows just added, so duplicates within the input are skipped too.
    /// </summary>
    public static void AddRangeItemLookups(List<ItemLookup> items)
    {
      foreach (ItemLookup item in items)
      {
        if (_itemLookups.Any(i => i.ID == item.ID) == false)
        {
          _itemLookups.Add(item);
        }
      }
    }

    public static void AddRangeItemFreezeLookups(List<ItemLookup> items)
    {
      foreach (ItemLookup item in items)
      {
        if (_itemFreezeLookups.Any(i => i.ID == item.ID) == false)
        {
          _itemFreezeLookups.Add(item);
        }
      }
    }

    private static IList<ItemLookupMicro> _itemLookupAll = new List<ItemLookupMicro>();
    public static IList<ItemLookupMicro> ItemLookupAll
    {
      get
      {
        return _itemLookupAll;
      }
      set
      {
        _itemLookupAll = value;
      }
    }

    /// <summary>
    /// Unlike the lookup merges above, this appends every item without an ID check, so repeated
    /// calls can store duplicates.
    /// </summary>
    public static void AddItemLookupAll(List<ItemLookupMicro> items)
    {
      foreach (ItemLookupMicro item in items)
      {
        _itemLookupAll.Add(item);
      }
    }
  }

  public class ItemsAndAliasesRepository
  {
    /// <summary>
    /// Created eagerly; the static FindItems and Find read this instance's Items set.
    /// </summary>
    private static readonly ItemsAndAliasesRepository _instance = new ItemsAndAliasesRepository();

    public static ItemsAndAliasesRepository Instance
    {
      get
      {
        return _instance;
      }
    }

    /// <summary>
    /// Resolves a scanned code to items of the current company. It returns null when the cache is
    /// empty and a single cloned item when the code equals an item code. With no candidate codes it
    /// returns what Find gives. Otherwise it returns the alias rows for the code that belong to
    /// itemCodes, falling back to all alias rows for the code when none of them match.
    /// </summary>
    public static List<ItemWithAlias> FindItems(string itemCode, List<string> itemCodes)
    {
      List<ItemWithAlias> results = new List<ItemWithAlias>();

      if (_instance.Items.Any() == false)
      {
        return null;
      }

      // The clone is changed below, so the cached entry keeps its alias fields.
      ItemWithAlias exactMatch = Instance.Items.FirstOrDefault(i => (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true) && (i.ItemCode == itemCode)).Clone();
      if (exactMatch != null)
      {
        // Clearing the alias fields and setting the alias quantity to 1 presents the result as the
        // base item rather than an alias row.
        exactMatch.AliasItemNo = null;
        exactMatch.UDF_Alias_Qty = 1;
        exactMatch.AliasItemDesc = string.Empty;

        results.Add(exactMatch);

        return results;
      }

      if (itemCodes == null || itemCodes.Any() == false)
      {
        // no exact match, so look the code up as item or alias
        ItemWithAlias foundItems = Find(itemCode);
        if (foundItems != null)
        {
          results.Add(foundItems);
        }

        return results;
      }

      // Example: code "X" is an alias of items A and B. With itemCodes [B] only the B row is
      // returned; with itemCodes [C] the fallback below returns both rows.
      List<ItemWithAlias> filteredItems = Instance.Items.Where(i => (itemCodes.Any(a => a == i.ItemCode) == true) && i.AliasItemNo == itemCode && (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true)).ToList();
      if (filteredItems.Any() == false)
      {
        filteredItems = Instance.Items.Where(i => i.AliasItemNo == itemCode && (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true)).ToList();
      }

      if (filteredItems.Any() == true)
      {
        results.AddRange(filteredItems);
      }

      return results;
    }

    /// <summary>
    /// Returns one row for the current company: an exact item-code match first, then the first
    /// alias row. It returns null when the cache is empty. When the multi-item alias setting is on,
    /// it also returns null if more than one row matches the code as an item or alias.
    /// </summary>
    public static ItemWithAlias Find(string itemCode)
    {
      if (_instance.Items.Any() == false)
      {
        return null;
      }

      if (DeviceSettings.HasAliasListMultiItems == true)
      {
        // Example: "X" is an item code and also an alias of another item, so the count is 2 and
        // the method returns null.
        int numOfMatches = Instance.Items.Count(i => (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true) && (i.ItemCode == itemCode || i.AliasItemNo == itemCode));
        if (numOfMatches > 1)
        {
          return null;
        }
      }

      ItemWithAlias exactMatch = Instance.Items.FirstOrDefault(i => (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true) && (i.ItemCode == itemCode)).Clone();
      if (exactMatch != null)
      {
        exactMatch.AliasItemNo = null;
        exactMatch.UDF_Alias_Qty = 1;
        exactMatch.AliasItemDesc = string.Empty;

        return exactMatch;
      }
      else
      {
        return Instance.Items.FirstOrDefault(i => (i.CompanyCode.Equals(DeviceSettings.CurrentCompanyCode, System.StringComparison.OrdinalIgnoreCase) == true) && i.AliasItemNo == itemCode);
      }
    }

    private HashSet<ItemWithAlias> _items = new HashSet<ItemWithAlias>();
    public HashSet<ItemWithAlias> Items
    {
      get
      {
        return _items;
      }
      set
      {
        _items = value;
      }
    }

    /// <summary>
    /// Does nothing when the current profile sets alias pre-fetch to 0. Into an empty set every row
    /// is added. Otherwise a row is added only when no cached row shares its ID and its AliasItemNo
    /// differs from its own ItemCode. The candidates are listed before any is added, so duplicates
    /// within the input can both be added.
    /// </summary>
    public void AddNewRange(List<ItemWithAlias> items)
    {
      if (DeviceSettings.CurrentProfile.AllowInventoryAliasItemPreFetch == 0)
      {
        return;
      }

      if (_items.Any() == false)
      {
        foreach (ItemWithAlias item in items)
        {
          _items.Add(item);
        }
      }
      else
      {
        items.Where(i => _items.All(r => r.ID != i.ID && i.AliasItemNo != i.ItemCode)).ToList().ForEach(i => _items.Add(i));
      }
    }
  }

  public static class ItemWarehouseRepository
  {
    private static List<ItemWarehouse> _items = new List<ItemWarehouse>();
    /// <summary>
    /// The getter returns a new list sorted by BinLocation, so edits to that list do not reach the
    /// cache. The setter casts, so the assigned value must be a List&lt;ItemWarehouse&gt;.
    /// </summary>
    public static IList<ItemWarehouse> Items
    {
      get
      {
        return _items.OrderBy(w => w.BinLocation).ToList();
      }

      set
      {
        _items = (List<ItemWarehouse>)value;
      }
    }

    public static void AddRange(List<ItemWarehouse> items)
    {
      _items.AddRange(items);
    }

    /// <summary>
    /// Replaces all rows of one item within the current company with the given list, matching the
    /// item code case-insensitively and the company exactly. An empty list only removes them, and a
    /// null or empty code leaves the cache unchanged.
    /// </summary>
    public static void UpdateItemWarehouses(string itemCode, List<ItemWarehouse> list)
    {
      if (string.IsNullOrEmpty(itemCode))
      {
        return;
      }

      _items.RemoveAll(w => w.ItemCode.ToUpper().Equals(itemCode.ToUpper()) && w.CompanyCode.Equals(DeviceSettings.CurrentCompany.CompanyCode));
      if (list.Any())
      {
        _items.AddRange(list);
      }
    }

    /// <summary>
    /// Does the same replacement, keyed by warehouse code instead of item code.
    /// </summary>
    public static void UpdateWarehouseItems(string warehouseCode, List<ItemWarehouse> list)
    {
      if (string.IsNullOrEmpty(warehouseCode))
      {
        return;
      }

      _items.RemoveAll(w => w.WarehouseCode.ToUpper().Equals(warehouseCode.ToUpper()) && w.CompanyCode.Equals(DeviceSettings.CurrentCompany.CompanyCode));
      if (list.Any())
      {
        _items.AddRange(list);
      }
    }
  }

  public static class ProfileRepository
  {
    private static List<WMSProfile> _profiles = new List<WMSProfile>();
    public static List<WMSProfile> Items
    {
      get
      {
        return _profiles;
      }
      set
      {
        _profiles = value;
      }
    }
  }

  public static class ReviewContainerRepository
  {
    private static IList<DelItemLookupFull> _items = new List<DelItemLookupFull>();
    public static IList<DelItemLookupFull> Items
    {
      get
      {
        return _items;
      }
      set
      {
        _items = value;
      }
    }

    /// <summary>
    /// Builds a new summary list on each read. Lines that share all twelve key fields merge into
    /// one, with TransactionQuantity summed and LineCount set to the number merged. Example: lines
    /// of 3 and 5 with identical keys give one line with quantity 8 and LineCount 2. Every read
    /// assigns fresh GUIDs, so IDs differ between reads.
    /// </summary>
    public static IList<DelItemLookupFull> ItemsGrouped
    {
      get
      {
        return _items.GroupBy(i => new { i.ItemCode, i.ContainerID, i.BinLocation, i.ItemDescription, i.LotSerialNo, i.TransactionUnitOfMeasure, i.Valuation, i.WarehouseCode, i.PurchaseOrderNo, i.PalletID, i.DetailKey, i.DistributionKey })
              .Select(g => new DelItemLookupFull
              {
                ItemCode = g.Key.ItemCode,
                ItemDescription = g.Key.ItemDescription,
                TransactionQuantity = g.Sum(s => s.TransactionQuantity),
                ContainerID = g.Key.ContainerID,
                BinLocation = g.Key.BinLocation,
                LotSerialNo = g.Key.LotSerialNo,
                TransactionUnitOfMeasure = g.Key.TransactionUnitOfMeasure,
                Valuation = g.Key.Valuation,
                WarehouseCode = g.Key.WarehouseCode,
                PurchaseOrderNo = g.Key.PurchaseOrderNo,
                PalletID = g.Key.PalletID,
                ID = System.Guid.NewGuid().ToString(),
                DetailKey = g.Key.DetailKey,
                DistributionKey = g.Key.DistributionKey,
                LineCount = g.Count(),
              }).ToList();
      }
    }
  }
}
