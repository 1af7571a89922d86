/*
 * Stores a company's BOM settings flags as one SQLite row keyed by a string ID, plus the RowID and
 * IsDeleteRow sync fields.
 */
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class BOMSetup : ISyncEntity, IBusinessStringEntity
    {
        [PrimaryKey]
        public string ID { get; set; }
        public string CompanyCode { get; set; }

        public bool RequireBillRevisions { get; set; }

        public bool UseBillOptions { get; set; }

        public bool EnableAutogenLotSerial { get; set; }

        public long RowID { get; set; }
        public bool IsDeleteRow { get; set; }
        
    }
}
