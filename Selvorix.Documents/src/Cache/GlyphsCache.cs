namespace Selvorix.Documents.Cache
{
    using Selvorix.Documents.Fonts;

    /// <summary>
    /// The fonts of one document: the font sources and glyph faces loaded from its package,
    /// keyed by font part URI.
    /// </summary>
    internal class GlyphsCache : FontInfoCache
    {
    }
}
