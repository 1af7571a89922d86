namespace Evtetro.WMS.Desktop.DataAccess
{
    /// <summary>
    /// One distribution of an order line, tied to the line by LineKey.
    /// </summary>
    public class SOItemLinesDist
    {
        public string LineKey { get; set; }
        public string ItemCode { get; set; }
        public string Valuation { get; set; }
        public string WarehouseCode { get; set; }
        public string BinLocation { get; set; }
        public string LotSerialNo { get; set; }
        public string StandardUnitOfMeasure { get; set; }
        /// <summary>
        /// Being a decimal, this is 0 when the value is never set.
        /// </summary>
        public decimal SalesUMConvFctr { get; set; }
        public decimal QuantityOrdered { get; set; }
        public decimal QuantityShipped { get; set; }
    }

    // A distribution line of ItemLookup.Distribution; no member of it is read anywhere yet.
    public class SOLineDist
    {
    }
}
