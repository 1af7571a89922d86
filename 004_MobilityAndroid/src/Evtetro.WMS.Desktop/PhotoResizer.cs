/*
 * Decodes the image bytes and scales both sides by one ratio so the image fits the box. The result
 * is re-encoded as JPEG at the given quality.
 */
using System;
using System.IO;
using Android.Graphics;
using Evtetro.WMS.Native;

namespace Evtetro.WMS.Desktop
{
    /// <summary>
    /// Scales a photo down to fit width x height and encodes it as JPEG.
    /// </summary>
    public class PhotoResizer : IPhotoResizer
    {
        public byte[] ResizeImage(byte[] imageData, float width, float height, int quality)
        {
            Bitmap original = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
            // The ratio is capped at 1, so smaller photos keep their size; 4000x3000 into a
            // 1000x1000 box gives min(0.25, 0.333) = 0.25, which is 1000x750.
            float ratio = Math.Min(1f, Math.Min(width / original.Width, height / original.Height));
            Bitmap resized = Bitmap.CreateScaledBitmap(original, (int)(original.Width * ratio), (int)(original.Height * ratio), false);

            using (var stream = new MemoryStream())
            {
                resized.Compress(Bitmap.CompressFormat.Jpeg, quality, stream);
                return stream.ToArray();
            }
        }
    }
}
