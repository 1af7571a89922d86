namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// A code with its description, as a row of a lookup list.
    /// </summary>
    public class Groupings<TKey, TValue>
    {
        /// <summary>
        /// Both values are set only here; the properties have no setters.
        /// </summary>
        public Groupings(TKey code, TValue description)
        {
            Code = code;
            Description = description;
        }

        public TKey Code { get; }

        public TValue Description { get; }
    }
}
