using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Reflection;
namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// Holds one profile's feature switches. Most members are plain auto-properties that default to
    /// false, 0 or null. The members from HasPackingGridActvitiy onward are read-only and come only
    /// from whether a key is present in ProfileOptions. ID and ProfileId are separate values, and
    /// nothing in this class ties them together.
    /// </summary>
    public class WMSProfile : IBusinessEntity
    {
        /// <summary>
        /// The option list is created here so that HasOptionKey works on a newly built profile.
        /// Until options are added, every option-derived flag reads false.
        /// </summary>
        public WMSProfile()
        {
            _profileOptions = new List<WmsProfileOption>();
        }

        private List<WmsProfileOption> _profileOptions;
        private bool disableAllModifications;
        public int ID { get; set; }
        public int ProfileId { get; set; }

        /// <summary>
        /// Neither list is created by the constructor, so both stay null until assigned. ToString
        /// allows for that.
        /// </summary>
        public List<Company> Companies { get; set; }
        public List<Warehouse> Warehouses { get; set; }

        /// <summary>
        ///   Can Allow Lookup Batch Number
        /// </summary>
        public Boolean AllowLookupBatchNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup Bin Number
        /// </summary>
        public Boolean AllowLookupBinNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup Item Number
        /// </summary>
        public Boolean AllowLookupItemNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup Lot Number
        /// </summary>
        public Boolean AllowLookupLotNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup Order Number
        /// </summary>
        public Boolean AllowLookupOrderNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup SerialNumber
        /// </summary>
        public Boolean AllowLookupSerialNumber { get; set; }
        /// <summary>
        ///   Can Allow Lookup Shipment Number
        /// </summary>
        public Boolean AllowLookupShipmentNumber { get; set; }
        public Boolean AllowLookupIntegratePrinting { get; set; }

        /// <summary>
        ///   Can Allow Prompt To Add Bin Number  This is not implemented, therefore this will always be false
        /// was WH_PC_PROMPTADDBIN
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowPhysicalCountAddBinToFreeze { get; set; }
        /// <summary>
        ///   Can Allow Add Item Number Prompt
        /// was WH_PC_PROMPTADDITEM
        /// </summary>
        public Boolean AllowPhysicalCountAddItemToFreeze { get; set; }
        /// <summary>
        /// Unlike most Allow members, this is an int rather than a bool. The class stores whatever
        /// is assigned and enforces no range. The same holds for the other int-valued PromptUOM,
        /// ScanEachOptions, BinPrompt, PalletPrompt, Period and QuantityFromGS1Scan members.
        /// </summary>
        public int AllowPhysicalCountPromptUOM { get; set; }
        public Boolean AllowPhysicalCountScanningInEaches { get; set; }
        /// <summary>
        ///   Can Allow Auto Post  - this isn't implemented so it will always be false
        /// can set to -1 for "always ask", 0=false, 1=true
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowInventoryTransfersAutoPost { get; set; }
        /// <summary>
        ///   Can Allow Unit Of Measure Prompt
        /// </summary>
        [Obsolete("Use AllowInventoryTransfersDoPromptUOM")]
        public Boolean AllowInventoryTransfersPromptUOM { get; set; }
        public Boolean AllowInventoryTransfersNegativeQTY { get; set; }
        /// <summary>
        ///   Can Allow Batches
        /// </summary>
        public Boolean AllowInventoryTransfersBatches { get; set; }
        public Boolean AllowInventoryTransfersScanningInEaches { get; set; }
        public Boolean AllowTransferAllocationScanningInEaches { get; set; }
        public int AllowTransferAllocationScanEachOptions { get; set; }
        public Boolean AllowInventoryTransfersOrder { get; set; }
        /// <summary>
        ///   Can Allow Unit Of Measure Prompt
        /// </summary>
        public int AllowPurchaseOrderPromptUOM { get; set; }
        /// <summary>
        ///   Can Allow Auto Post - this isn't implemented so it will always be false
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowPurchaseOrderAutoPost { get; set; }
        /// <summary>
        ///   Can Allow Over Receipts Of Shipments to take place
        /// </summary>
        public Boolean AllowPurchaseOrderOverReceipts { get; set; }
        /// <summary>
        ///  Can prompt to re-line unresolved lines at the end of picking up to 8 lines at a time
        /// </summary>
        public Boolean AllowPurchaseOrderPromptUnresolvedLines { get; set; }
        /// <summary>
        ///   Sets the multiple user purchase order flag, to allow multiple users to pick the same order
        /// </summary>
        public Boolean AllowPurchaseOrderMultiUseOrder { get; set; }
        /// <summary>
        ///   Can Allow Multiple Usage of a line, to allow users to pick the same order line
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowPurchaseOrderMultiUseLine { get; set; }
        /// <summary>
        ///   Can Allow Batches - was WH_RO_ALLOWBATCHES 
        /// </summary>
        public Boolean AllowPurchaseOrderBatches { get; set; }
        public Boolean AllowPurchaseOrderScanningInEaches { get; set; }
        public Boolean AllowPurchaseOrderMiscItems { get; set; }
        /// <summary>
        ///   Can Allow Unit Of Measure Prompt
        /// </summary>
        public int AllowSalesOrderPickingPromptUOM { get; set; }
        public Boolean AllowSalesOrderPickingWavePick { get; set; }
        public Boolean AllowSalesOrderPickingQuickPicking { get; set; }
        public Boolean AllowSalesOrderPickingOrderPicking { get; set; }
        public Boolean AllowSalesOrderConfirmPicking { get; set; }
        public Boolean AllowSalesOrderAdvancedShipping { get; set; }
        /// <summary>
        ///   Can Allow Confirm Picking To Sort - sorts the code by Sort Code, True for Sort by Ship code or False for 
        /// </summary>
        public Boolean AllowConfirmPickingOrderBySortCode { get; set; }
        public Boolean AllowDirectedShippingOrderBySortCode { get; set; }
        /// <summary>
        ///   Set Allows Over Shipments 
        /// </summary>
        public Boolean AllowSalesOrderPickingOverPicks { get; set; }
        /// <summary>
        ///  Can prompt to re-line unresolved lines at the end of picking up to 8 lines at a time
        /// </summary>
        public Boolean AllowSalesOrderPickingPromptUnresolvedLines { get; set; }
        /// <summary>
        ///   Sets the multiple user picking flag, to allow multiple users to pick the same order
        /// </summary>
        public Boolean AllowSalesOrderPickingMultiUserPick { get; set; }
        /// <summary>
        ///   Can Allow Picking In successive order by sequence number 
        /// </summary>
        public Boolean AllowSalesOrderPickingAscendingPickSequence { get; set; }
        public Boolean AllowSalesOrderPickingRouteThroughPrimaryBin { get; set; }
        /// <summary>
        ///  Get Set If to put all of the Picked Items into the current bin or the Staging Bin
        /// </summary>
        public Boolean AllowSalesOrderPickingStageInCurrentBin { get; set; }
        /// <summary>
        ///  Get Set If to allow exit without sending the Data
        /// </summary>
        public Boolean AllowSalesOrderPickingExitWithoutSend { get; set; }
        /// <summary>
        ///   Sets the multiple user oder flag, to allow multiple users to Ship the same order 
        /// </summary>
        public Boolean AllowSalesOrderPickingMultiUseOrder { get; set; }
        /// <summary>
        ///   Sets the multiple user line flag, to allow multiple users to Ship the same order line
        /// 
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderPickingMultiUseLine { get; set; }
        /// <summary>
        /// These Obsolete attributes give compiler warnings only, so callers still build against
        /// them. The values are still stored, and ToString still writes them because reflection
        /// ignores the attribute.
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderPickingDirectedPick { get; set; }
        /// <summary>
        ///   Can Allow Scanning in Eaches in Sales Order Picking 
        /// </summary>
        public Boolean AllowSalesOrderPickingScanningInEaches { get; set; }
        /// <summary>
        ///   Can Allow Unit Of Measure Prompt
        /// </summary>
        public int AllowSalesOrderPackingPromptUOM { get; set; }
        /// <summary>
        /// Can auto post to the companies ERP on each save - this isn't implemented so it will always be false 
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderPackingAutoPost { get; set; }
        /// <summary>
        ///   Can Allow Over Shipments 
        /// </summary>
        public Boolean AllowSalesOrderPackingOverShipments { get; set; }
        /// <summary>
        ///  Can prompt to re-line unresolved lines at the end of packing up to 8 lines at a time
        /// </summary>
        public Boolean AllowSalesOrderPackingPromptUnresolvedLines { get; set; }
        /// <summary>
        ///   Sets the multiple user  ORDER flag, to allow multiple users to Ship the same order
        /// </summary>
        public Boolean AllowSalesOrderPackingMultiUseOrder { get; set; }
        /// <summary>
        ///   Sets the multiple user line flag, to allow multiple users to Ship the same order line
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderPackingMultiUseLine { get; set; }
        /// <summary>
        ///   Can Allow Batches - was WH_RO_ALLOWBATCHES 
        /// </summary>
        public Boolean AllowSalesOrderPackingBatches { get; set; }
        /// <summary>
        ///   Can Allow Invoice Data Entry after packing is completed
        /// </summary>
        [Obsolete("USe AllowInvoicingActivities")]
        public Boolean AllowSalesOrderPackingInvoiceDataEntry { get; set; }
        /// <summary>
        ///   Can Allow Invoice Data Entry after packing is completed
        /// </summary>
        public Boolean AllowSalesOrderPackingShippingDataEntry { get; set; }
        /// <summary>
        ///   Can Allow Scanning in Eaches in Sales Order Packing 
        /// </summary>
        public Boolean AllowSalesOrderPackingScanningInEaches { get; set; }
        public Boolean AllowSalesOrderPackingPalletRequireAllocations { get; set; }
        public Boolean AllowSalesOrderPackingPalletRequireOnlySOItems { get; set; }
        public Boolean AllowSalesOrderPackingPalletAllowSubPallets { get; set; }
        /// <summary>
        /// Can Allow Unit Of Measure Prompt
        /// </summary>
        [Obsolete("Not implemented")]
        public int AllowSalesOrderDirectedShipmentPromptUOM { get; set; }
        /// <summary>
        /// Can auto post to the companies ERP on each save
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderDirectedShipmentAutoPost { get; set; }
        /// <summary>
        /// Can prompt to re-line unresolved lines at the end of packing up to 8 lines at a time
        /// </summary>
        public Boolean AllowSalesOrderDirectedShipmentPromptUnresolvedLines { get; set; }
        /// <summary>
        /// Sets the multiple user flag, to allow multiple users to ship the same tote to multiple orders
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderDirectedShipmentMultiUseOrder { get; set; }
        /// <summary>
        /// Sets the multiple user flag, to allow multiple users to ship the same tote to multiple orders and the same items
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderDirectedShipmentMultiUseLine { get; set; }
        /// <summary>
        /// Can Allow Invoice Data Entry after packing is completed
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowSalesOrderDirectedShipmentInvoiceDataEntry { get; set; }
        /// <summary>
        /// Can Allow Invoice Data Entry after packing is completed
        /// </summary>
        public Boolean AllowSalesOrderDirectedShipmentShippingDataEntry { get; set; }
        /// <summary>
        /// Can Allow Over Shipments in Direct Shipments 
        /// </summary>
        public Boolean AllowSalesOrderDirectedShipmentOverShipments { get; set; }
        /// <summary>
        /// Can Allow Batches - was WH_RO_ALLOWBATCHES 
        /// </summary>
        public Boolean AllowSalesOrderDirectedShipmentBatches { get; set; }
        /// <summary>
        /// Can Allow Scanning in Eaches in Direct Shipments 
        /// </summary>
        public Boolean AllowSalesOrderDirectedShipmentScanningInEaches { get; set; }
        /// <summary>
        /// Can Allow Scan Components to take place
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowBillOfMaterialsScanComponents { get; set; }
        /// <summary>
        /// Can Allow Backflush Components to take place
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowBillOfMaterialsBackFlushComponents { get; set; }
        /// <summary>
        /// Turns on/off the Inventory Issues.  
        /// </summary>
        [Obsolete("Use AllowInventoryIssuesActivities")]
        public Boolean AllowInventoryIssues { get; set; }
        /// <summary>
        /// Turns on/off the UOM setting when a user does an Inventory Issue
        /// </summary>
        public int AllowInventoryPromptUOM { get; set; }
        /// <summary>
        /// Can auto post issues to the companies ERP on each save - this isn't implemented so it will always be false
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowInventoryAutoPost { get; set; }
        /// <summary>
        /// Turns on/off the Batches feature when a user does an Inventory Issue
        /// </summary>
        public Boolean AllowInventoryBatches { get; set; }
        /// <summary>
        /// Turns on/off the GLEntry for inventory promp up to enter a GL Account
        /// </summary>
        [Obsolete("Not implemented")]
        public Boolean AllowInventoryGLEntry { get; set; }
        /// <summary>
        /// Prompt for a JobCostNumber this is only used when an Inventory Issue turns into a Job Cost entry
        /// </summary>
        public Boolean AllowInventoryJobCostNumber { get; set; }
        public Boolean AllowInventoryScanningInEaches { get; set; }
        /// <summary>
        /// Turns on/off the UOM setting when a user does an Inventory Receipt
        /// </summary>
        [Obsolete("Use AllowInventoryReceiptsDoPromptUOM")]
        public Boolean AllowInventoryReceiptsPromptUOM { get; set; }
        /// <summary>
        /// Can auto post Receipts to the companies ERP on each save - this isn't implemented so it will always be false
        /// </summary>
        [Obsolete("not implemented")]
        public int AllowInventoryReceiptsAutoPost { get; set; }
        /// <summary>
        /// Turns on/off the Batches feature when a user does an Inventory Receipt
        /// </summary>
        public Boolean AllowInventoryReceiptsBatches { get; set; }
        public Boolean AllowInventoryReceiptsScanningInEaches { get; set; }
        /// <summary>
        /// Turns on/off the Alias Item entry when a user does Utilities
        /// </summary>
        [Obsolete("USe AllowAliasItemActivities")]
        public Boolean AllowUtilitiesAliasItemEntry { get; set; }
        public int AllowSalesOrderStagingBinPrompt { get; set; }
        public int AllowPurchaseOrderReceivingBinPrompt { get; set; }
        public Boolean AllowSalesOrderAddItem { get; set; }
        [Obsolete("Not implemented")]
        public int AllowBillOfMaterialsPromptBin { get; set; }
        public Boolean AllowInventoryManagementActivities { get; set; }
        public Boolean AllowPurchaseOrdersActivities { get; set; }
        public Boolean AllowSalesOrderActivities { get; set; }
        public Boolean AllowPhysicalCountActivities { get; set; }
        public Boolean AllowRMAActivities { get; set; }
        public Boolean AllowBillOfMaterialsActivities { get; set; }
        public int AllowInventoryTransfersDoPromptUOM { get; set; }
        public int AllowInventoryReceiptsDoPromptUOM { get; set; }
        public int AllowInventoryIssuesDoPromptUOM { get; set; }
        public bool AllowInventoryReceiptsDoAutoPost { get; set; }

        public bool AllowPhysicalCountFreezeFileAsOptional { get; set; }
        public bool AllowInventoryIssuesActivities { get; set; }
        public bool AllowInventoryReceiptsActivities { get; set; }
        public bool AllowInventoryTransfersActivities { get; set; }
        public bool AllowInvoicingActivities { get; set; }
        public bool AllowAliasItemActivities { get; set; }
        public bool AllowPickingActivities { get; set; }
        public bool AllowSalesOrderPalletPicking { get; set; }
        public int AllowSalesOrderPalletPickingOptions { get; set; }
        public Boolean AllowInvoicingBatches { get; set; }
        public Boolean AllowInvoicingScanEaches { get; set; }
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
        /// <summary>
        /// Label file name for Shipping/Packing and OTW Receiving
        /// </summary>
        public string PltLabelFileName { get; set; }
        public Boolean HasSkyPrintLicense { get; set; }
        public string DefaultGLAccountForJobCost { get; set; }
        public bool AllowInventoryAdjustmentsActivities { get; set; }
        public bool AllowInventoryAdjustmentsScanEach { get; set; }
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
        public bool AllowPalletTransfersBatches { get; set; }
        public bool AllowInvoicePickedActivities { get; set; }
        public bool AllowShipPickedActivities { get; set; }
        public bool AllowPurchaseOrderReceivingByItem { get; set; }
        public bool AllowPurchaseOrderReceivingByOrder { get; set; }
        public bool AllowSalesOrderShipComplete { get; set; }
        public bool DisableAllModifications { get { return true; } set { disableAllModifications = value; } }

        public bool AllowEnterpriseDashboardActivities { get; set; }
        public bool AllowEnterpriseMessagingActivities { get; set; }
        public bool AllowEnterpriseMessagingAdminDeleteMessages { get; set; }
        public bool AllowEnterpriseMessagingAdminHighPriorityMessages { get; set; }
        public bool AllowEnterpriseMessagingAdminRights { get; set; }
        public bool AllowEnterpriseMessagingAdminViewUserStatus { get; set; }
        public bool AllowEnterpriseMessagingGroupSend { get; set; }
        public bool AllowEnterpriseMessagingHideMessages { get; set; }
        public bool AllowEnterpriseMessagingViewHiddenMessages { get; set; }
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
        public bool AllowSalesOrderPickingWaveBatchActivities { get; set; }
        public bool AllowSalesOrderPickingWaveBatchChangeBin { get; set; }
        public bool AllowDirectToInvoiceActivity { get; set; }
        public bool AllowBinCountActivities { get; set; }
        public bool RequireCountingItemsOnPallets { get; set; }
        public bool AllowPalletOnPallet { get; set; }
        public bool AllowPalletCollectDescription { get; set; }
        public bool RequireItemsOnPalletsToBeCollected { get; set; }
        public bool RequireSerialNumberCollection { get; set; }
        public bool AllowPalletDisassembly { get; set; }
        public bool AllowDirectedPutAwayActivities { get; set; }
        public bool DisplayLastPhysicalCountDate { get; set; }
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
        public bool AllowDataIdentifiersItemPrompt { get; set; }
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
        public bool AllowInventoryJobIssues { get; set; }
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
        public bool AllowSalesOrderWaveBatchScanningInEaches { get; set; }
        public int AllowSalesOrderWaveBatchScanEachOptions { get; set; }
        public bool AllowSalesOrderWaveBatchAscendingPickSequence { get; set; }
        public bool AllowSalesOrderWaveBatchOrderBySortCode { get; set; }
        public bool DisplayLastSoldDate { get; set; }
        public bool DisplayLastReceiptDate { get; set; }
        public bool AllowRMAReceiptBatches { get; set; }
        public bool AllowInventoryTransfersFullBinMoves { get; set; }
        public bool AllowInventoryPreFetchItemsAndAliases { get; set; }
        public int AllowInventoryAliasItemPreFetch { get; set; }
        public bool AllowPurchaseOrderReceivePallet { get; set; }
        public bool AllowInventoryReceivePallet { get; set; }
        public bool AllowInventoryIssuesPallet { get; set; }
        public bool AllowSalesOrderPackingShipPallets { get; set; }
        public bool EnableContainerReceipts { get; set; }

        public bool PromptForReceiveContainerComplete { get; set; }
        public bool PromptForReceivePalletComplete { get; set; }
        public bool ReceiveAllItemsIntoACSQCBin { get; set; }

        public bool AllowSalesOrderQuickPickingPallet { get; set; }

        public int DefaultShippingItemPalletPrompt { get; set; }
        public int DefaultInventoryReceiptsItemPalletPrompt { get; set; }
        public int DefaultPurchaseOrderItemPalletPrompt { get; set; }
        public int DefaultPhysicalCountItemPalletPrompt { get; set; }
        public int DefaultSalesOrderQuickPickingItemPalletPrompt { get; set; }

        public bool AllowPhysicalCountByCardActivities { get; set; }
        public bool AllowPhysicalCountByCardLookupCardNumber { get; set; }
        public bool AllowPhysicalCountByCardNumberReUse { get; set; }
        public bool AllowPhysicalCountByCardBinFirst { get; set; }
        public int AllowPhysicalCountByCardScanEachOptions { get; set; }
        public int AllowPhysicalCountByCardPromptUOM { get; set; }
        public bool AllowPhysicalCountByCardGetNextCard { get; set; }
        public bool AllowPhysicalCountByCardOneItemPerCard { get; set; }
        public bool AllowPhysicalCountByCardComment { get; set; }

        public bool AllowPickedDataMaintenanceActivities { get; set; }

        public bool AllowReceiveOTWPalletsActivities { get; set; }

        public bool AllowServerUpdateActivities { get; set; }
        public string ServerUpdatePassword { get; set; }

        public bool AllowInventoryTransfersShowQtyAvailable { get; set; }

        public bool AllowScheduledBillOfMaterialsActivities { get; set; }
        public int AllowScheduledBillOfMaterialsScanEachOptions { get; set; }

        public bool AllowPurchaseOrderBinFirst { get; set; }
        public bool AllowInventoryReceiptsBinFirst { get; set; }
        public bool AllowInventoryIssuesBinFirst { get; set; }
        public bool AllowInvoicingBinFirst { get; set; }
        public bool AllowSalesOrderPackingBinFirst { get; set; }
        public bool AllowPalletBinFirst { get; set; }
        public bool AllowInventoryTransfersBinFirst { get; set; }

        public bool AllowSalesOrderPackingItemPromptBoxConfirm { get; set; }

        public string ProfileStagingLocation { get; set; }

        public bool AllowPromptToSendDataOnAppClose { get; set; }

        public bool AllowPromptToSendDataOnLogOut { get; set; }

        public bool AllowBillOfMaterialsBatches { get; set; }

        public bool AllowBillOfMaterialsBinFirst { get; set; }

        public bool AllowTransferAllocations { get; set; }

        public int AllowSalesOrderInvoicingSalesKitOptions { get; set; }
        public int AllowSalesOrderShippingSalesKitOptions { get; set; }

        public bool AllowSalesOrderInvoicePicking { get; set; }
        public int AllowBillOfMaterialsScanEachOptions { get; set; }
        /// <summary>
        /// The getter returns the backing list itself, so adding or removing options through it
        /// changes the option-derived flags at once. The setter replaces the whole list and accepts
        /// null.
        /// </summary>
        public List<WmsProfileOption> ProfileOptions { get { return _profileOptions; } set { _profileOptions = value; } }

        /// <summary>
        /// Scans the whole option list on every call and caches nothing, so the derived flags
        /// always reflect the list's current contents.
        /// </summary>
        public bool HasOptionKey(String key)
        {
            // Both the stored key names and the requested key go through NullToEmptyString,
            // ToUpper and Trim before they are compared. So a stored "
            // pik_promptupdatepickingdata" matches a request for "PIK_PromptUpdatePickingData".
            // Only presence counts: no other field of the option is read, and a key listed twice
            // acts the same as one listed once. Any throws ArgumentNullException if ProfileOptions
            // has been set to null, so every option-derived property below needs a non-null list.
            return _profileOptions.Any(o => o.KeyName.NullToEmptyString().ToUpper().Trim() == key.NullToEmptyString().ToUpper().Trim());
        }

        public bool AllowPhysicalCountByItem { get; set; }
        public bool AllowBOMPallets { get; set; }
        public int BOMDefaultPalletPrompt { get; set; }
        public bool AllowBOMOneBillPerPallet { get; set; }
        public string DataIdentifiersVerifyPrefix { get; set; }
        public bool AllowInventoryVerificationActivities { get; set; }

        public bool AllowPurchaseOrderReceivingCollectVendorLot { get; set; }

        public bool AllowPurchaseOrderReceivingCollectExpirationDate { get; set; }

        public bool AllowSalesOrdersAndIssuesEnforceExpirationDate { get; set; }

        public bool RequireSettingsPassword { get; set; }
        public string SettingsPassword { get; set; }

        public int AllowQuantityFromGS1Scan { get; set; }
        public int AllowInventoryReceiptsQuantityFromGS1Scan { get; set; }
        public int AllowInventoryTransfersQuantityFromGS1Scan { get; set; }
        public int AllowInventoryIssuesQuantityFromGS1Scan { get; set; }
        public int AllowInventoryAdjustmentsQuantityFromGS1Scan { get; set; }
        public int AllowPhysicalCountQuantityFromGS1Scan { get; set; }
        public int AllowInvoicingQuantityFromGS1Scan { get; set; }
        public int AllowShippingQuantityFromGS1Scan { get; set; }
        public int AllowPickingQuantityFromGS1Scan { get; set; }
        public int AllowBillOfMaterialsQuantityFromGS1Scan { get; set; }
        public int AllowPalletQuantityFromGS1Scan { get; set; }
        public int AllowRMAQuantityFromGS1Scan { get; set; }
        public int AllowWaveBatchQuantityFromGS1Scan { get; set; }

        /// <summary>
        /// Each of these flags is computed on read from ProfileOptions and has no setter. To turn
        /// one on, add an option whose KeyName matches the string here. The mixed casing of some
        /// keys does not matter because HasOptionKey compares case-insensitively.
        /// </summary>
        public bool HasPackingGridActvitiy { get { return HasOptionKey("SHP_Packing_Grid_Activity"); } }
        public bool HasAutoStartDirectedShipping { get { return HasOptionKey("DSH_ONE_ORDER_DIRECTEDSHIPPING"); } }
        public bool HasRequireAdminApprovalShortDirectedship { get { return HasOptionKey("DSH_APPROVE_SHORT_DIRECTEDSHIPPING"); } }
        public bool HasOnlyAssignedOrders { get { return HasOptionKey("DAS_LOOKUP_ONLY_ASSIGNED_ORDERS"); } }
        public bool AllowShippingCustomerOnHold { get { return HasOptionKey("SHP_IGNORE_CREDITHOLD"); } }
        public bool AllowInvoicingCustomerOnHold { get { return HasOptionKey("INV_IGNORE_CREDITHOLD"); } }
        public bool AllowPickingCustomerOnHold { get { return HasOptionKey("PIK_IGNORE_CREDITHOLD"); } }
        public bool AllowIgnoreSalesOrderBatchLookupRestriction { get { return HasOptionKey("SHP_IGNORE_SOBATCHLOOKUP"); } }
        public bool AllowInventoryReceiptCollectPalletDescription { get { return HasOptionKey("INR_COLLECT_PALLET_DESCRIPTION"); } }
        public bool AllowPurchaseOrderCollectPalletDescription { get { return HasOptionKey("REC_COLLECT_PALLET_DESCRIPTION"); } }
        /// <summary>
        /// Unlike the settable AllowInventoryAdjustments members above, this flag comes only from
        /// the ADJ_PALLETS option and cannot be assigned.
        /// </summary>
        public bool AllowInventoryAdjustmentsPallets { get { return HasOptionKey("ADJ_PALLETS"); } }
        public bool HasAutoStartFirstOrderConfirmPicking { get { return HasOptionKey("PIK_AUTO_START_CONFIRM"); } }
        public bool HasPromptUpdatePickingData { get { return HasOptionKey("PIK_PromptUpdatePickingData"); } }
        public bool HasPromptUpdateDirectedShipPickingData { get { return HasOptionKey("DSH_PromptUpdatePickingData"); } }
        public bool AllowInventoryReceiptNextLot { get { return HasOptionKey("INR_NEXT_LOT"); } }
        /// <summary>
        /// True when either key is present, so a profile that carries only "WH_BS_AUTOLOT" also
        /// turns this flag on.
        /// </summary>
        public bool AllowPurchaseOrderNextLot { get { return HasOptionKey("REC_NEXT_LOT") || HasOptionKey("WH_BS_AUTOLOT"); } }
        public bool EnableReceivingForInTransit { get { return HasOptionKey("REC_EnableReceivingForInTransit"); } }
        public bool AllowSalesOrderPickingToContainerActivities { get { return HasOptionKey("PIK_PickToContainer"); } }
        public bool AllowUseCalendarWidget { get { return HasOptionKey("MIS_SHOWCALENDAR"); } }
        public bool ReceivingReturnsToPalletPrompt { get { return HasOptionKey("REC_RETURN_TO_PALLET_PROMPT"); } }
        public bool AllowWaveBatchCreateNewPallet { get { return HasOptionKey("WAV_NEWPALLET"); } }
        public bool AllowWaveBatchGroupSalesOrders { get { return HasOptionKey("WAV_WaveBatch_Group_Items"); } }

        /// <summary>
        /// Each activity has its own photo key, so adding one of these options does not turn on the
        /// photo flag for any other activity.
        /// </summary>
        public bool AllowShippingItemPhoto { get { return HasOptionKey("SHP_ITEM_PHOTO"); } }
        public bool AllowConfirmPickingItemPhoto { get { return HasOptionKey("CPK_ITEM_PHOTO"); } }
        public bool AllowDirectedShippingItemPhoto { get { return HasOptionKey("DSH_ITEM_PHOTO"); } }
        public bool AllowQuickPickingItemPhoto { get { return HasOptionKey("QPK_ITEM_PHOTO"); } }
        public bool AllowInvoicingItemPhoto { get { return HasOptionKey("INV_ITEM_PHOTO"); } }
        public bool AllowWavePickingItemPhoto { get { return HasOptionKey("PIK_ITEM_PHOTO"); } }
        public bool AllowWaveBatchItemPhoto { get { return HasOptionKey("WAV_ITEM_PHOTO"); } }
        public bool AllowReceivingItemPhoto { get { return HasOptionKey("REC_ITEM_PHOTO"); } }
        public bool AllowPalletItemPhoto { get { return HasOptionKey("PAL_ITEM_PHOTO"); } }
        public bool AllowBOMItemPhoto { get { return HasOptionKey("BOM_ITEM_PHOTO"); } }

        /// <summary>
        /// Filled on the first ToString call and reused after that. A second call without locking
        /// would only repeat the same lookup and store an equal array.
        /// </summary>
        PropertyInfo[] _PropertyInfos = null;
        /// <summary>
        /// Writes every public property of the runtime type. That includes obsolete members and the
        /// option-derived flags, so HasOptionKey runs once for each derived property. GetProperties
        /// is not guaranteed to return properties in declaration order, so callers should not rely
        /// on the order of the output.
        /// </summary>
        public override string ToString()
        {
            if (_PropertyInfos == null)
                _PropertyInfos = this.GetType().GetProperties();

            var sb = new StringBuilder();

            foreach (var info in _PropertyInfos)
            {
                // The value is read for every property but is used only in the last branch. A null
                // becomes the text "(null)", so an unset POPrinterName writes "  POPrinterName:
                // (null)  ".
                var value = info.GetValue(this, null) ?? "(null)";
                // The three collections are written item by item rather than through
                // value.ToString(), which for a List would give only its type name. For each
                // option, only KeyName is written.
                if (info.Name == "ProfileOptions")
                {
                    if (ProfileOptions != null)
                    {
                        foreach (var po in ProfileOptions)
                        {
                            sb.Append("   ProfileOption: " + po.KeyName + "   ");
                        }
                    }
                }
                else if (info.Name == "Companies")
                {
                    // A null or empty Companies list writes nothing, not even the property name.
                    // Each company is written through its own ToString.
                    if (Companies != null)
                    {
                        foreach (var co in Companies)
                        {
                            sb.Append("   " + co + "   ");
                        }
                    }
                }
                else if (info.Name == "Warehouses")
                {
                    // Follows the same rule as Companies: a null or empty list adds nothing, and
                    // each warehouse is written through its own ToString.
                    if (Warehouses != null)
                    {
                        foreach (var wh in Warehouses)
                        {
                            sb.Append("   " + wh + "   ");
                        }
                    }
                }
                else
                    sb.Append("  " + info.Name + ": " + value.ToString() + "  ");
            }

            return sb.ToString();
        }
    }
}
