namespace Selvorix.Documents.Fonts
{
    using System.Windows;

    /// <summary>
    /// One positioned run of text in a single typeface and em size.
    /// </summary>
    public class GlyphRun
    {
        internal GlyphRun()
        {
        }

        /// <summary>
        /// Indexed in step with GlyphIndices, one entry per glyph.
        /// </summary>
        public double[] AdvanceWidths { get; internal set; }

        public Rect Bounds { get; internal set; }

        public char[] Characters { get; internal set; }

        /// <summary>
        /// Ratio of the run's bounds width to the width of its Glyphs element (above 1 when the
        /// run is scaled up on its way to the target element).
        /// </summary>
        public double EmScale { get; internal set; }

        public double FontRenderingEmSize { get; internal set; }

        public ushort[] GlyphIndices { get; internal set; }

        public GlyphTypeface GlyphTypeface { get; internal set; }

        internal double StartPosition { get; set; }
    }
}
