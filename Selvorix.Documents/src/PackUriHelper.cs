namespace Selvorix.Documents
{
    /// <summary>
    /// URI forms that name fonts outside the document package.
    /// </summary>
    public static class PackUriHelper
    {
        /// <summary>
        /// The suffix of the first segment of a Silverlight resource URI
        /// ("/Assembly;component/path"), which <see cref="System.Windows.Documents.Glyphs.FontUri"/>
        /// resolves by itself.
        /// </summary>
        public static readonly string ComponentExtension = ";component";

        /// <summary>
        /// The scheme of the URIs that name an installed system typeface (see
        /// <see cref="Fonts.GlyphTypefaceInfo.Uri"/>).
        /// </summary>
        public static readonly string UriSchemePack = "pack";
    }
}
