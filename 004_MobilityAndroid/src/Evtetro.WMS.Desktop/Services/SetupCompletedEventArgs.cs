namespace Evtetro.WMS.Desktop.Services
{
    public partial class SetupCompletedEventArgs
    {
        /// <summary>
        /// True when the setup could not be retrieved.
        /// </summary>
        public bool HasError => !result;
    }
}
