using System.Threading.Tasks;

namespace Evtetro.WMS.Native
{
    /// <summary>
    /// Service for taking Screenshots.
    /// </summary>
	public interface IScreenshotManager
	{
        /// <summary>
        /// Captures the async.
        /// </summary>
        /// <returns>The async.</returns>
		Task<byte[]> CaptureAsync();
	}
}
