namespace Selvorix.Documents
{
    using System;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Media;

    /// <summary>
    /// Provides methods for <see cref="FixedPage"/>.
    /// </summary>
    public static class FixedPageExtensions
    {
        /// <summary>
        /// Creates a <see cref="WriteableBitmap"/> to display the <see cref="FixedPage"/>
        /// within the specified size limits.
        /// </summary>
        /// <param name="fixedPage">The <see cref="FixedPage"/> object.</param>
        /// <param name="maxSize">The size limits.</param>
        /// <returns>The <see cref="WriteableBitmap"/> object containing the fixed page.</returns>
        public static WriteableBitmap CreateBitmap(this FixedPage fixedPage, Size maxSize)
        {
            if (fixedPage == null)
            {
                throw new ArgumentNullException("fixedPage");
            }

            // The smaller of the two ratios keeps the aspect ratio and fits both limits; an 800 by
            // 1000 page in 200 by 200 gives 0.2, a 160 by 200 bitmap.
            var ratio1 = maxSize.Width / fixedPage.Width;
            var ratio2 = maxSize.Height / fixedPage.Height;
            var ratio = Math.Min(ratio1, ratio2);

            // Pixel sizes are truncated toward zero, not rounded.
            var temp = new WriteableBitmap((int)(fixedPage.Width * ratio), (int)(fixedPage.Height * ratio));
            if (fixedPage != null)
            {
                temp.Render(fixedPage, new ScaleTransform
                {
                    ScaleX = ratio,
                    ScaleY = ratio
                });
            }

            temp.Invalidate();

            // Pixels are copied into a second bitmap of the same size, and the copy is returned.
            var bitmap = new WriteableBitmap(temp.PixelWidth, temp.PixelHeight);
            for (int i = 0; i < temp.Pixels.Length; i++)
            {
                bitmap.Pixels[i] = temp.Pixels[i];
            }

            bitmap.Invalidate();
            return bitmap;
        }
    }
}
