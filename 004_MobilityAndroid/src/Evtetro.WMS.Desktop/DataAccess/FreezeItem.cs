/*
 * Holds an item's frozen on-hand quantity and counted quantity for one warehouse, bin and
 * lot/serial, together with unit and image data and the item's aliases.
 */
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess {
    public class FreezeItem : IBusinessStringEntity {
        public FreezeItem() {
        }

        public string ID { get; set; }
        public string ItemCode { get; set; }
        public string ItemCodeDesc { get; set; }
        public string WarehouseCode { get; set; }
        public string CompanyCode { get; set; }
        public string BinLocation { get; set; }
        public string LotSerialNo { get; set; }
        public string Valuation { get; set; }
        public string StandardUnitOfMeasure { get; set; }
        public decimal QuantityOnHand { get; set; }
        public decimal QuantityCounted { get; set; }
        public string PurchaseUnitOfMeasure { get; set; }
        public string ImageFile { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until assigned.
        /// </summary>
        public List<AliasItem> AliasItems { get; set; }

    }
}
