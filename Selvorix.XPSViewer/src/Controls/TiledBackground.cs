using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Selvorix.XPSViewer.Controls
{
    /// <summary>
    /// Repeats an image over its whole area from the top left corner, as the Texture stretch of
    /// the appearance asks; a Silverlight ImageBrush can only stretch an image, not repeat it.
    /// Without an image it shows nothing.
    /// </summary>
    public class TiledBackground : Canvas
    {
        private BitmapSource source;

        public TiledBackground()
        {
            this.SizeChanged += (sender, e) => this.Tile();
        }

        /// <summary>
        /// Gets or sets the image that is repeated; null shows nothing.
        /// </summary>
        public BitmapSource Source
        {
            get { return this.source; }
            set
            {
                this.source = value;
                this.Tile();
            }
        }

        /// <summary>
        /// Lays one Image per tile over the current size, and clips the last row and column to it.
        /// </summary>
        private void Tile()
        {
            this.Children.Clear();
            this.Clip = new RectangleGeometry { Rect = new Rect(0, 0, this.ActualWidth, this.ActualHeight) };
            if (this.source == null || this.source.PixelWidth == 0 || this.source.PixelHeight == 0)
            {
                return;
            }

            for (double top = 0; top < this.ActualHeight; top += this.source.PixelHeight)
            {
                for (double left = 0; left < this.ActualWidth; left += this.source.PixelWidth)
                {
                    var tile = new Image { Source = this.source, Stretch = Stretch.None };
                    Canvas.SetLeft(tile, left);
                    Canvas.SetTop(tile, top);
                    this.Children.Add(tile);
                }
            }
        }
    }
}
