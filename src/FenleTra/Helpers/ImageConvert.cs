using System;
using System.IO;
using Xamarin.Forms;

namespace FenleTra.Helpers
{
    public static class ImageConvert
    {
        /// <summary>Makes the image that the pages bind from a base64 string; none for an empty one.</summary>
        public static ImageSource ConvertToBase(string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return null;
            var bytes = Convert.FromBase64String(base64);
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }
    }
}
