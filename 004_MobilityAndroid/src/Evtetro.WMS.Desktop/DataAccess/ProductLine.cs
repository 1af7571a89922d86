/*
 * Product line record with code, description and company. Its update stamp is split into a string
 * date and a double time, both virtual. ProductLineExt adds a default raw account.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class ProductLine
    {
        public string ID { get; set; }
        public string ProductLineCode { get; set; }
        public string ProductLineDesc { get; set; }
        public string CompanyCode { get; set; }
        public virtual string DateUpdated { get; set; }
        public virtual double TimeUpdated { get; set; }
    }
    public class ProductLineExt : ProductLine
    {
        public string DefaultRawAccount { get; set; }
    }
}
