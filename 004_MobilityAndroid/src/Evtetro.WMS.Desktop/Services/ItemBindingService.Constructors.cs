namespace Evtetro.WMS.Desktop.Services
{
    public partial class ItemBindingService
    {
        /// <summary>
        /// Item lookup over all warehouses.
        /// </summary>
        public ItemBindingService(string filter)
            : this(filter, string.Empty)
        {
        }
    }
}
