/*
 * Defines a full job lookup entity, a two-field compact form and a subclass that adds three string
 * fields to the full entity.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class JobLookup : IBusinessStringEntity
    {
        public string ID { get; set; }
        public string CompanyCode { get; set; }
        public string JobNo { get; set; }
        public string JobDescription { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// CostCode is virtual, so a subclass can override it while the other fields stay fixed.
        /// </summary>
        public virtual string CostCode { get; set; }
        public int ItemCount { get; set; }
    }

    public class JobLookupMicro
    {
        public string JobNo { get; set; }
        public string Details { get; set; }
    }

    /// <summary>
    /// Inherits every JobLookup field, so an instance can be passed wherever a JobLookup is
    /// expected.
    /// </summary>
    public class ValleyJobLookup : JobLookup
    {
        public string GL { get; set; }
        public string GLAcctKey { get; set; }
        public string Cost { get; set; }
    }
}
