// Stand-in for XLabs.Platform.Services.Media's camera (IMediaPicker): this device's camera "takes" the
// picture file named by the host setting "CameraPhoto" (Platform.DeviceHost.Settings); without one
// there is no photo, as when the user cancels.
using System.IO;
using System.Threading.Tasks;
using Platform;

namespace XLabs.Platform.Services.Media
{
	public class CameraMediaStorageOptions
	{
		public string Name { get; set; }
	}

	public class MediaFile
	{
		public MediaFile (string path, Stream source) { Path = path; Source = source; }
		public string Path { get; }
		public Stream Source { get; }
	}

	public interface IMediaPicker
	{
		Task<MediaFile> TakePhotoAsync (CameraMediaStorageOptions options);
	}

	public class MediaPicker : IMediaPicker
	{
		public Task<MediaFile> TakePhotoAsync (CameraMediaStorageOptions options)
		{
			if (!DeviceHost.Settings.TryGetValue ("CameraPhoto", out var file) || !File.Exists (file)) {
				DeviceHost.Print ("[camera] no photo taken");
				return Task.FromResult<MediaFile> (null);
			}
			DeviceHost.Print ("[camera] " + options?.Name + " <- " + file);
			return Task.FromResult (new MediaFile (file, new MemoryStream (File.ReadAllBytes (file))));
		}
	}
}
