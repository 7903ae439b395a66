namespace Selvorix.Documents.Fonts
{
    /// <summary>
    /// Reperesents the supported file types of fonts.
    /// </summary>
    public enum FontType
    {
        /// <summary>
        /// The font is a TrueType Font (.ttf).
        /// </summary>
        TrueType = 0,

        /// <summary>
        /// The font is a TrueType Font Collection (.ttc). A collection may contain fonts with different faces, such as normal,
        /// bold, italic, etc.
        /// </summary>
        TrueTypeCollection = 1,

        /// <summary>
        /// The font is a PostScript Font (.pfb).
        /// </summary>
        PostScript = 2
    }
}
