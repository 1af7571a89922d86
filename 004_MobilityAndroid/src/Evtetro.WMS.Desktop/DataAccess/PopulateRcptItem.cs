namespace Evtetro.WMS.Desktop.DataAccess
{
    public class PopulateRcptItem : PopulateItem
    {
        /// <summary>
        /// Hides the base QtyRange with separate storage that starts at 0, not -1. Which one a
        /// write reaches depends on the reference type.
        /// </summary>
        public int QtyRange { get; set; }
    }
}
