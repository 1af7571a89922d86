/*
 * Holds one profile of feature switches as a flat SQLite row. Most settings are bools; ints hold
 * prompt modes, scan-each options and sync periods, and strings hold printers, label files and
 * data-identifier prefixes. Companies and Warehouses are kept off the table and must be filled in
 * after loading, and WMSUser reads Warehouses to build its warehouse list. Properties marked
 * Obsolete still map to columns, but code that reads them gets compiler warnings.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Evtetro.WMS.Sync.Helpers;


namespace Evtetro.WMS.Sync.Model
{
	public class WMSProfile: IBusinessEntity
	{

		/// <summary>
		/// ID is the table key; ProfileId is a separate value, and WMSUser carries a ProfileId of
		/// the same type.
		/// </summary>
		[PrimaryKeyAttribute]
		public int ID { get; set; }
		public string CompanyCode { get; set; }
		public int ProfileId { get; set; }

		/// <summary>
		/// IgnoreAttribute excludes both lists from the table, so after a read they stay null until
		/// code assigns them. WMSUser.ProfileWarehouseList calls Any() on Warehouses whenever a
		/// profile is attached, so that list must be assigned, even if empty, before that call
		/// runs.
		/// </summary>
		[IgnoreAttribute]
		public List<Company> Companies {get; set;}
		[IgnoreAttribute]
		public List<Warehouse> Warehouses {get; set;}


		/// <summary>
		/// Bool properties default to false, so a newly built profile starts with every switch off
		/// until each one is set.
		/// </summary>
		public bool AllowLookupBatchNumber { get; set; }
		public bool AllowLookupBinNumber { get; set; }
		public bool AllowLookupItemNumber { get; set; }
		public bool AllowLookupLotNumber { get; set; }
		public bool AllowLookupOrderNumber { get; set; }
		public bool AllowLookupSerialNumber { get; set; }
		public bool AllowLookupShipmentNumber { get; set; }
		public bool AllowLookupIntegratePrinting { get; set; }
		/// <summary>
		/// Obsolete only raises compiler warnings where the property is used; SQLite-net still maps
		/// it as a column, so removing it changes the table shape.
		/// </summary>
		[Obsolete("Not implemented")]
		public bool AllowPhysicalCountAddBinToFreeze { get; set; }
		public bool AllowPhysicalCountAddItemToFreeze { get; set; }
		/// <summary>
		/// Unlike most switches, the prompt-UOM settings are ints, so they can hold more than on or
		/// off; this class does not define what their values mean.
		/// </summary>
		public int AllowPhysicalCountPromptUOM { get; set; }
		public bool AllowPhysicalCountScanningInEaches { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowInventoryTransfersAutoPost { get; set; }
		/// <summary>
		/// The named replacement, AllowInventoryTransfersDoPromptUOM, is an int rather than a bool,
		/// so the two cannot be read interchangeably.
		/// </summary>
		[Obsolete("Use AllowInventoryTransfersDoPromptUOM")]
		public bool AllowInventoryTransfersPromptUOM { get; set; }
		public bool AllowInventoryTransfersNegativeQTY { get; set; }
		public bool AllowInventoryTransfersBatches { get; set; }
		public bool AllowInventoryTransfersScanningInEaches { get; set; }
		public bool AllowInventoryTransfersOrder { get; set; }
		public int AllowPurchaseOrderPromptUOM { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowPurchaseOrderAutoPost { get; set; }
		public bool AllowPurchaseOrderOverReceipts { get; set; }
		public bool AllowPurchaseOrderPromptUnresolvedLines { get; set; }
		public bool AllowPurchaseOrderMultiUseOrder { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowPurchaseOrderMultiUseLine { get; set; }
		public bool AllowPurchaseOrderBatches { get; set; }
		public bool AllowPurchaseOrderScanningInEaches { get; set; }
		public bool AllowPurchaseOrderMiscItems { get; set; }
		/// <summary>
		/// The picking switches cover wave, quick and order picking, confirm picking, over-picks,
		/// multi-user picks, sequencing and staging; each is independent, and no rule here ties
		/// them together.
		/// </summary>
		public int AllowSalesOrderPickingPromptUOM { get; set; }
		public bool AllowSalesOrderPickingWavePick { get; set; }
		public bool AllowSalesOrderPickingQuickPicking { get; set; }
		public bool AllowSalesOrderPickingOrderPicking { get; set; }
		public bool AllowSalesOrderConfirmPicking { get; set; }
		public bool AllowSalesOrderAdvancedShipping { get; set; }
		public bool AllowConfirmPickingOrderBySortCode { get; set; }
		public bool AllowSalesOrderPickingOverPicks { get; set; }
		public bool AllowSalesOrderPickingPromptUnresolvedLines { get; set; }
		public bool AllowSalesOrderPickingMultiUserPick { get; set; }
		public bool AllowSalesOrderPickingAscendingPickSequence { get; set; }
		public bool AllowSalesOrderPickingRouteThroughPrimaryBin { get; set; }
		public bool AllowSalesOrderPickingStageInCurrentBin { get; set; }
		public bool AllowSalesOrderPickingExitWithoutSend { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderPickingMultiUseOrder { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderPickingMultiUseLine { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderPickingDirectedPick { get; set; }
		public bool AllowSalesOrderPickingScanningInEaches { get; set; }
		public int AllowSalesOrderPackingPromptUOM { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderPackingAutoPost { get; set; }
		public bool AllowSalesOrderPackingOverShipments { get; set; }
		public bool AllowSalesOrderPackingPromptUnresolvedLines { get; set; }
		public bool AllowSalesOrderPackingMultiUseOrder { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderPackingMultiUseLine { get; set; }
		public bool AllowSalesOrderPackingBatches { get; set; }
		/// <summary>
		/// Marked obsolete in favor of AllowInvoicingActivities; both columns exist, so a row can
		/// hold different values in each.
		/// </summary>
		[Obsolete("USe AllowInvoicingActivities")]
		public bool AllowSalesOrderPackingInvoiceDataEntry { get; set; }
		public bool AllowSalesOrderPackingShippingDataEntry { get; set; }
		public bool AllowSalesOrderPackingScanningInEaches { get; set; }
		public bool AllowSalesOrderPackingPalletRequireAllocations { get; set; }
		public bool AllowSalesOrderPackingPalletRequireOnlySOItems { get; set; }
		public bool AllowSalesOrderPackingPalletAllowSubPallets { get; set; }
		[Obsolete("Not implemented")]
		public int AllowSalesOrderDirectedShipmentPromptUOM { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderDirectedShipmentAutoPost { get; set; }
		public bool AllowSalesOrderDirectedShipmentPromptUnresolvedLines { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderDirectedShipmentMultiUseOrder { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderDirectedShipmentMultiUseLine { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderDirectedShipmentInvoiceDataEntry { get; set; }
		public bool AllowSalesOrderDirectedShipmentShippingDataEntry { get; set; }
		public bool AllowSalesOrderDirectedShipmentOverShipments { get; set; }
		public bool AllowSalesOrderDirectedShipmentBatches { get; set; }
		public bool AllowSalesOrderDirectedShipmentScanningInEaches { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowBillOfMaterialsScanComponents { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowBillOfMaterialsBackFlushComponents { get; set; }
		/// <summary>
		/// Replaced by AllowInventoryIssuesActivities, which is declared further down among the
		/// activity switches.
		/// </summary>
		[Obsolete("Use AllowInventoryIssuesActivities")]
		public bool AllowInventoryIssues { get; set; }
		public int AllowInventoryPromptUOM { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowInventoryAutoPost { get; set; }
		public bool AllowInventoryBatches { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowInventoryGLEntry { get; set; }
		public bool AllowInventoryJobCostNumber { get; set; }
		public bool AllowInventoryScanningInEaches { get; set; }
		/// <summary>
		/// Like the transfers setting, this bool is replaced by an int,
		/// AllowInventoryReceiptsDoPromptUOM.
		/// </summary>
		[Obsolete("Use AllowInventoryReceiptsDoPromptUOM")]
		public bool AllowInventoryReceiptsPromptUOM { get; set; }
		/// <summary>
		/// Declared as an int, not a bool, unlike the other auto-post switches.
		/// </summary>
		[Obsolete("not implemented")]
		public int AllowInventoryReceiptsAutoPost { get; set; }
		public bool AllowInventoryReceiptsBatches { get; set; }
		public bool AllowInventoryReceiptsScanningInEaches { get; set; }
		/// <summary>
		/// Replaced by AllowAliasItemActivities in the activity group below.
		/// </summary>
		[Obsolete("USe AllowAliasItemActivities")]
		public bool AllowUtilitiesAliasItemEntry { get; set; }
		/// <summary>
		/// These bin prompts are ints, so like the prompt-UOM settings they hold a number rather
		/// than on or off; this class does not define what each number means.
		/// </summary>
		public int AllowSalesOrderStagingBinPrompt { get; set; }
		public int AllowPurchaseOrderReceivingBinPrompt { get; set; }
		[Obsolete("Not implemented")]
		public bool AllowSalesOrderAddItem { get; set; }
		[Obsolete("Not implemented")]
		public int AllowBillOfMaterialsPromptBin { get; set; }


		/// <summary>
		/// The activity switches give one per area of work, and several of them are the named
		/// replacements of obsolete switches above.
		/// </summary>
		public bool AllowInventoryManagementActivities { get; set; }
		public bool AllowPurchaseOrdersActivities { get; set; }
		public bool AllowSalesOrderActivities { get; set; }
		public bool AllowPhysicalCountActivities { get; set; }
		public bool AllowRMAActivities { get; set; }
		public bool AllowBillOfMaterialsActivities { get; set; }
		/// <summary>
		/// These Do-prefixed ints are the replacements named by the obsolete transfer and receipt
		/// prompt-UOM bools.
		/// </summary>
		public int AllowInventoryTransfersDoPromptUOM { get; set; }
		public int AllowInventoryReceiptsDoPromptUOM { get; set; }
		public bool AllowInventoryReceiptsDoAutoPost { get; set; }
		public bool AllowPhysicalCountFreezeFileAsOptional { get; set; }
		public bool AllowInventoryIssuesActivities { get; set; }
		public bool AllowInventoryReceiptsActivities { get; set; }
		public bool AllowInventoryTransfersActivities { get; set; }
		public bool AllowInvoicingActivities { get; set; }
		public bool AllowAliasItemActivities { get; set; }
		public bool AllowPickingActivities { get; set; }
		public bool AllowInvoicingBatches { get; set; }
		public bool AllowInvoicingScanEaches { get; set; }
		/// <summary>
		/// Each printing area (PO, SO, Inv, Plt) has the same trio of strings: print director ID,
		/// printer name and label file name.
		/// </summary>
		public string POPrintDirectorID { get; set; }
		public string POPrinterName { get; set; }
		public string POLabelFileName { get; set; }
		public string SOPrintDirectorID { get; set; }
		public string SOPrinterName { get; set; }
		public string SOLabelFileName { get; set; }
		public string InvPrintDirectorID { get; set; }
		public string InvPrinterName { get; set; }
		public string InvLabelFileName { get; set; }
		public string PltPrintDirectorID { get; set; }
		public string PltPrinterName { get; set; }
		public string PltLabelFileName { get; set; }
		/// <summary>
		/// Stored as plain text; nothing here looks it up against GL accounts.
		/// </summary>
		public string DefaultGLAccountForJobCost { get; set; }
		public bool AllowInventoryAdjustmentsActivities { get; set; }
		public bool AllowInventoryAdjustmentsScancEach { get; set; }
		public bool AllowInventoryAdjustmentsBatches { get; set; }
		public bool AllowSalesOrderDirectedInvoicingOverInvoicing { get; set; }
		public bool AllowSalesOrderDirectedInvoicingBatches { get; set; }
		public bool AllowSalesOrderDirectedInvoicingScanningInEaches { get; set; }
		public bool AllowSalesOrderDirectedInvoicingPromptUnresolvedLines { get; set; }
		public bool AllowSalesOrderDirectedInvoicingMultiUseOrder { get; set; }
		public bool AllowAutoLoadItemImage { get; set; }
		public bool AllowPalletActivities { get; set; }
		public bool AllowPalletTransfers { get; set; }
		public bool AllowPalletAssemblies { get; set; }
		public bool AllowInvoicePickedActivities { get; set; }
		public bool AllowShipPickedActivities { get; set; }
		public bool AllowPurchaseOrderReceivingByItem { get; set; }
		public bool AllowPurchaseOrderReceivingByOrder { get; set; }
		public bool AllowSalesOrderShipComplete { get; set; }
		/// <summary>
		/// A single switch stored alongside the others; nothing in this class makes it override
		/// them, so callers must check it themselves.
		/// </summary>
		public bool DisableAllModifications { get; set; }
		/// <summary>
		/// The enterprise messaging switches split admin rights (deleting, high priority, viewing
		/// user status) from user actions (group send, hiding, viewing hidden messages); each is a
		/// separate column.
		/// </summary>
		public bool AllowEnterpriseDashboardActivities { get; set; }
		public bool AllowEnterpriseMessagingActivities { get; set; }
		public bool AllowEnterpriseMessagingAdminDeleteMessages { get; set; }
		public bool AllowEnterpriseMessagingAdminHighPriorityMessages { get; set; }
		public bool AllowEnterpriseMessagingAdminRights { get; set; }
		public bool AllowEnterpriseMessagingAdminViewUserStatus { get; set; }
		public bool AllowEnterpriseMessagingGroupSend { get; set; }
		public bool AllowEnterpriseMessagingHideMessages { get; set; }
		public bool AllowEnterpriseMessagingViewHiddenMessages { get; set; }
		/// <summary>
		/// Each sync switch for items, bins, lot serials, item quantities and batches pairs with a
		/// period int below, while companies and warehouses have periods but no switch. This class
		/// does not set the unit of a period.
		/// </summary>
		public bool AllowSyncItems { get; set; }
		public bool AllowSyncBins { get; set; }
		public bool AllowSyncLotSerials { get; set; }
		public bool AllowSyncItemQuantities { get; set; }
		public bool AllowSyncBatches { get; set; }
		public int AllowSyncItemsPeriod { get; set; }
		public int AllowSyncBinsPeriod { get; set; }
		public int AllowSyncLotSerialsPeriod { get; set; }
		public int AllowSyncItemQuantitiesPeriod { get; set; }
		public int AllowSyncBatchesPeriod { get; set; }
		public int AllowSyncCompaniesPeriod { get; set; }
		public int AllowSyncWarehousesPeriod { get; set; }
		public bool AllowInvoicingPackingPromptUnresolvedLines { get; set; }
		public bool AllowInvoicingPackingMultiUseOrder { get; set; }
		public bool AllowInvoicingPackingMultiUseLine { get; set; }
		/// <summary>
		/// Wave batch picking has its own activity switch and a separate switch for changing the
		/// bin during it.
		/// </summary>
		public bool AllowSalesOrderPickingWaveBatchActivities { get; set; }
		public bool AllowSalesOrderPickingWaveBatchChangeBin { get; set; }
		public bool AllowDirectToInvoiceActivity { get; set; }
		public bool AllowBinCountActivities { get; set; }
		/// <summary>
		/// These pallet requirement switches are independent, and no rule here links them to
		/// AllowPalletActivities.
		/// </summary>
		public bool RequireCountingItemsOnPallets { get; set; }
		public bool AllowPalletOnPallet { get; set; }
		public bool RequireItemsOnPalletsToBeCollected { get; set; }
		public bool RequireSerialNumberCollection { get; set; }
		public bool AllowPalletDisassembly { get; set; }
		public bool AllowDirectedPutAwayActivities { get; set; }

		//Component Args
		public bool DisplayLastPhysicalCountDate { get; set; }
		/// <summary>
		/// The display switches choose which extra item figures to show; all of them default to
		/// false on a new profile.
		/// </summary>
		public bool DisplayReorderPointQty { get; set; }
		public bool DisplayQuantityOnPurchaseOrder { get; set; }
		public bool DisplayQuantityOnSalesOrder { get; set; }
		public bool DisplayQuantityOnBackOrder { get; set; }
		public bool DisplayAverageCost { get; set; }
		public bool DisplayQuantityInShipping { get; set; }
		public bool DisplaySalesUnitOfMeasure { get; set; }
		public bool DisplayPurchaseUnitOfMeasure { get; set; }
		public bool DisplayStandardUnitPrice { get; set; }
		public bool DisplayStandardUnitCost { get; set; }
		public bool DisplayVendorLotSerialNo { get; set; }
		public bool DisplayExpirationDate { get; set; }

		//GS1
		public bool AllowDataIdentifiersItemPrompt { get; set; }
		/// <summary>
		/// Each data-identifier area pairs a prompt bool with a prefix string, for item, PO, SO,
		/// lot, serial and quantity. Because strings default to null, a prefix may be null on a new
		/// profile.
		/// </summary>
		public string DataIdentifiersItemPrefix { get; set; }

		public bool AllowDataIdentifiersPOPrompt { get; set; }
		public string DataIdentifiersPOPrefix { get; set; }

		public bool AllowDataIdentifiersSOPrompt { get; set; }
		public string DataIdentifiersSOPrefix { get; set; }

		public bool AllowDataIdentifiersLotPrompt { get; set; }
		public string DataIdentifiersLotPrefix { get; set; }

		public bool AllowDataIdentifiersSerialPrompt { get; set; }
		public string DataIdentifiersSerialPrefix { get; set; }

		public bool AllowDataIdentifiersQtyPrompt { get; set; }
		public string DataIdentifiersQtyPrefix { get; set; }

		/// <summary>
		/// Separate from AllowInventoryIssuesActivities; no link between the two is kept here.
		/// </summary>
		public bool AllowInventoryJobIssues { get; set; }

		/// <summary>
		/// The per-area scan-each ints sit beside the older bool ScanningInEaches switches; both
		/// sets are columns, and nothing here keeps them in step.
		/// </summary>
		public int AllowInventoryAdjustmentsScanEachOptions { get; set; }
		public int AllowInventoryReceiptsScanEachOptions { get; set; }
		public int AllowInventoryScanEachOptions { get; set; }
		public int AllowInventoryTransfersScanEachOptions { get; set; }
		public int AllowInvoiceScanEachOptions { get; set; }
		public int AllowPhysicalCountScanEachOptions { get; set; }
		public int AllowPurchaseOrderScanEachOptions { get; set; }
		public int AllowSalesOrderDirectedInvoicingScanEachOptions { get; set; }
		public int AllowSalesOrderDirectedShippingScanEachOptions { get; set; }
		public int AllowSalesOrderPackingScanEachOptions { get; set; }
		public int AllowSalesOrderPickingScanEachOptions { get; set; }
	}
}
