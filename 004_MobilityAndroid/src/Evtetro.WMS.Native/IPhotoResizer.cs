namespace Evtetro.WMS.Native
{
	/// <summary>
	/// Service Interface for resizing images (primarily used for resizing images that have been returned from taking photos)
	/// </summary>
	public interface IPhotoResizer
	{
		// Resources
		// http://forums.xamarin.com/discussion/comment/56045/#Comment_56045

		/// <summary>
		/// Resizes the image.
		/// </summary>
		/// <returns>The image.</returns>
		/// <param name="imageData">Image data.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="quality">Quality.</param>
		byte[] ResizeImage(byte[] imageData, float width, float height, int quality);
	}
}
