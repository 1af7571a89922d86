/*
 * Holds one job's number, description and type as a business entity row.
 */
namespace Evtetro.WMS.Sync.Model
{
	public class JobMaster: BusinessStringEntityBase
	{
		public JobMaster ()
		{
		}
		public string JobNo{ get; set; }
		public string JobDescription{ get; set; }
		public string JobType{ get; set; }
	}
}
