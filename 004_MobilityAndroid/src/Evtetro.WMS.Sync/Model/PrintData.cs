/*
 * Stores one print request row with an auto-incremented integer key, URL text, entity text and the
 * entity's type name.
 */
using System.Xml.Serialization;
using SQLite;
using Evtetro.WMS.Sync.Helpers;


namespace Evtetro.WMS.Sync.Model
{
    public class PrintData
    {
        [PrimaryKeyAttribute, AutoIncrementAttribute]
        public int ID { get; set; }

        public string UrlData { get; set; }
        public string EntityData { get; set; }
        public string EntityType { get; set; }
    }
}
