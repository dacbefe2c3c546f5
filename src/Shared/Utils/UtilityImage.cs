/*
 * Turns base64 text into an image source, decoding it anew whenever the stream is requested.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace galtatix.Shared.Utils
{
    public static class UtilityImage
    {
        public static ImageSource StringToImageSource(string image)
        {
            return ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(image)));
        }
    }
}
