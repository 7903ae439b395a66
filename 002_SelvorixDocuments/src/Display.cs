namespace Selvorix.Documents
{
    /// <summary>
    /// Formats of the URIs this library builds.
    /// </summary>
    internal static class Display
    {
        /// <summary>
        /// The URI of an installed system typeface: {0} is the font file name (the URI's host),
        /// {1} its version.
        /// </summary>
        internal const string systemTypefaceFormat = "pack://{0}/?version={1}";
    }
}
