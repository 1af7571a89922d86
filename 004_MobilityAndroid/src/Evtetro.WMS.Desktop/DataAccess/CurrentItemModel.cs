/*
 * Holds the item currently being worked on: unit-of-measure data, quantities, user-defined fields
 * and the lot/serial expiration settings. The sales and purchase units and their conversion
 * factors feed UOMList, which builds a fresh list on each read. The expiration settings feed
 * CalculateExpireDate, which turns them into a short-date string or a placeholder. QtyToPrint
 * reads Valuation through the virtual property, so a subclass that overrides Valuation changes
 * what QtyToPrint returns. Setting-style string fields start at "N" and conversion factors at 1,
 * so a newly created object has usable defaults before any data is loaded.
 */
using System;
using System.Collections.Generic;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public partial class CurrentItemModel : IBusinessStringEntity
    {
        public virtual string ID { get; set; }
        public virtual string CompanyCode { get; set; }
        public virtual string ItemCode { get; set; }
        public virtual string ItemCodeDesc { get; set; }
        public virtual string Valuation { get; set; }
        public virtual string ProductType { get; set; }
        public virtual decimal QtyScanned { get; set; }
        public virtual decimal AliasQty { get; set; }
        public virtual string AliasDescription { get; set; }
        public virtual string StandardUnitOfMeasure { get; set; }
        public virtual bool MultiBinDisabled { get; set; }
        public virtual bool InActiveItem { get; set; }

        /// <summary>
        /// Each basis and flag field defaults to "N". CalculateExpireDate only acts on "D", "M" or
        /// "Y" for a basis, so the default basis never yields a computed date.
        /// </summary>
        private string calculateExpDateBasedOn = "N";
        private string calculateSellByBasedOn = "N";
        private string calculateUseByBasedOn = "N";
        private string calculateReturnsBasedOn = "N";
        private string trackLotSerialExpirationDates = "N";
        private string requireExpirationDate = "N";

        /// <summary>
        /// Both default to 1 rather than 0, so a freshly created item counts and prints one unit
        /// until it is told otherwise.
        /// </summary>
        private decimal _uomEachQty = 1;
        private decimal _QtyToPrint = 1;

        /// <summary>
        /// When Valuation is "6" the getter ignores the stored value and returns 1. The setter
        /// still stores the value, so it comes back if Valuation changes. For example, after
        /// setting 5, the property reads 1 with Valuation "6" and 5 with Valuation "5".
        /// </summary>
        public virtual decimal QtyToPrint
        {
            get
            {
                // External system requirement that each Label reflects 1 QTY only
                if ("6".Equals(Valuation)) { return 1; }
                else { return _QtyToPrint; }
            }
            set { _QtyToPrint = value; }
        }

        public virtual string SalesUnitOfMeasure { get; set; }

        /// <summary>
        /// Defaults to 1, so the sales entry in UOMList has a neutral factor if no factor was
        /// loaded. The purchase factor below works the same way.
        /// </summary>
        private decimal _salesUMConvFctr = 1;
        public virtual decimal SalesUMConvFctr
        {
            get { return _salesUMConvFctr; }
            set { _salesUMConvFctr = value; }
        }

        public virtual string PurchaseUnitOfMeasure { get; set; }

        private decimal _purchaseUMConvFctr = 1;
        public virtual decimal PurchaseUMConvFctr
        {
            get { return _purchaseUMConvFctr; }
            set { _purchaseUMConvFctr = value; }
        }

        public virtual string POLineUnitOfMeasure { get; set; }
        /// <summary>
        /// Unlike the sales and purchase factors, this one has no default and starts at 0.
        /// </summary>
        public virtual decimal POLineUMConvFctr { get; set; }

        public virtual decimal UomEachQty
        {
            get { return _uomEachQty; }
            set { _uomEachQty = value; }
        }

        public virtual string ScannedLotSerialNo { get; set; }
        public virtual decimal QuantityOnOrder { get; set; }
        public virtual decimal QuantityPerBill { get; set; }
        public virtual decimal QuantityCollected { get; set; }
        public decimal QuantityOnHand { get; set; }

        public virtual string UDF_1 { get; set; }
        public virtual string UDF_2 { get; set; }
        public virtual string UDF_3 { get; set; }
        public virtual string UDF_4 { get; set; }
        public virtual string UDF_5 { get; set; }
        public virtual string UDF_6 { get; set; }
        public virtual string UDF_7 { get; set; }
        public virtual string UDF_8 { get; set; }
        public virtual string UDF_9 { get; set; }
        public virtual string UDF_10 { get; set; }
        public virtual decimal UDF_D1 { get; set; }
        public virtual decimal UDF_D2 { get; set; }
        public virtual decimal UDF_D3 { get; set; }
        public virtual decimal UDF_D4 { get; set; }
        public virtual decimal UDF_D5 { get; set; }
        public virtual decimal UDF_D6 { get; set; }
        public virtual decimal UDF_D7 { get; set; }
        public virtual decimal UDF_D8 { get; set; }
        public virtual decimal UDF_D9 { get; set; }
        public virtual decimal UDF_D10 { get; set; }

        /// <summary>
        /// Builds a new list on every read, so changes made to the returned list are not kept.
        /// Entries come in the order standard, sales, purchase, and each is added only when its
        /// code is not blank. The standard unit always gets factor 1. No duplicate check is made,
        /// so a sales unit equal to the standard unit appears twice. Example: standard EACH, sales
        /// CASE with factor 12 and a blank purchase unit give [EACH/1, CASE/12].
        /// </summary>
        public virtual List<UnitOfMeasure> UOMList
        {
            get
            {
                List<UnitOfMeasure> uomList = new List<UnitOfMeasure>();

                if (!string.IsNullOrWhiteSpace(this.StandardUnitOfMeasure))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.StandardUnitOfMeasure, ConversionFactor = 1, UOMType = UnitOfMeasure.Type.Standard });
                }

                if (!string.IsNullOrWhiteSpace(this.SalesUnitOfMeasure))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.SalesUnitOfMeasure, ConversionFactor = this.SalesUMConvFctr, UOMType = UnitOfMeasure.Type.Sales });
                }

                if (!string.IsNullOrWhiteSpace(this.PurchaseUnitOfMeasure))
                {
                    uomList.Add(new UnitOfMeasure() { UOM = this.PurchaseUnitOfMeasure, ConversionFactor = this.PurchaseUMConvFctr, UOMType = UnitOfMeasure.Type.Purchase });
                }

                return uomList;
            }
        }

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

        /// <summary>
        /// Read as a count of days, months or years, depending on CalculateExpDateBasedOn. Any
        /// fraction is cut off when the date is computed.
        /// </summary>
        public virtual decimal NumberUntilExpiration
        {
            get;
            set;
        }

        public virtual string CalculateSellByBasedOn
        {
            get { return calculateSellByBasedOn; }
            set { calculateSellByBasedOn = value; }
        }

        public virtual decimal NumberToSellByBefore
        {
            get;
            set;
        }

        public virtual decimal NumberToSellByAfter
        {
            get;
            set;
        }

        public virtual string CalculateUseByBasedOn
        {
            get { return calculateUseByBasedOn; }
            set { calculateUseByBasedOn = value; }
        }

        public virtual decimal NumberToUseByBefore
        {
            get;
            set;
        }

        public virtual decimal NumberToUseByAfter
        {
            get;
            set;
        }

        public virtual string CalculateReturnsBasedOn
        {
            get { return calculateReturnsBasedOn; }
            set { calculateReturnsBasedOn = value; }
        }

        public virtual decimal NumberToReturnAfter
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a date string only when expiration tracking is switched on, the count is
        /// positive and the basis is D, M or Y; in every other case it returns an empty string or
        /// the placeholder. Example: basis "M" with a count of 6 gives today plus six months,
        /// formatted with the current culture's short date pattern.
        /// </summary>
        public virtual string CalculateExpireDate()
        {
            DateTime temp;
            string expireDate = string.Empty;
            if (ExtensionMethod.FromSageBool(this.TrackLotSerialExpirationDates))
            {
                if (this.NumberUntilExpiration > 0)
                {
                    switch (this.CalculateExpDateBasedOn)
                    {
                        case "D":
                            temp = DateTime.Now;
                            // The cast truncates toward zero, so 2.9 adds 2 days. AddMonths clamps
                            // to the last valid day, so January 31 plus one month gives the end of
                            // February.
                            temp = temp.AddDays((int)this.NumberUntilExpiration);
                            expireDate = temp.ToShortDateString();
                            break;
                        case "M":
                            temp = DateTime.Now;
                            temp = temp.AddMonths((int)this.NumberUntilExpiration);
                            expireDate = temp.ToShortDateString();
                            break;
                        case "Y":
                            temp = DateTime.Now;
                            temp = temp.AddYears((int)this.NumberUntilExpiration);
                            expireDate = temp.ToShortDateString();
                            break;
                    }
                }
            }

            // Reached when tracking is on but no date was computed, for example because the count
            // is zero or the basis is unknown. Because && stops at the first false operand, the
            // calendar widget setting is read only after the first two conditions hold. The
            // placeholder then shows the expected format instead of a blank.
            if (ExtensionMethod.FromSageBool(this.TrackLotSerialExpirationDates) && expireDate.IsNullOrEmpty() && !DesktopClient.CurrentApplication.CurrentField.ShowCalendarWidget)
            {
                //SCAN-28165 - When calendar widget turned OFF and dates not calculated, show MM/DD/YYYY format
                expireDate = "MM/DD/YYYY";
            }

            return expireDate;
        }

        public virtual bool IsCatchWeight { get; set; }
        /// <summary>
        /// Nullable, so an item with no expiration date can be told apart from any real date.
        /// </summary>
        public virtual DateTime? ExpirationDate { get; set; }
    }
}
