/*
 * Holds a count for one user and company, tagged with an integer transaction code.
 */
namespace Evtetro.WMS.Sync.Model
{
    public class EnterpriseQueue 
    {
        public EnterpriseQueue()
        {

        }

        public string UserId { get; set; }
        public string CompanyCode { get; set; }
        public int Count { get; set; }
        public int TransactionCode { get; set; }        
    }
}
