namespace Selvorix.Documents.Fonts
{
    /// <summary>
    /// Represents a point containing glyph bitmap information.
    /// </summary>
    /// <remarks>
    /// Additional implementation-only information may be stored in this
    /// structure for derived font engine classes.
    /// </remarks>
    public struct GlyphIndexPoint
    {
        /// <summary>
        /// Gets or internally sets a value representing the index of the bitmap for the associated glyph.
        /// </summary>
        public ushort? GlyphIndex { get; internal set; }

        /// <summary>
        /// Gets or internally sets the cumulative advance of the bitmap for the associated glyph.
        /// </summary>
        public double? Advance { get; internal set; }
    }
}
