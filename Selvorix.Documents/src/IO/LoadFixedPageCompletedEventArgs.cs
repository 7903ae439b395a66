/*
 * Carries the result of loading one fixed page and turns it into a FixedPage when asked.
 * RenderFixedPage parses the page XAML, sets the page number, text and text pointers, and decodes
 * the package images once into _bitmaps. It then walks every descendant to attach fonts and image
 * sources, using the owning document's font and image caches. It must run on the UI thread, and
 * any failure other than XpsClientException is wrapped in one.
 */
namespace Selvorix.Documents.IO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.IO;
    using System.Windows.Resources;
    using Selvorix.Documents.Fonts;
    using Panel = System.Windows.Controls.Panel;
    using GlyphTypeface = Selvorix.Documents.Fonts.GlyphTypeface;
    using TextPointer = Selvorix.Documents.TextPointer;

    /// <summary>
    /// Provides data for <see cref="DocumentPaginator.LoadFixedPageCompleted"/> event.
    /// </summary>
    public class LoadFixedPageCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Lays a two-line bold, semi-transparent gray TextBlock across the page diagonal. It is
        /// rotated to the angle of the diagonal and scaled so that its own diagonal matches 70% of
        /// the page diagonal; for an 800x600 panel, w=560 and h=420 give a 700 target. Hit testing
        /// is off so the overlay takes no input.
        /// </summary>
        private static void AddWatermark(Panel panel)
        {
            var tb = new TextBlock();
            tb.Inlines.Add(new Run { Text = "Evaluation" });
            tb.Inlines.Add(new LineBreak());
            tb.Inlines.Add(new Run { Text = "Only", FontSize = 5 });
            tb.FontSize = 14;
            tb.FontFamily = new System.Windows.Media.FontFamily("Tahoma, DejaVu Sans");
            tb.FontWeight = FontWeights.Bold;
            tb.IsHitTestVisible = false;
            var w = panel.Width * 0.7;
            var h = panel.Height * 0.7;
            var w1 = tb.ActualWidth;
            var h1 = tb.ActualHeight;
            var ratio = Math.Sqrt(w * w + h * h) / Math.Sqrt(w1 * w1 + h1 * h1);
            var cx = w1 / 2;
            var cy = h1 / 2;
            var tg = new TransformGroup();
            // The negative angle turns the text counter-clockwise so it rises from lower left to
            // upper right; for 800x600 it is -atan(600/800), about -36.87 degrees. Both transforms
            // use the text's center as their origin.
            tg.Children.Add(new RotateTransform { Angle = -180 / Math.PI * Math.Atan(panel.Height / panel.Width), CenterX = cx, CenterY = cy });
            tg.Children.Add(new ScaleTransform { ScaleX = ratio, ScaleY = ratio, CenterX = cx, CenterY = cy });
            tb.RenderTransform = tg;
            tb.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0x50, 0x80, 0x80, 0x80));
            // The position is computed from the untransformed size, and because the transforms
            // pivot on the center, the rotated and scaled text stays centered on the panel.
            Canvas.SetLeft(tb, (panel.Width - tb.ActualWidth) / 2);
            Canvas.SetTop(tb, (panel.Height - tb.ActualHeight) / 2);
            panel.Children.Add(tb);
        }

        private PackageReaderResult _result;
        private LoadFixedPageSettings _settings;
        private Dictionary<Uri, BitmapSource> _bitmaps;

        internal LoadFixedPageCompletedEventArgs(Exception error, bool cancelled, PageContent pageContent, PackageReaderResult result, LoadFixedPageSettings settings, object userState)
            : base(error, cancelled, userState)
        {
            this.PageContent = pageContent;
            _result = result;
            _settings = settings;
        }

        /// <summary>
        /// Gets the page content object.
        /// </summary>
        public PageContent PageContent { get; private set; }

        /// <summary>
        /// Renders a <see cref="T:FixedPage"/> object.
        /// </summary>
        /// <returns>The <see cref="FixedPage"/> object.</returns>
        public FixedPage RenderFixedPage()
        {
            // This runs before the try block, so an error or cancellation from the load surfaces
            // as thrown by AsyncCompletedEventArgs and is not wrapped.
            this.RaiseExceptionIfNecessary();

            UISynchronizationContext.Current.EnsureUIThread();

            try
            {
                var page = (FixedPage)XamlReader.Load(_result.Xaml);
                page.PageNumber = this.PageContent.PageNumber;
                page.Text = this.PageContent.Text;
                // The pointers span offsets 0 to Text.Length on this page; a 120-character page
                // gives 0 and 120.
                page.PageStart = new TextPointer(page.PageNumber, 0);
                page.PageEnd = new TextPointer(page.PageNumber, page.Text.Length);
                page.PageContent = this.PageContent;

                // Load images

                if (_result.Images != null && _bitmaps == null)
                {
                    // Images are decoded only on the first render. Later calls on the same
                    // instance reuse _bitmaps, and any image that failed to decode is simply
                    // absent from it.
                    _bitmaps = new Dictionary<Uri, BitmapSource>();

                    foreach (var kvp in _result.Images)
                    {
                        var uri = kvp.Key;
                        try
                        {
                            // Each image stream is disposed once its bitmap is built, so it can be
                            // read only once, which is why decoding is not repeated.
                            using (var stream = kvp.Value.Stream)
                            {
                                _bitmaps[uri] = ParserHelper.CreateBitmap(kvp.Value);
                            }
                        }
                        catch (Exception)
                        {
                            const int number = 301;
                            const WarningLevel level = WarningLevel.Severe;
                            const string source = "LoadFixedPageCompletedEventArgs.RenderFixedPage";
                            var text = string.Format(Resources.FailedToCreateImage, uri);
                            // A failed image does not abort the page: warning 301 at Severe level
                            // goes through the load settings, and only if EmitWarning returns true
                            // is it recorded in page.Warnings, which is created on first use.
                            if (Warning.EmitWarning(number, text, level, source, _settings))
                            {
                                if (page.Warnings == null)
                                {
                                    page.Warnings = new WarningCollection();
                                }
                                page.Warnings.Add(new Warning { Number = number, Level = level, Source = source, Text = text });
                            }
                        }
                    }
                }

                // Apply fonts and images to the page elements
                foreach (var child in page.Descendants())
                {
                    // Only Glyphs, Canvas and Path take resources here: Glyphs get fonts, a Canvas
                    // its opacity-mask image, and a Path its fill and opacity-mask images. Other
                    // elements are left as loaded.
                    var glyphsElement = child as Glyphs;
                    if (glyphsElement != null)
                    {
                        LoadFontSource(glyphsElement);
                        continue;
                    }

                    var canvasElement = child as System.Windows.Controls.Canvas;
                    if (canvasElement != null)
                    {
                        LoadImageSource(canvasElement.OpacityMask as ImageBrush);
                        continue;
                    }

                    var pathElement = child as System.Windows.Shapes.Path;
                    if (pathElement != null)
                    {
                        LoadImageSource(pathElement.Fill as ImageBrush);
                        LoadImageSource(pathElement.OpacityMask as ImageBrush);
                    }
                }

                if (!Selvorix.Documents.License.IsValid)
                    AddWatermark(page);

                // Commit is called once, after the walk has finished adding bitmaps through
                // AddToMemory.
                this.PageContent.Owner.GetImageCache().Commit();

                return page;
            }
            catch (XpsClientException)
            {
                // Don't wrap already wrapped exceptions
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure, including a XAML parse error, becomes an XpsClientException
                // with the original as its inner exception.
                throw new XpsClientException(Resources.InternalError, exception);
            }
        }

        /// <summary>
        /// System typeface URIs are resolved through GlyphTypefaceInfo and never use the document's
        /// font cache. Component URIs are assigned to FontUri, and other URIs take their FontSource
        /// from the cache. For both non-system kinds, a cached face is applied too, and a missing
        /// entry leaves the glyphs unchanged.
        /// </summary>
        private void LoadFontSource(Glyphs glyphs)
        {
            var uri = FixedPage.GetFontUri(glyphs);
            if (uri != null)
            {
                if (UriHelper.IsSystemTypefaceUri(uri))
                {
                    GlyphTypefaceInfo info;
                    if (GlyphTypefaceInfo.TryGetTypeface(uri, out info))
                    {
                        glyphs.FontSource = info.CreateFontSource();
                    }
                }
                else
                {
                    var document = this.PageContent.Owner;
                    var fontCache = document.GetFontCache();

                    if (UriHelper.IsComponentUri(uri))
                    {
                        glyphs.FontUri = uri;
                    }
                    else
                    {
                        FontSource fontSource;
                        if (fontCache.TryGetFontSource(uri, out fontSource))
                        {
                            glyphs.FontSource = fontSource;
                        }
                    }
                    
                    GlyphTypeface face;
                    if (fontCache.TryGetFontFace(uri, out face))
                    {
                        GlyphHelper.SetGlyphTypeface(glyphs, face);
                    }
                }
            }
        }

        private void LoadImageSource(ImageBrush imageBrush)
        {
            if (imageBrush == null)
            {
                return;
            }

            var uri = FixedPage.GetImageUri(imageBrush);
            // Do not change an image source, if it is set in code
            if (uri != null && imageBrush.ImageSource == null)
            {
                // The document-wide cache is checked first. A bitmap found only in this page's
                // _bitmaps is used and also added to memory, so later pages that use the same URI
                // find it in the cache.
                var imageCache = this.PageContent.Owner.GetImageCache();
                BitmapSource bitmap;
                if (imageCache.TryGetValue(uri, out bitmap))
                {
                    imageBrush.ImageSource = bitmap;
                }
                else if (_bitmaps != null && _bitmaps.TryGetValue(uri, out bitmap))
                {
                    imageBrush.ImageSource = bitmap;
                    imageCache.AddToMemory(uri, bitmap);
                }
            }
        }
    }
}
