namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Interactivity;
    using System.Windows.Media;
    using Selvorix.Documents.Fonts;

    /// <summary>
    /// One page of an XPS document as Silverlight elements, built from the page markup by
    /// <see cref="IO.LoadFixedPageCompletedEventArgs.RenderFixedPage"/>. It maps the page text
    /// (<see cref="Text"/>) onto its glyph runs, for selection, search hits and annotations.
    /// </summary>
    public class FixedPage : Canvas, IDisposable
    {
        /// <summary>
        /// The content type of an image the page parser has already decoded: a little-endian
        /// width and height (4 bytes each), then 3 bytes (R, G, B) per pixel, row by row.
        /// </summary>
        public const string InlineImageType = ContentType.TypeWriteableBitmap;

        /// <summary>
        /// Identifies the NavigateUri attached property: the link target of a page element.
        /// </summary>
        public static readonly DependencyProperty NavigateUriProperty =
            DependencyProperty.RegisterAttached("NavigateUri", typeof(Uri), typeof(FixedPage), null);

        /// <summary>
        /// Identifies the ImageUri attached property: the image part an image brush shows.
        /// </summary>
        public static readonly DependencyProperty ImageUriProperty =
            DependencyProperty.RegisterAttached("ImageUri", typeof(Uri), typeof(FixedPage), null);

        /// <summary>
        /// Identifies the FontUri attached property: the font part a glyph run is drawn with.
        /// </summary>
        public static readonly DependencyProperty FontUriProperty =
            DependencyProperty.RegisterAttached("FontUri", typeof(Uri), typeof(FixedPage), null);

        /// <summary>
        /// Identifies the Text attached property: the text of a glyph run, where it differs from
        /// its UnicodeString.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached("Text", typeof(string), typeof(FixedPage), null);

        private string text;
        private bool isLoaded;
        private List<GlyphsText> glyphsTexts;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPage"/> class.
        /// </summary>
        public FixedPage()
        {
            // Subscribed first, so IsLoaded is already up to date in every other Loaded handler.
            this.Loaded += delegate { this.isLoaded = true; };
            this.Unloaded += delegate { this.isLoaded = false; };
        }

        /// <summary>
        /// Occurs when a link on the page is clicked.
        /// </summary>
        public event EventHandler<LinkClickEventArgs> LinkClick;

        /// <summary>
        /// Gets a value indicating whether the page is in the visual tree.
        /// </summary>
        public bool IsLoaded
        {
            get { return this.isLoaded; }
        }

        /// <summary>
        /// Gets the page number, from 1.
        /// </summary>
        public int PageNumber { get; internal set; }

        /// <summary>
        /// Gets the page part this page was built from.
        /// </summary>
        public PageContent PageContent { get; internal set; }

        /// <summary>
        /// Gets the position of the start of the page text.
        /// </summary>
        public TextPointer PageStart { get; internal set; }

        /// <summary>
        /// Gets the position of the end of the page text.
        /// </summary>
        public TextPointer PageEnd { get; internal set; }

        /// <summary>
        /// Gets the warnings raised while the page was built, or <see langword="null"/>.
        /// </summary>
        public WarningCollection Warnings { get; internal set; }

        /// <summary>
        /// Gets the text of the page: the text of its glyph runs in document order, as
        /// <see cref="PageText.Append"/> joins them. Setting it maps the runs onto it.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }

            internal set
            {
                this.text = value;

                // Mapped now, right after the page is built, so runs added later (such as the
                // copies an adorner draws) are never taken for page text.
                this.glyphsTexts = MapGlyphs();
            }
        }

        /// <summary>
        /// Gets the glyph runs of the page, in document order.
        /// </summary>
        public IEnumerable<Glyphs> AllGlyphs
        {
            get { return GlyphsTexts.Select(g => g.Glyphs); }
        }

        private List<GlyphsText> GlyphsTexts
        {
            get
            {
                if (this.glyphsTexts == null)
                {
                    this.glyphsTexts = MapGlyphs();
                }

                return this.glyphsTexts;
            }
        }

        /// <summary>
        /// Gets the link target of a page element.
        /// </summary>
        public static Uri GetNavigateUri(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return (Uri)element.GetValue(NavigateUriProperty);
        }

        /// <summary>
        /// Sets the link target of a page element.
        /// </summary>
        public static void SetNavigateUri(DependencyObject element, Uri value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.SetValue(NavigateUriProperty, value);
        }

        /// <summary>
        /// Gets the image part an image brush shows.
        /// </summary>
        public static Uri GetImageUri(ImageBrush brush)
        {
            if (brush == null)
            {
                throw new ArgumentNullException("brush");
            }

            return (Uri)brush.GetValue(ImageUriProperty);
        }

        /// <summary>
        /// Sets the image part an image brush shows.
        /// </summary>
        public static void SetImageUri(ImageBrush brush, Uri value)
        {
            if (brush == null)
            {
                throw new ArgumentNullException("brush");
            }

            brush.SetValue(ImageUriProperty, value);
        }

        /// <summary>
        /// Gets the font part a glyph run is drawn with.
        /// </summary>
        public static Uri GetFontUri(Glyphs glyphs)
        {
            if (glyphs == null)
            {
                throw new ArgumentNullException("glyphs");
            }

            return (Uri)glyphs.GetValue(FontUriProperty);
        }

        /// <summary>
        /// Sets the font part a glyph run is drawn with.
        /// </summary>
        public static void SetFontUri(Glyphs glyphs, Uri value)
        {
            if (glyphs == null)
            {
                throw new ArgumentNullException("glyphs");
            }

            glyphs.SetValue(FontUriProperty, value);
        }

        /// <summary>
        /// Gets the text of a glyph run where it differs from its UnicodeString, or
        /// <see langword="null"/>.
        /// </summary>
        public static string GetText(Glyphs glyphs)
        {
            if (glyphs == null)
            {
                throw new ArgumentNullException("glyphs");
            }

            return (string)glyphs.GetValue(TextProperty);
        }

        /// <summary>
        /// Sets the text of a glyph run where it differs from its UnicodeString.
        /// </summary>
        public static void SetText(Glyphs glyphs, string value)
        {
            if (glyphs == null)
            {
                throw new ArgumentNullException("glyphs");
            }

            glyphs.SetValue(TextProperty, value);
        }

        /// <summary>
        /// Returns the area of a glyph run that a text range covers, in page coordinates.
        /// </summary>
        /// <param name="glyphs">A glyph run of this page.</param>
        /// <param name="range">The text range.</param>
        /// <returns>The covered area, or <see cref="Rect.Empty"/> when the range misses the run.</returns>
        public Rect Intersect(Glyphs glyphs, TextRange range)
        {
            if (glyphs == null)
            {
                throw new ArgumentNullException("glyphs");
            }

            GlyphsText run = GlyphsTexts.FirstOrDefault(g => g.Glyphs == glyphs);
            if (run == null || run.Length == 0 || range == null || range.IsEmpty)
            {
                return Rect.Empty;
            }

            TextPointer start = TextPointer.Max(range.Min, new TextPointer(PageNumber, run.Start));
            TextPointer end = TextPointer.Min(range.Max, new TextPointer(PageNumber, run.Start + run.Length));
            if (start >= end)
            {
                return Rect.Empty;
            }

            return run.GetBounds(start.TextIndex - run.Start, end.TextIndex - run.Start, this);
        }

        /// <summary>
        /// Returns where a character of the page text is drawn: the top left corner of its cell,
        /// in page coordinates.
        /// </summary>
        /// <param name="textIndex">The index into <see cref="Text"/>.</param>
        public Point GetPointFromTextIndex(int textIndex)
        {
            // The run holding the index, or else the first one after it.
            GlyphsText run = GlyphsTexts.FirstOrDefault(g => g.Length > 0 && textIndex < g.Start + g.Length);
            if (run == null)
            {
                run = GlyphsTexts.LastOrDefault(g => g.Length > 0);
            }

            if (run == null)
            {
                return new Point();
            }

            int index = Math.Max(0, Math.Min(run.Length, textIndex - run.Start));
            Rect bounds = run.GetBounds(index, index, this);
            return new Point(bounds.Left, bounds.Top);
        }

        /// <summary>
        /// Returns the position in the page text nearest to a point.
        /// </summary>
        /// <param name="point">The point, in page coordinates.</param>
        public TextPointer GetPositionFromPoint(Point point)
        {
            GlyphsText nearest = null;
            double nearestDistance = double.MaxValue;

            foreach (GlyphsText run in GlyphsTexts)
            {
                if (run.Length == 0)
                {
                    continue;
                }

                double distance = Distance(run.GetBounds(0, run.Length, this), point);
                if (distance < nearestDistance)
                {
                    nearest = run;
                    nearestDistance = distance;
                }
            }

            if (nearest == null)
            {
                return new TextPointer(PageNumber, 0);
            }

            // The caret position (between two characters) nearest to the point.
            int nearestIndex = 0;
            nearestDistance = double.MaxValue;
            for (int index = 0; index <= nearest.Length; index++)
            {
                double distance = Distance(nearest.GetBounds(index, index, this), point);
                if (distance < nearestDistance)
                {
                    nearestIndex = index;
                    nearestDistance = distance;
                }
            }

            return new TextPointer(PageNumber, nearest.Start + nearestIndex);
        }

        /// <summary>
        /// Detaches the behaviours of the page elements and releases the elements.
        /// </summary>
        public void Dispose()
        {
            // The page parser attaches behaviours to links and to paths filled with an image.
            foreach (FrameworkElement element in LogicalDescendants(this).OfType<FrameworkElement>())
            {
                System.Windows.Shapes.Path path = element as System.Windows.Shapes.Path;
                if (GetNavigateUri(element) != null || (path != null && path.Fill is ImageBrush))
                {
                    Interaction.GetBehaviors(element).Clear();
                }
            }

            this.Children.Clear();
            this.glyphsTexts = new List<GlyphsText>();
            this.LinkClick = null;
        }

        /// <summary>
        /// Raises <see cref="LinkClick"/> for a clicked link.
        /// </summary>
        /// <param name="navigateUri">The link target.</param>
        internal void OnLinkClick(Uri navigateUri)
        {
            EventHandler<LinkClickEventArgs> handler = this.LinkClick;
            if (handler != null)
            {
                handler(this, new LinkClickEventArgs { NavigateUri = navigateUri });
            }
        }

        /// <summary>
        /// Returns the text a glyph run adds to the page text.
        /// </summary>
        internal static string GetGlyphsText(Glyphs glyphs)
        {
            return GetText(glyphs) ?? PageText.Decode(glyphs.UnicodeString);
        }

        private static double Distance(Rect rect, Point point)
        {
            double dx = Math.Max(0, Math.Max(rect.Left - point.X, point.X - rect.Right));
            double dy = Math.Max(0, Math.Max(rect.Top - point.Y, point.Y - rect.Bottom));
            return Math.Sqrt(dx * dx + dy * dy);
        }

        private static IEnumerable<UIElement> LogicalDescendants(Panel panel)
        {
            foreach (UIElement child in panel.Children)
            {
                yield return child;

                Panel childPanel = child as Panel;
                if (childPanel != null)
                {
                    foreach (UIElement descendant in LogicalDescendants(childPanel))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        private List<GlyphsText> MapGlyphs()
        {
            List<GlyphsText> runs = new List<GlyphsText>();
            StringBuilder pageText = new StringBuilder();
            double lastOriginY = double.NaN;

            foreach (Glyphs glyphs in LogicalDescendants(this).OfType<Glyphs>())
            {
                string glyphsText = GetGlyphsText(glyphs) ?? string.Empty;
                int start = PageText.Append(pageText, glyphsText, glyphs.OriginY, ref lastOriginY);
                runs.Add(new GlyphsText(glyphs, start, glyphsText));
            }

            return runs;
        }

        /// <summary>
        /// A glyph run and where its text lies in the page text.
        /// </summary>
        private class GlyphsText
        {
            // Assumed when the run has no font metrics: ascent and descent, in ems, and the
            // advance of a character.
            private const double DefaultAscent = 0.9;
            private const double DefaultDescent = 0.25;
            private const double DefaultAdvance = 0.5;

            private double[] offsets;
            private double top;
            private double bottom;

            public GlyphsText(Glyphs glyphs, int start, string text)
            {
                this.Glyphs = glyphs;
                this.Start = start;
                this.Text = text;
            }

            public Glyphs Glyphs { get; private set; }

            public int Start { get; private set; }

            public string Text { get; private set; }

            public int Length
            {
                get { return this.Text.Length; }
            }

            /// <summary>
            /// Returns the cells of the characters from <paramref name="first"/> up to
            /// <paramref name="last"/> (exclusive) in the coordinates of <paramref name="page"/>;
            /// for equal indices, the caret line at that position.
            /// </summary>
            public Rect GetBounds(int first, int last, FixedPage page)
            {
                Measure();

                double left = this.Glyphs.OriginX + this.offsets[Math.Max(0, Math.Min(this.Length, first))];
                double right = this.Glyphs.OriginX + this.offsets[Math.Max(0, Math.Min(this.Length, last))];

                Point[] corners =
                {
                    new Point(left, this.top), new Point(right, this.top),
                    new Point(left, this.bottom), new Point(right, this.bottom)
                };

                // The XPS layout uses render transforms only, each about the element's origin.
                for (UIElement element = this.Glyphs; element != null && element != page; element = VisualParent(element))
                {
                    Transform transform = element.RenderTransform;
                    if (transform != null)
                    {
                        for (int i = 0; i < corners.Length; i++)
                        {
                            corners[i] = transform.Transform(corners[i]);
                        }
                    }
                }

                double x1 = corners.Min(c => c.X);
                double y1 = corners.Min(c => c.Y);
                return new Rect(x1, y1, corners.Max(c => c.X) - x1, corners.Max(c => c.Y) - y1);
            }

            private static UIElement VisualParent(UIElement element)
            {
                FrameworkElement frameworkElement = element as FrameworkElement;
                return frameworkElement != null ? frameworkElement.Parent as UIElement : null;
            }

            /// <summary>
            /// Works out the advance of each character and the height of the run, once.
            /// </summary>
            private void Measure()
            {
                if (this.offsets != null)
                {
                    return;
                }

                double emSize = this.Glyphs.FontRenderingEmSize;
                double ascent = DefaultAscent;
                double descent = DefaultDescent;
                double[] advances = null;

                // The run's typeface, when its font came from the package, gives the advances the
                // markup leaves out.
                GlyphRun glyphRun = GlyphHelper.GetGlyphRun(this.Glyphs);
                try
                {
                    if (glyphRun == null && GlyphHelper.RebuildGlyphRun(this.Glyphs, null))
                    {
                        glyphRun = GlyphHelper.GetGlyphRun(this.Glyphs);
                    }
                }
                catch (Exception)
                {
                    // A font whose tables can't be read leaves the run to the markup's advances.
                    glyphRun = null;
                }

                if (glyphRun != null)
                {
                    advances = glyphRun.AdvanceWidths;
                    ascent = glyphRun.GlyphTypeface.Ascender;
                    // Fonts give the descent with either sign.
                    descent = Math.Abs(glyphRun.GlyphTypeface.Descender);
                }
                else
                {
                    advances = ParserHelper.ParseIndices(this.Glyphs)
                        .Select(index => index.Advance ?? DefaultAdvance)
                        .ToArray();
                }

                this.offsets = new double[this.Length + 1];
                for (int i = 0; i < this.Length; i++)
                {
                    double advance = i < advances.Length ? advances[i] : DefaultAdvance;
                    this.offsets[i + 1] = this.offsets[i] + advance * emSize;
                }

                this.top = this.Glyphs.OriginY - ascent * emSize;
                this.bottom = this.Glyphs.OriginY + descent * emSize;
            }
        }
    }
}
