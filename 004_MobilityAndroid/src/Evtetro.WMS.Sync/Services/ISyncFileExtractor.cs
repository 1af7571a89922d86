/*
 * An empty class with only a parameterless constructor and no state or behaviour.
 */
namespace Evtetro.WMS.Sync.Services
{
    public class ISyncFileExtractor
    {
        public ISyncFileExtractor()
        {
        }
    }
}
