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

        public double FontRenderingEmSize { get; internal set; }

        public ushort[] GlyphIndices { get; internal set; }

        public GlyphTypeface GlyphTypeface { get; internal set; }

        internal double StartPosition { get; set; }
    }
}
