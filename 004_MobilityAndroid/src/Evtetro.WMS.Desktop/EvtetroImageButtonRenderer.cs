/*
 * Holds image-handling helpers for an image button. It picks a platform image loader by
 * ImageSource type and clamps requested sizes, falling back to 50 when no positive size is given.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AView = Android.Views.View;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WImage = Xamarin.Forms.Image;
using Microsoft.AppCenter.Crashes;

namespace Evtetro.WMS.Desktop
{
    public class EvtetroImageButtonRendererOrg
    {
        /// <summary>
        /// Returns the matching loader for URI, file or stream sources, and null for any other
        /// ImageSource type.
        /// </summary>
        static IImageSourceHandler GetHandler(ImageSource source)
        {
            IImageSourceHandler returnValue = null;
            if (source is UriImageSource)
            {
                returnValue = new ImageLoaderSourceHandler();
            }
            else if (source is FileImageSource)
            {
                returnValue = new FileImageSourceHandler();
            }
            else if (source is StreamImageSource)
            {
                returnValue = new StreamImagesourceHandler();
            }
            return returnValue;
        }

        /// <summary>
        /// A positive maxWidth caps the request, and a non-positive result becomes 50. For example,
        /// (200, 120) gives 120, (80) gives 80, and (0) or (-5) gives 50.
        /// </summary>
        private int GetWidth(int requestedWidth, int maxWidth = 0)
        {
            if (requestedWidth > maxWidth && maxWidth > 0)
                requestedWidth = maxWidth;
            if (requestedWidth > 0)
                return requestedWidth;
            return 50;
        }

        /// <summary>
        /// Works the same way as GetWidth: (300, 100) gives 100, and (0, 100) gives 50.
        /// </summary>
        private int GetHeight(int requestedHeight, int maxHeight = 0)
        {
            if (requestedHeight > maxHeight && maxHeight > 0)
                requestedHeight = maxHeight;
            if (requestedHeight > 0)
                return requestedHeight;
            return 50;
        }
    }
}
