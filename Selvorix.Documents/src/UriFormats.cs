namespace Selvorix.Documents
{
    /// <summary>
    /// Formats of the URIs this library builds.
    /// </summary>
    internal static class UriFormats
    {
        /// <summary>
        /// The URI of an installed system typeface: {0} is the font file name (the URI's host),
        /// {1} its version.
        /// </summary>
        internal const string SystemTypeface = "pack://{0}/?version={1}";
    }
}
