#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
	public class ScanEachState
	{
		public bool Active { get; set; }
		public ExtensionMethod.TransactionCode TransactionCode { get; set; }
	}

	/// <summary>
	/// Neither prompt method reads HasPallets, PalletsNumber or HasAllocations, so choosing which
	/// prompt to show is left to the caller; only Bin and AllocatedQty feed the message text.
	/// </summary>
	public class BinAllocationInfo
	{
		public string Bin { get; set; }
		public bool HasPallets { get; set; }
		public int PalletsNumber { get; set; }
		public decimal AllocatedQty { get; set; }
		public bool HasAllocations { get; set; }

		/// <summary>
		/// Shows the pallet-transfer warning for Bin and returns whatever DialogResult the awaited
		/// message box yields; a null Bin leaves a blank where the bin name goes, since
		/// string.Format renders null arguments as empty.
		/// </summary>
		public async System.Threading.Tasks.Task<DialogResult> ConfirmTransferPallets()
		{
			return await DesktopClient.ShowMessageBoxAsync(
				"Warning",
				string.Format("Bin {0} contains Pallets that must be transferred before you can remove the allocated items. Do you want to transfer Pallets?", this.Bin),
				true,
				false, false);
		}

        /// <summary>
        /// The {1} placeholder appears twice, so AllocatedQty is printed in both places in the
        /// current culture's decimal format; for Bin "B-07" and AllocatedQty 12.5 the text reads
        /// "Bin B-07 contains a Quantity of 12.5 ... move the entire Quantity of 12.5 ...".
        /// </summary>
        public async System.Threading.Tasks.Task<DialogResult> ConfirmTransferAllocations()
		{
			return await DesktopClient.ShowMessageBoxAsync(
				"Warning",
				string.Format("Bin {0} contains a Quantity of {1} allocated for this item. Do you want to move the entire Quantity of {1} to another bin in this warehouse?", this.Bin, this.AllocatedQty),
				true,
				false, false);
		}
	}

	/// <summary>
	/// GetIdFor below builds a key from ItemCode, AliasItemNo, Type, VendorNo and CompanyCode only,
	/// so two aliases that differ just in ARDivisionNo, CustomerNo, description or UDF fields get
	/// the same generated key.
	/// </summary>
	public class AliasItem : IBusinessStringEntity
    {
        public AliasItem()
        {
        }
		public string ID { get; set; }
		public string ItemCode { get; set; }
		public string AliasItemNo { get; set; }
		public string AliasItemDesc { get; set; }
		public string Type { get; set; }		
		public string ARDivisionNo { get; set; }
		public string CustomerNo { get; set; }      		
		public string VendorNo { get; set; }
		public string CompanyCode { get; set; }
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
        /// <summary>
        /// Unlike UDF_1 to UDF_10 this one is numeric and reads 0, not null, when never set.
        /// </summary>
        public decimal UDF_Alias_Qty { get; set; }
        public DateTime DateUpdated { get; set; }
        public double TimeUpdated { get; set; }
        public DateTime LastLocalSync { get; set; }
    }

    public class xxxxx : IBusinessStringEntity
    {
        public xxxxx()
        {
        }
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        
    }

    public class AliasItemIdGenerator
    {
        public AliasItemIdGenerator()
        {
        }
        /// <summary>
        /// Joins the five fields with "||", each passed through NullToEmptyString first; for
        /// ItemCode "A100", AliasItemNo "X-1", Type "V", VendorNo "0001" and CompanyCode "ABC" the
        /// key is "A100||X-1||V||0001||ABC". Field order is part of the key, so reordering changes
        /// every key produced. aliasItem must not be null, as its properties are read directly.
        /// </summary>
        public string GetIdFor(AliasItem aliasItem)
        {
            var ai = aliasItem;
            return string.Format("{0}||{1}||{2}||{3}||{4}", ai.ItemCode.NullToEmptyString(), ai.AliasItemNo.NullToEmptyString(), ai.Type.NullToEmptyString(), ai.VendorNo.NullToEmptyString(), ai.CompanyCode.NullToEmptyString());
        }
    }

	public class ARLookup
	{
		public string ARDivisionNo { get; set; }
		public string ARDivisionDesc { get; set; }
	}

	public class BatchNumber : IBusinessStringEntity
	{
		public BatchNumber()
		{
		}
		public string ID { get; set; }
		public string CompanyCode { get; set; }
		public string ModuleCode { get; set; }
		public string BatchType { get; set; }
		public string BatchNo { get; set; }
		public string PrivateBatch { get; set; }
		public bool EnableBatchEntry { get; set; }
		public string SubBatchType { get; set; }
		public virtual string Comment { get; set; }
		public virtual string OrderNo { get; set; }
	}

	public class BatchOrderLookup : BatchNumber
	{
		public virtual int LineCount { get; set; }
	}

	/// <summary>
	/// BillUOM holds the unit as text while UnitOfMeasure holds an object; nothing here keeps the
	/// two in step.
	/// </summary>
	public class Bill : CurrentItemModel
	{
		public string BillNo { get; set; }
		public string BillDesc { get; set; }
		public string CurrentBillRevision { get; set; }
		public bool UseBackFlush { get; set; }
		public bool HasCollectedComponents { get; set; }
		public string BillOptions { get; set; }
		public string BillRevision { get; set; }
		public string BillWarehouse { get; set; }
		public string BillUOM { get; set; }
        public virtual UnitOfMeasure UnitOfMeasure { get; set; }
        public string BillBinCode { get; set; }
		public string BillLotSerialNo { get; set; }
        public decimal BillQuantity { get; set; }
        public virtual string BillExpDate { get; set; }
        public virtual string PalletId { get; set; }
    }

	public class Revision
	{
		public string RevisionNo { get; set; }
	}

	public class Option
	{
		public string OptionNo { get; set; }
		public string OptionDesc1 { get; set; }
	}

	public class OptionCategory
	{
		public int Category { get; set; }
		public string OptionDescription { get; set; }
		public bool IsRequired { get; set; }
		public bool IsCollected { get; set; }
	}

	/// <summary>
	/// Up to nine option categories are flattened into numbered pairs, BillOptionNRequired with
	/// BillOptionCategoryNDesc; there is no collection to loop over, so code must handle each
	/// number by name.
	/// </summary>
	public class BillOptionCategory
	{
		public string BillNo { get; set; }
		public string BillRevision { get; set; }
		public bool BillHasOptions { get; set; }
		public bool BillOption1Required { get; set; }
		public string BillOptionCategory1Desc { get; set; }
		public bool BillOption2Required { get; set; }
		public string BillOptionCategory2Desc { get; set; }
		public bool BillOption3Required { get; set; }
		public string BillOptionCategory3Desc { get; set; }
		public bool BillOption4Required { get; set; }
		public string BillOptionCategory4Desc { get; set; }
		public bool BillOption5Required { get; set; }
		public string BillOptionCategory5Desc { get; set; }
		public bool BillOption6Required { get; set; }
		public string BillOptionCategory6Desc { get; set; }
		public bool BillOption7Required { get; set; }
		public string BillOptionCategory7Desc { get; set; }
		public bool BillOption8Required { get; set; }
		public string BillOptionCategory8Desc { get; set; }
		public bool BillOption9Required { get; set; }
		public string BillOptionCategory9Desc { get; set; }
	}

	public class DeleteBillLookup
	{
        public String ID { get; set; }
        public String UserId { get; set; }
		public string HeaderKey { get; set; }
		public string DetailKey { get; set; }
		public string WarehouseCode { get; set; }
		public string BillNo { get; set; }
		public string Billescription { get; set; }
		public decimal TransactionQuantity { get; set; }
		public string TransactionUnitOfMeasure { get; set; }
		public string Valuation { get; set; }
		public string BatchNo { get; set; }
		public string Revision { get; set; }
		public string Options { get; set; }
		public string BinLocation { get; set; }
		public string LotSerialNo { get; set; }
		public string CompanyCode { get; set; }
		public DateTime TransactionDate { get; set; }
		public string ImageFile { get; set; }
		public int LineCount { get; set; }
	}

	/// <summary>
	/// QtyOnHand and QuantityOnHand share one stored value, so a write through either name is seen
	/// through the other.
	/// </summary>
	public class BinLookup : IBusinessStringEntity
    {
        public string ID { get; set; }
		public string CompanyCode { get; set; }
		public string BinID { get; set; }
		public decimal QuantityOnHand { get; set; }
        public virtual decimal QtyAllocated { get; set; }
		/// <summary>
		/// No storage of its own: setting QtyOnHand to 4 makes QuantityOnHand read 4 as well.
		/// </summary>
		public decimal QtyOnHand
		{
			get { return QuantityOnHand; }
			set { QuantityOnHand = value; }
		}
		public decimal QuantityCounted { get; set; }
		public string ItemCode { get; set; }
		public string WarehouseCode { get; set; }
		public virtual decimal TotalQty { get; set; }
		public virtual string BinDescription { get; set; }
		public string Region { get; set; }
		public string Aisle { get; set; }
		public string SortCode { get; set; }
		public string BayLevel { get; set; }
        public virtual string LotSerialNo { get; set; }
        public virtual string LastReceivedDate { get; set; }
    }

	/// <summary>
	/// Here QtyOnHand is its own auto-property and there is no QuantityOnHand, unlike BinLookup.
	/// </summary>
	public class BinLookupMicro : IBusinessStringEntity
    {
        public string ID { get; set; }
		public string CompanyCode { get; set; }
		public string BinID { get; set; }
        public decimal QtyOnHand { get; set; }
        public virtual decimal QtyAllocated { get; set; }
        public virtual string BinOnHold { get; set; }
        public virtual long Index { get; set; }
        public virtual string Details { get; set; } 
    }

	public class BinQty
	{
		public string BinID { get; set; }
		/// <summary>
		/// Quantity is text here, unlike the decimal quantities in the other bin types, so any
		/// arithmetic on it needs a parse first.
		/// </summary>
		public string Quantity { get; set; }
	}

	public class BinQtyAllocated
	{
		public string BinID { get; set; }
		public decimal QtyOnHand { get; set; }
		public decimal QtyAllocated { get; set; }
		public virtual string BinDescription { get; set; }
		public virtual string BinOnHold { get; set; }
		public virtual decimal QtyInScanning { get; set; }
		public virtual string PalletID { get; set; }
        public string LastReceivedDate { get; set; }

    }

	public class StagLocationLookup
	{
		public string Location { get; set; }
		public virtual string Description { get; set; }
	}

	/// <summary>
	/// Inherits every BinQtyAllocated field and adds the item the row belongs to.
	/// </summary>
	public class BinPalletLookup : BinQtyAllocated
	{
		public string ItemCode { get; set; }
	}

	/// <summary>
	/// Filter, sort, page and TranCode come from PagedLookupParams; this adds company, warehouse,
	/// bin and item criteria, and ConvFactor reads 0 when not set.
	/// </summary>
	public class PagedBinLookupParams : PagedLookupParams
	{
		public string CompanyCode { get; set; }
		public string WarehouseFrom { get; set; }
		public string WarehouseTo { get; set; }
		public string BinFrom { get; set; }
		public string ItemCode { get; set; }
		public decimal ConvFactor { get; set; }
	}

	public class PagedLookupParams
	{
		public string Filter { get; set; }
		public string SortField { get; set; }
		public int CurrentPage { get; set; }
		public int PageSize { get; set; }
		public int TranCode { get; set; }
	}

	public class BinLotAlloc
	{
		public string BinCode { get; set; }
		public string LotNo { get; set; }
		public decimal QtyAllocated { get; set; }
	}

	public class BOMSetup
	{
		public bool RequireBillRevisions { get; set; }
		public bool UseBillOptions { get; set; }
		public bool EnableAutogenLotSerial { get; set; }
		public virtual bool Enabled { get; set; }
	}

	/// <summary>
	/// Int-keyed base; BusinessStringEntityBase below is the string-keyed counterpart and also
	/// carries CompanyCode.
	/// </summary>
	public class BusinessEntityBase : IBusinessEntity
	{
		public BusinessEntityBase()
		{
		}
		public int ID { get; set; }
	}

	public class BusinessStringEntityBase : IBusinessStringEntity
	{
		public BusinessStringEntityBase()
		{
		}
		public string ID { get; set; }
		public string CompanyCode { get; set; }
	}

	public class ContainerLine : POItemLines
	{
		public string PurchaseOrderNo { get; set; }
		public string POLineKey { get; set; }
		public DateTime? PurchaseOrderDate { get; set; }
		public string VendorNo { get; set; }
		public string PurchaseName { get; set; }
		public decimal QuantityOnContainer { get; set; }
		public decimal QuantityRecInWhse { get; set; }
	}

	public class CountCardLookup
	{
		public string CountCardNo { get; set; }
		public DateTime? ActivityDate { get; set; }
		public string Processing { get; set; }

	}

	public class DevicePortalInfo
	{
		public string DeviceKey { get; set; }
		public string OS { get; set; }
		public string Warehouse100Version { get; set; }
		public string Sales100Version { get; set; }
		public string Dashboard100Version { get; set; }
		public string Manufacturing100Version { get; set; }
		public string TechDashboardVersion { get; set; }
		public string MobilityVersion { get; set; }
		public string ScannerAttached { get; set; }
	}

	public class ItemWithAlias : AliasItem
	{
		public string Valuation { get; set; }
		public string ItemCodeDesc { get; set; }
		public bool Resolved { get; set; }

		/// <summary>
		/// Returns the fixed marker "*^RESOLVED^*" once Resolved is true, otherwise AliasItemNo as
		/// is, which may be null; resolved rows therefore never show their alias number here.
		/// </summary>
		public string ResolveMark
		{
			get
			{
				return this.Resolved ? "*^RESOLVED^*": this.AliasItemNo;
			}
		}

	}

    /// <summary>
    /// Fixed module code strings exposed as instance properties, so callers need an instance; every
    /// read returns the same literal, e.g. new ModuleCode().PurchaseOrder is "P/O".
    /// </summary>
    public class ModuleCode
	{
		public String SalesOrder
		{
			get
			{
				return "S/O";
			}
		}
		public String PurchaseOrder
		{
			get
			{
				return "P/O";
            }
        }
		public String Inventory
		{
			get
			{
				return "I/M";
			}
		}
		public String ReturnAuthorization
		{
			get
			{
				return "R/A";
			}
		}
	}

	public class POContainer
	{
		public string ContainerID { get; set; }
		public string PurchaseOrderList { get; set; }
		public string BatchNo { get; set; }
		public string WarehouseCode { get; set; }
    }

	public class PopulateBOMItem : PopulateItem
	{
		public String BillNo { get; set; }
		public string Revision { get; set; }
		public string Options { get; set; }
	}

	public class PopulateIssueItem : PopulateItem
	{
		public string JobNo { get; set; }
		public string CostCode { get; set; }
		public virtual string CostType { get; set; }
		public string GLAccount { get; set; }
		public string GLAccountID { get; set; }
		public string Comment { get; set; }
		public virtual string IMTransAcctKey { get; set; }
	}

	public class PopulateContainerItem : PopulatePOItem
	{
		public string ContainerID { get; set; }
		public string VendorLotSerialNo { get; set; }
		public string OrderLineKey { get; set; }
	}

    public class PopulatePutAwayItem : PopulateItem
    {
		public string WavePickNo { get; set; }
		public string ToBinLocation { get; set; }
		public string ToWarehouseCode { get; set; }
        public bool RequireItemsOnPallet { get; set; }
        public virtual List<String> SerialList { get; set; }
	}

	public class PortalDevice
	{
		/// <summary>
		/// Filled on the first ToString call and reused after, so reflection over the type runs
		/// once per instance rather than on every call.
		/// </summary>
		private System.Reflection.PropertyInfo[] _PropertyInfos;

		public string DeviceKey { get; set; }
		public int CustomerId { get; set; }
		public bool Active { get; set; }
		public string DeviceName { get; set; }
		public bool ForSales { get; set; }
		public bool ForWarehouse { get; set; }
		public bool ForService { get; set; }
		public bool ForProduct4 { get; set; }
		public bool ForProduct5 { get; set; }
		public bool EnableLogging { get; set; }

		/// <summary>
		/// Writes every public property as "  Name: value  " on one line, with nulls as "(null)"
		/// and bools as True or False; e.g. a null DeviceName gives "  DeviceName: (null)  ".
		/// GetType() is the runtime type, so a derived class's properties appear too, and
		/// GetProperties does not promise a fixed order.
		/// </summary>
		public override string ToString()
		{
			if (_PropertyInfos == null)
				_PropertyInfos = this.GetType().GetProperties();

			var info = new System.Text.StringBuilder();
			foreach (var pi in _PropertyInfos) {
				var value = pi.GetValue(this, null)?? "(null)";
				info.Append("  " + pi.Name + ": " + value.ToString() + "  ");
			}
			return info.ToString();
		}

	}

	public class MaterialType : ProductLine
	{
		public string MatType { get; set; }

		/// <summary>
		/// Maps the single-letter MatType to a three-letter alias, e.g. "M" gives "HMD" and "K"
		/// gives "KEY". Matching is exact and case-sensitive, so "m", null or any letter not listed
		/// gives an empty string rather than an error; a new material type needs its own case here.
		/// </summary>
		public string MaterialTypeAlias
		{
			get
			{
				var matType = string.Empty;
				switch (this.MatType)
				{
					case "R":
						matType = "ALF";
					break;
					case "M":
						matType = "HMD";
					break;
					case "F":
						matType = "HMF";
					break;
					case "H":
						matType = "HDW";
					break;
					case "K":
						matType = "KEY";
					break;
					case "T":
						matType = "STF";
					break;
					case "W":
						matType = "WDR";
					break;
				}

				return matType;
			}
		}
	}

	public class PutAwayItemLookup : CurrentItemModel
	{
		public string ItemDescription { get; set; }
		public string FromWarehouseCode { get; set; }
		public string ToWarehouseCode { get; set; }
		public string FromBinLocation { get; set; }
		public string ToBinLocation { get; set; }
		public bool OnPallet { get; set; }
		/// <summary>
		/// Starts null and nothing here creates it, so code adding pallets must assign a list
		/// first.
		/// </summary>
		public List<PalletInfoSet> Pallets { get; set; }
		public string PalletType { get; set; }
		public decimal QtyToTransfer { get; set; }
		public string CartBinLocation { get; set; }
	}

	public class PutAwayListLookup
	{
		public string WavePickNo { get; set; }
		public string WavePickDesc { get; set; }
		public string WarehouseCode { get; set; }
	}

	public class Company : IBusinessStringEntity
	{
        public Company()
        {
        }
		public string ID { get; set; }
		public string CompanyCode { get; set; }
		public string ERPCode { get; set; }
		public string Name { get; set; }
        public string ERPType { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
		public string Phone { get; set; }
		public string Fax { get; set; }
        public string CompanyUrl { get; set; }
        public string MultiBinType { get; set; }

        /// <summary>
        /// Stays null until the PalletSetup getter first runs or a value is assigned.
        /// </summary>
        private PalletSetup _palletSetup;
		public PalletSetup PalletSetup
		{
			get
			{
				// On first read with no value, stores a default setup with PalletOn false and
				// PalletLength 30, then returns that same object on each later read, so edits to
				// it stick. Assigning null resets it: the next read builds a fresh default.
				this._palletSetup = this._palletSetup ??
				                    new PalletSetup
				                    {
				                    	PalletOn = false,
				                    	PalletLength = 30,
				                    };
				return this._palletSetup;
			}
			set { this._palletSetup = value; }
		}
        /// <summary>
        /// Unlike PalletSetup, BOMSetup gets no default and stays null until assigned, so readers
        /// must check it.
        /// </summary>
        public BOMSetup BOMSetup { get; set; }
		public int NumberOfDecimalPlacesInQty { get; set; }
        public Boolean ExternalAccessDenied { get; set; }
        public Boolean IntegrateJobCost { get; set; }
        public virtual bool EnableSOSyncForWarehouse { get; set; }
        public virtual bool EnablePOSyncForWarehouse { get; set; }
        public virtual bool EnableBinSyncForWarehouse { get; set; }
        public virtual bool EnableItemSyncForWarehouse { get; set; }

        /// <summary>
        /// This and the five other string settings below start as "N" and keep it until assigned;
        /// the setters accept any string, null included, without checks.
        /// </summary>
        private string enableLotSerialExpirationDates = "N";
		public string EnableLotSerialExpirationDates
		{
			get { return enableLotSerialExpirationDates; }
			set { enableLotSerialExpirationDates = value; }
		}
		private string requireExpirationDate = "N";
		public string RequireExpirationDate
		{
			get { return requireExpirationDate; }
			set { requireExpirationDate = value; }
		}
		private string calculateExpDateBasedOn = "N";
		public string CalculateExpDateBasedOn
		{
			get { return calculateExpDateBasedOn; }
			set { calculateExpDateBasedOn = value; }
		}
		/// <summary>
		/// The Number... decimals start at 0, unlike the "N" strings beside them.
		/// </summary>
		public decimal NumberUntilExpiration { get; set; }
		private string calculateSellByBasedOn = "N";
		public string CalculateSellByBasedOn
		{
			get { return calculateSellByBasedOn; }
			set { calculateSellByBasedOn = value; }
		}
		public decimal NumberToSellByBefore { get; set; }
		public decimal NumberToSellByAfter { get; set; }
		private string calculateUseByBasedOn = "N";
		public string CalculateUseByBasedOn
		{
			get { return calculateUseByBasedOn; }
			set { calculateUseByBasedOn = value; }
		}
		public decimal NumberToUseByBefore { get; set; }
		public decimal NumberToUseByAfter { get; set; }
		private string calculateReturnsBasedOn = "N";
		public string CalculateReturnsBasedOn
		{
			get { return calculateReturnsBasedOn; }
			set { calculateReturnsBasedOn = value; }
		}
		public decimal NumberToReturnAfter { get; set; }

		/// <summary>
		/// Property list cache, filled on the first ToString call for this instance.
		/// </summary>
		private System.Reflection.PropertyInfo[] _PropertyInfos;
		/// <summary>
		/// Writes one "Name: value" line per public property, with "(null)" for nulls; nested
		/// objects such as BOMSetup print through their own ToString. Reading PalletSetup through
		/// reflection runs its getter, so calling ToString creates and stores the default
		/// PalletSetup if none was set.
		/// </summary>
		public override string ToString()
		{
			if (_PropertyInfos == null)
				_PropertyInfos = this.GetType().GetProperties();

			var sb = new System.Text.StringBuilder();

			foreach (var info in _PropertyInfos)
			{
				var value = info.GetValue(this, null) ?? "(null)";
				sb.AppendLine(info.Name + ": " + value.ToString());
			}

			return sb.ToString();
		}
	}

	public class CostLookup
	{
		public string CostCode { get; set; }
		public decimal BillingRate { get; set; }
		public decimal UnitCost { get; set; }
		public string UnitOfMeasure { get; set; }
		public string GLCostAcct { get; set; }
		public string CostType { get; set; }
	}

	public class CostLookupDetails
	{
		public string CostCode { get; set; }
		public string Details { get; set; }
	}

	public class Country
	{
		public string CountryCode { get; set; }
		public string CountryName { get; set; }
	}

}
