/*
 * Adds shipping fields to PopulateItem: shipper and package, over-ship and over-on-hand
 * permissions, label and invoice details, kit and alias settings, weight and conversion factor.
 * ToString lists every public property, inherited ones included, as name and value pairs through
 * reflection, caching the property array per instance.
 */
using System.Reflection;
using System.Text;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateShippingItem : PopulateItem
    {
        /// <summary>
        /// Left null until the first ToString call and then reused; a subclass instance caches its
        /// own longer list because GetType returns the runtime type.
        /// </summary>
        private PropertyInfo[] _PropertyInfos = null;

        public string ShipperID { get; set; }
        public string PackageNo { get; set; }
        public bool AllowOverShip { get; set; }
        public bool AllowExceedQtyOnhand { get; set; }
        public string PrintLbls { get; set; }
        public bool SkipQtyScanned { get; set; }
        public string InvoiceNo { get; set; }
        public string ShipVia { get; set; }
        public string Tracking { get; set; }
        public virtual bool UseAliasConversion { get; set; }
        public virtual decimal NumOfBoxes { get; set; }
        public virtual string SalesKitLineKey { get; set; }
        public virtual decimal QuantityPerBill { get; set; }
        public virtual bool KitParentItem { get; set; }
        public virtual bool HasShipAllocated { get; set; }
        public virtual decimal Weight { get; set; }
        public virtual decimal UnitOfMeasureConvFactor { get; set; }
        public virtual string BillComplete { get; set; }
        public virtual string ContainerID { get; set; }
        public virtual bool IsOMShipping { get; set; }

        public override string ToString()
        {
            if (this._PropertyInfos == null)
            {
                // GetProperties returns the public properties, so a getter that throws makes
                // ToString throw too.
                this._PropertyInfos = this.GetType().GetProperties();
            }

            StringBuilder sb = new StringBuilder();
            foreach (var info in this._PropertyInfos)
            {
                // Substituting (null) keeps value.ToString() from throwing a
                // NullReferenceException on an unset property.
                var value = info.GetValue(this, null) ?? "(null)";
                // Each entry is padded with two spaces on each side, so neighbours are four spaces
                // apart, for example "  ShipperID: S1    PackageNo: (null)  ".
                sb.Append("  " + info.Name + ": " + value.ToString() + "  ");
            }
            return sb.ToString();
        }
    }
}
