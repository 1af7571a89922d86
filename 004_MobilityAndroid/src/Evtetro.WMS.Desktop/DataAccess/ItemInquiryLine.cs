/*
 * Defines an alias unit record, and an inquiry line that adds company, warehouse, bin, lot/serial
 * count and alias item numbers to the current-item model.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class AliasUOM
    {
        /// <summary>
        /// Defaults to a quantity of 1 and an empty description, so an alias with no data acts as a
        /// single unit.
        /// </summary>
        public AliasUOM()
        {
            AliasQty = 1;
            AliasDescription = string.Empty;
        }

        public string AliasDescription { get; set; }

        public decimal AliasQty { get; set; }

        public string AliasItemNo { get; set; }
    }

    public class ItemInquiryLine : CurrentItemModel
    {
        public ItemInquiryLine()
        {
            Aliases = new List<string>();
        }

        public string Company { get; set; }
        /// <summary>
        /// Declared without override, so these, like QuantityOnHand below, are new members separate
        /// from the base properties of the same name.
        /// </summary>
        public string SalesUnitOfMeasure { get; set; }
        public string PurchaseUnitOfMeasure { get; set; }
        public string CommentText { get; set; }
        public string ImageFile { get; set; }
        public string LotSerialNo { get; set; }
        public string WarehouseCode { get; set; }

        public int LotSerialCount { get; set; }
        public Nullable<decimal> QuantityOnHand { get; set; }
        public Nullable<decimal> QuantityAllocated { get; set; }
        public string BinLocation { get; set; }
        public int LineCount { get; set; }

        public List<string> Aliases { get; set; }
    }
}
