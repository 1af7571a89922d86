/*
 * Records a modification entry (ModId, name, description, program and key name) per company, with
 * its own auto-numbered ID separate from ModId.
 */
using SQLite;

namespace Evtetro.WMS.Sync.Model
{
    public class Modification : IBusinessEntity
    {
        public Modification() { }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int ModId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CompanyCode { get; set; }
        public string ProgramCode { get; set; }
        public string KeyName { get; set; }
    }
}
