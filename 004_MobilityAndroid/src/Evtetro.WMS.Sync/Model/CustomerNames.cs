namespace Evtetro.WMS.Sync.Model
{
    /// <summary>
    /// Adds no members, but as its own class it maps to its own SQLite table.
    /// </summary>
    public class CustomerNames : BusinessStringEntityBase
    {
        /// <summary>
        /// Default Constructor - do nothing
        /// </summary>
        public CustomerNames() { }
    }
}
