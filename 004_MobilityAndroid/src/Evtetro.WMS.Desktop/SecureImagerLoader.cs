/*
 * Loads a bitmap for a SecuredUriImageSource by downloading its URI with an HttpClient that adds
 * fixed headers and accepts a certificate only when there are no SSL policy errors. The downloaded
 * bytes are decoded into a bitmap. An image wider or taller than 2048 pixels is passed through the
 * resolved IPhotoResizer and decoded again. Any other image source, or an empty download, returns
 * null.
 */
using Xamarin.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Threading;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using Android.Content;

namespace Evtetro.WMS.Desktop
{
    public class SecuredImageLoaderSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default(CancellationToken))
        {
            Bitmap bitmap = null;
            if (imagesource is SecuredUriImageSource secureimagesource && secureimagesource.UriImageSource.Uri != null)
            {
                var messageHandlerC = new SslHttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = (messageC, certificateC, chainC, sslPolicyErrorsC) =>
                    {
                        // This returns true only when SslPolicyErrors is None, so a name mismatch
                        // or a chain error rejects the request.
                        return sslPolicyErrorsC == System.Net.Security.SslPolicyErrors.None;
                    }
                };

                using (var client = new HttpClient(messageHandlerC))
                {
                    client.Timeout = System.TimeSpan.FromSeconds(60);
                    client.DefaultRequestHeaders.Add("Product", "Mobility");
                    client.DefaultRequestHeaders.Add("Bypass-Tunnel-Reminder", "Skip");
                    client.DefaultRequestHeaders.Add("X-OSVersion", DeviceHelper.PLATFORM.NullToEmptyString());


                    // GetByteArrayAsync throws on a non-success status or once the 60 second
                    // timeout passes, and nothing here catches that exception.
                    byte[] imagebytes = await client.GetByteArrayAsync(secureimagesource.UriImageSource.Uri).ConfigureAwait(true);

                    if (imagebytes != null && imagebytes.Length > 0)
                    {
                        bitmap = await BitmapFactory.DecodeByteArrayAsync(imagebytes, 0, imagebytes.Length).ConfigureAwait(true);

                        // Example: a 3000x1500 bitmap fails the width test, so the original
                        // downloaded bytes, not the bitmap, go to the resizer with 2048, 2048 and
                        // 75, and the result is decoded again.
                        if(bitmap.Width > 2048 || bitmap.Height > 2048)
                        {
                            bitmap.Dispose();
                            var imageResizer = XLabs.Ioc.Resolver.Resolve<Evtetro.WMS.Native.IPhotoResizer>();

                            if (imageResizer != null)
                            {
                                byte[] imgBytes = imageResizer.ResizeImage(imagebytes, 2048, 2048, 75);

                                bitmap = await BitmapFactory.DecodeByteArrayAsync(imgBytes, 0, imgBytes.Length).ConfigureAwait(true);
                            }

                        }

                    }
                    else
                    {
                        // Reassigning the parameter changes only the local variable, and bitmap
                        // stays null for the return.
                        imagesource = " ";
                        System.Console.WriteLine("no image source");
                    }

                    


                }

            }
            else
            {

                System.Console.WriteLine("no image source");

            }
            return bitmap;
        }
    }
}
