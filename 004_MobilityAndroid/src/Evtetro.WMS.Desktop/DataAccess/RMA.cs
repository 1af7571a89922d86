/*
 * RMA header. RMADate and ExpireDate are plain strings, so no date parsing or checking happens
 * here.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class RMA
    {
        public string RMANo { get; set; }
        public string RMADate { get; set; }
        public string ARDivisionNo { get; set; }
        public string CustomerNo { get; set; }
        public string RMAStatus { get; set; }
        public string ExpireDate { get; set; }
    }
}
