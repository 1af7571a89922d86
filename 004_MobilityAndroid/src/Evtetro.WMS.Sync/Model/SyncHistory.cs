/*
 * A SQLite row recording one sync per company and data set. ID auto-increments, and SyncDate is
 * stored as a long.
 */
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class SyncHistory
    {
        public SyncHistory() { }
        
        [PrimaryKey]
        [AutoIncrement]
        public int ID { get; set; }

        
        public string CompanyCode { get; set; }

        
        public long SyncDate { get; set; }

        
        public string DataSet { get; set; }

        
        public int SyncType { get; set; }

    }

}
