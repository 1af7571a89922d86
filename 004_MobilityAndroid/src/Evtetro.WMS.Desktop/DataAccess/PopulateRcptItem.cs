/*
 * Item line whose QtyRange has separate storage, starting at 0, not -1.
 */
namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateRcptItem : PopulateItem
    {
        public override int QtyRange { get; set; }
    }
}
