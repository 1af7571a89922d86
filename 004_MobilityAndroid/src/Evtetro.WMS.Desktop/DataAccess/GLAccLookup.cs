/*
 * Holds a general ledger account's key, raw account text and description.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class GLAccLookup
    {
        public virtual string AccountKey { get; set; }
        public virtual string RawAccount { get; set; }
        public virtual string AccountDesc { get; set; }
    }
}
