/*
 * Holds one WMS profile option for a company: option id, key and display names, section,
 * description, an ACS-only flag and an optional customer profile id.
 */
using Evtetro.WMS.Desktop.DataAccess;

namespace Evtetro.WMS.Desktop.DataAccess
{
    public class WmsProfileOption : IBusinessStringEntity
    {
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public int OptionId { get; set; }
        public int? CustomerProfileId { get; set; }
        public string KeyName { get; set; }

        public string Name { get; set; }
        public string SectionId { get; set; }
        public string Description { get; set; }
        public bool ACSOnly { get; set; }
        public string CustomerKeyName { get; set; }
    }

}
