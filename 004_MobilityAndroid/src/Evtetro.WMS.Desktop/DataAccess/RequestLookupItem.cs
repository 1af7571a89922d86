/*
 * Item lookup request made of the inherited PopulateItem criteria plus a transaction code.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class RequestLookupItem : PopulateItem
    {
        public int TransactionCode { get; set; }
    }
}
