/*
 * Builds a sync request payload from a sync type, a company code and Int64 markers for each data
 * set. Most data sets carry three markers: RowId, Load and Sync. Some carry fewer. Company,
 * Customer, Warehouse, SalesOrderDistribution and InvoiceDistribution have only a RowId marker.
 * OrderTier and InvoiceTier have only Load and Sync markers. ToString serialises the whole object
 * with Json.NET, so every public property goes into the text, and any marker left unset appears as
 * 0.
 */
using System;
using Newtonsoft.Json;
namespace Evtetro.WMS.Sync.Model
{
    public class Record100SyncRequest
    {
        /// <summary>
        /// Empty constructor. Every marker starts at 0, and SyncType starts at 0 and CompanyCode at
        /// null.
        /// </summary>
        public Record100SyncRequest()
        {

        }


        /// <summary>
        /// A single byte whose values this class does not interpret. Json.NET writes it as a plain
        /// number.
        /// </summary>
        public byte SyncType { get; set; }

        public string CompanyCode { get; set; }

        /// <summary>
        /// RowId markers, one Int64 per data set. Each is 0 by default, so a field that is never
        /// touched is still serialised, as 0.
        /// </summary>
        public Int64 LastAliasItemRowId { get; set; }
        public Int64 LastCompanyRowId { get; set; }
        public Int64 LastCustomerRowId { get; set; }
        public Int64 LastItemRowId { get; set; }
        public Int64 LastItemLotSerialRowId { get; set; }
        public Int64 LastItemWarehouseRowId { get; set; }
        public Int64 LastItemFreezeRowId { get; set; }
        public Int64 LastPalletRowId { get; set; }
        public Int64 LastUnitOfMeasureRowId { get; set; }
        public Int64 LastBinLocationRowId { get; set; }
        public Int64 LastSalesOrderRowId { get; set; }
        public Int64 LastSalesOrderItemRowId { get; set; }
        public Int64 LastSalesOrderDistributionRowId { get; set; }
        public Int64 LastPurchaseOrderRowId { get; set; }
        public Int64 LastPurchaseOrderItemRowId { get; set; }
        public Int64 LastWarehouseRowId { get; set; }



        /// <summary>
        /// Load markers. This group does not line up with the RowId group: OrderTier has a Load
        /// marker but no RowId, while Company and Customer have a RowId only.
        /// </summary>
        public Int64 LastItemLoad { get; set; }
        public Int64 LastAliasItemLoad { get; set; }
        public Int64 LastItemWarehouseLoad { get; set; }
        public Int64 LastItemLotSerialLoad { get; set; }
        public Int64 LastItemFreezeLoad { get; set; }
        public Int64 LastPalletLoad { get; set; }
        public Int64 LastUnitOfMeasureLoad { get; set; }

        public Int64 LastSalesOrderLoad { get; set; }
        public Int64 LastSalesOrderItemLoad { get; set; }
        public Int64 LastOrderTierLoad { get; set; }

        public Int64 LastPurchaseOrderLoad { get; set; }
        public Int64 LastPurchaseOrderItemLoad { get; set; }
        public Int64 LastBinLoad { get; set; }



        /// <summary>
        /// Sync markers, matching the Load group above name for name.
        /// </summary>
        public Int64 LastItemSync { get; set; }
        public Int64 LastAliasItemSync { get; set; }
        public Int64 LastItemWarehouseSync { get; set; }
        public Int64 LastItemLotSerialSync { get; set; }
        public Int64 LastItemFreezeSync { get; set; }
        public Int64 LastPalletSync { get; set; }
        public Int64 LastUnitOfMeasureSync { get; set; }

        public Int64 LastSalesOrderSync { get; set; }
        public Int64 LastSalesOrderItemSync { get; set; }
        public Int64 LastOrderTierSync { get; set; }

        public Int64 LastPurchaseOrderSync { get; set; }
        public Int64 LastPurchaseOrderItemSync { get; set; }
        public Int64 LastBinSync { get; set; }

        /// <summary>
        /// From here on, each data set keeps its markers together instead of spreading them across
        /// the three groups above.
        /// </summary>
        public Int64 LastJobMasterSync { get; set; }
        public Int64 LastJobMasterLoad { get; set; }
        public Int64 LastJobMasterRowId { get; set; }

        public Int64 LastCostCodeSync { get; set; }
        public Int64 LastCostCodeLoad { get; set; }
        public Int64 LastCostCodeRowId { get; set; }

        public Int64 LastGlAccountSync { get; set; }
        public Int64 LastGlAccountLoad { get; set; }
        public Int64 LastGlAccountRowId { get; set; }

        public Int64 LastProductLineSync { get; set; }
        public Int64 LastProductLineLoad { get; set; }
        public Int64 LastProductLineRowId { get; set; }

        public Int64 LastInvoiceRowId { get; set; }
        public Int64 LastInvoiceLoad { get; set; }
        public Int64 LastInvoiceSync { get; set; }

        public Int64 LastInvoiceItemRowId { get; set; }
        public Int64 LastInvoiceItemLoad { get; set; }
        public Int64 LastInvoiceItemSync { get; set; }

        public Int64 LastInvoiceDistributionRowId { get; set; }

        public Int64 LastInvoiceTierLoad { get; set; }
        public Int64 LastInvoiceTierSync { get; set; }

        /// <summary>
        /// Returns the JSON text of the object rather than the type name, so string concatenation
        /// or logging yields the full payload. Json.NET's default settings are used, so the key
        /// names match the property names as declared.
        /// </summary>
        public override String ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

}
