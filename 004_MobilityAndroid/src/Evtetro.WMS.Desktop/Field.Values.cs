namespace Evtetro.WMS.Desktop
{
    public partial class Field
    {
        /// <summary>
        /// The key the field's value is kept under: its name.
        /// </summary>
        public string ID => Name;

        /// <summary>
        /// The value the field held before the last entry.
        /// </summary>
        public string PreviousValue { get; set; }
    }
}
