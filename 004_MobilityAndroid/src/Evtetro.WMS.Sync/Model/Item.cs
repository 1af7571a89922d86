/*
 * Defines the SQLite-mapped item record and a small base class that gives other records an
 * auto-numbered integer key plus a company code. Item maps its item columns to a table keyed by a
 * caller-supplied string ID. Its alias, lot/serial, warehouse and image members are marked Ignore,
 * so they live only in memory and must be filled by the caller. Two computed members,
 * SalesUnitPrice and ItemDescription, derive display values from stored columns without being
 * stored themselves.
 */
using Evtetro.WMS.Sync.Helpers;
using SQLite;
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Base for records whose key is assigned by SQLite: AutoIncrement gives each inserted row the
    /// next integer ID, so callers need not set ID before insert.
    /// </summary>
    public class BussinessEntity : IBusinessEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string CompanyCode { get; set; }
    }

    public class Item : ISyncEntity, IBusinessStringEntity
    {
        /// <summary>
        /// AliasItems and ItemLotSerials start as empty lists so callers can add to them at once;
        /// ItemWarehouses is not set here and stays null until assigned.
        /// </summary>
        public Item()
        {
            ItemLotSerials = new List<ItemLotSerial>();
            AliasItems = new List<AliasItem>();
        }

        private string _allowTradeDiscount;
        /// <summary>
        /// These expiration and date-calculation settings start at "N" on a new Item and hold that
        /// value until a caller or the table mapping assigns another.
        /// </summary>
        private string calculateExpDateBasedOn = "N";
        private string calculateSellByBasedOn = "N";
        private string calculateUseByBasedOn = "N";
        private string calculateReturnsBasedOn = "N";
        private string trackLotSerialExpirationDates = "N";
        private string requireExpirationDate = "N";

        /// <summary>
        /// The key is a string with no AutoIncrement, so the caller must set a unique ID before
        /// insert; a second row with the same ID conflicts with the primary key.
        /// </summary>
        [PrimaryKey]
        public string ID { get; set; }

        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public double StandardUnitCost { get; set; }
        public double StandardUnitPrice { get; set; }
        public string StandardUnitOfMeasure { get; set; }
        public string SalesUnitOfMeasure { get; set; }
        public string PurchaseUnitOfMeasure { get; set; }
        public double SalesUMConvFctr { get; set; }
        public double PurchaseUMConvFctr { get; set; }
        public double SuggestedRetailPrice { get; set; }
        public string TaxClass { get; set; }
        public string Valuation { get; set; }
        public string AllowBackOrders { get; set; }
        public string AllowReturns { get; set; }
        public string AllowDiscount { get; set; }
        public string ItemType { get; set; }
        public string ImageFile { get; set; }
        public string ExtendedDescriptionText { get; set; }
        public string DefaultWarehouseCode { get; set; }
        public string CommentText { get; set; }
        public double QuantityOnHand { get; set; }
        public int LotSerialCount { get; set; }
        public double QuantityAllocated { get; set; }
        public string CompanyCode { get; set; }
        public string ProductType { get; set; }
        public string ProductLine { get; set; }
        public string ExplodeKitItems { get; set; }
        public string UDF_1 { get; set; }
        public string UDF_2 { get; set; }
        public string UDF_3 { get; set; }
        public string UDF_4 { get; set; }
        public string UDF_5 { get; set; }
        public string UDF_6 { get; set; }
        public string UDF_7 { get; set; }
        public string UDF_8 { get; set; }
        public string UDF_9 { get; set; }
        public string UDF_10 { get; set; }
        public bool InActiveItem { get; set; }
        public bool RequiredForListVisibility { get; set; }
        public string LastPhysicalCountDate { get; set; }
        public string InventoryCycle { get; set; }
        public string LastSoldDate { get; set; }
        public string LastReceiptDate { get; set; }

        public string UDF_DEVICE_ID { get; set; }

        /// <summary>
        /// Ignore keeps these collections and the image out of the table, so after a row is read
        /// back they hold only what the constructor gave them and must be filled by the caller.
        /// </summary>
        [Ignore]
        public List<AliasItem> AliasItems { get; set; }
        [Ignore]
        public List<ItemLotSerial> ItemLotSerials { get; set; }
        [Ignore]
        public List<ItemWarehouse> ItemWarehouses { get; set; }

        [Ignore]
        public byte[] Image { get; set; }

        /// <summary>
        /// Falls back to StandardUnitPrice the first time it is read without having been set, then
        /// keeps that value: with StandardUnitPrice 10 a read returns 10, and after
        /// StandardUnitPrice changes to 12 it still returns 10. Setting it overrides the fallback;
        /// being Ignored, the value is lost when the row is reloaded, so a reloaded item shows
        /// StandardUnitPrice again.
        /// </summary>
        [Ignore]
        public double SalesUnitPrice
        {
            get
            {
                if (salesUnitPrice == null)
                    salesUnitPrice = StandardUnitPrice;
                return salesUnitPrice.Value;
            }
            set { salesUnitPrice = value; }
        }
        private double? salesUnitPrice = null;

        /// <summary>
        /// Prefers the extended text whenever it is non-empty, otherwise the short description:
        /// ExtendedDescriptionText "" with ItemCodeDesc "Widget" gives "Widget". Whitespace-only
        /// extended text still wins because only null and empty are tested.
        /// </summary>
        [Ignore]
        public string ItemDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(ExtendedDescriptionText))
                    return this.ExtendedDescriptionText;
                else
                    return this.ItemCodeDesc;
            }
        }

        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        public DateTime DateUpdated { get; set; }
        public double TimeUpdated { get; set; }

        public decimal LastTotalUnitCost { set; get; }
        public decimal AverageUnitCost { set; get; }
        public decimal SalesPromotionPrice { set; get; }
        public decimal SalesPromotionDiscountPercent { set; get; }

        public virtual string TrackLotSerialExpirationDates
        {
            get { return trackLotSerialExpirationDates; }
            set { trackLotSerialExpirationDates = value; }
        }

        public virtual string RequireExpirationDate
        {
            get { return requireExpirationDate; }
            set { requireExpirationDate = value; }
        }

        public virtual string CalculateExpDateBasedOn
        {
            get { return calculateExpDateBasedOn; }
            set { calculateExpDateBasedOn = value; }
        }

        public virtual decimal NumberUntilExpiration { get; set; }

        public virtual string CalculateSellByBasedOn
        {
            get { return calculateSellByBasedOn; }
            set { calculateSellByBasedOn = value; }
        }

        public virtual decimal NumberToSellByBefore { get; set; }

        public virtual decimal NumberToSellByAfter { get; set; }

        public virtual string CalculateUseByBasedOn
        {
            get { return calculateUseByBasedOn; }
            set { calculateUseByBasedOn = value; }
        }

        public virtual decimal NumberToUseByBefore { get; set; }

        public virtual decimal NumberToUseByAfter { get; set; }

        public virtual string CalculateReturnsBasedOn
        {
            get { return calculateReturnsBasedOn; }
            set { calculateReturnsBasedOn = value; }
        }

        public virtual decimal NumberToReturnAfter { get; set; }

        public static Item DeepCopy(Item other)
        {
            return other.Clone<Item>();
        }
    }

}
