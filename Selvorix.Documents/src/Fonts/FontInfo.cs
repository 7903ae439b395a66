namespace Selvorix.Documents.Fonts
{
    using System.IO;

    /// <summary>
    /// Represents information about a font.
    /// </summary>
    public class FontInfo
    {
        /// <summary>
        /// Instances come only from within the library, through font parsing.
        /// </summary>
        internal FontInfo()
        {
        }

        /// <summary>
        /// Gets the type of the font.
        /// </summary>
        /// <value>The type of the font.</value>
        public FontType FontType { get; internal set; }

        /// <summary>
        /// Gets the number of the fonts with the same name.
        /// </summary>
        /// <value>The number of the fonts with the same name.</value>
        public int FontCount { get; internal set; }

        /// <summary>
        /// Gets or sets the stream associated with the font.
        /// </summary>
        /// <value>The associated stream.</value>
        internal Stream FontStream { get; set; }

        /// <summary>
        /// Keeps the stream the font was parsed from, which the face and source parsers read.
        /// </summary>
        /// <param name="fontStream">The readable, seekable font stream.</param>
        internal void Initialize(Stream fontStream)
        {
            this.FontStream = fontStream;
        }
    }
}
