/*
 * Extends the current-item model with pricing, tax, ordering flags, image, alias and lot/serial
 * data. It overrides Valuation and ProductType with plain auto-properties and supplies its own
 * UOMList, which skips repeated unit codes.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class Item : CurrentItemModel, IBusinessStringEntity
    {
        public Item() { }
        public double StandardUnitCost { get; set; }
        public double StandardUnitPrice { get; set; }
        public string TaxClass { get; set; }
        /// <summary>
        /// Overriding with an auto-property gives this class its own storage; base members such as
        /// QtyToPrint read it through the virtual call.
        /// </summary>
        public override string Valuation { get; set; }

        public string AllowBackOrders { get; set; }
        public string AllowReturns { get; set; }
        public string AllowDiscount { get; set; }
        public string ItemType { get; set; }
        public string ImageFile { get; set; }
        public string ExtendedDescription { get; set; }
        public string DefaultWarehouseCode { get; set; }
        public bool ManualInputItem { get; set; }
        public List<AliasItem> AliasItems { get; set; }

        public int LotSerialCount { get; set; }
        public List<ItemLotSerial> ItemLotSerials { get; set; }
        public double QuantityAllocated { get; set; }
        public override string ProductType { get; set; }
        public byte[] Image { get; set; }

        public DateTime DateUpdated { get; set; }
        public double TimeUpdated { get; set; }
        
        public DateTime LastLocalSync { get; set; }

        public string ImageUrl { get; set; }
        
        /// <summary>
        /// A blank value gives None. Any other text goes through Int32.Parse, which throws
        /// FormatException for non-numeric text such as "A".
        /// </summary>
        public ValuationType TypedValuation
        {
            get {
                if (string.IsNullOrWhiteSpace(this.Valuation)) { return ValuationType.None; }
                return (ValuationType)Int32.Parse(this.Valuation);
            }
        }

        /// <summary>
        /// Keeps the base order, but skips a sales or purchase unit whose code exactly matches one
        /// already listed (the comparison is case-sensitive), and leaves UOMType unset. Example:
        /// standard EACH, sales EACH and purchase CASE give [EACH/1, CASE/purchase factor].
        /// </summary>
        public override List<UnitOfMeasure> UOMList {
            get {
                var uomList = new List<UnitOfMeasure>();

                if (!string.IsNullOrWhiteSpace(this.StandardUnitOfMeasure))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.StandardUnitOfMeasure, ConversionFactor = 1 });
                }

                if (!string.IsNullOrWhiteSpace(this.SalesUnitOfMeasure) && !uomList.Exists(u => u.UOM.Equals(this.SalesUnitOfMeasure)))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.SalesUnitOfMeasure, ConversionFactor = this.SalesUMConvFctr });
                }

                if (!string.IsNullOrWhiteSpace(this.PurchaseUnitOfMeasure) && !uomList.Exists(u => u.UOM.Equals(this.PurchaseUnitOfMeasure)))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.PurchaseUnitOfMeasure, ConversionFactor = this.PurchaseUMConvFctr });
                }
                
                return uomList;
            }
        }
    }
}
