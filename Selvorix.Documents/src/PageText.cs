namespace Selvorix.Documents
{
    using System.Text;
    using Selvorix.Documents.Fonts;

    /// <summary>
    /// How the text of a page is put together from its glyph runs. The page parser builds
    /// <see cref="PageContent.Text"/> with it, and <see cref="FixedPage"/> maps its glyph runs
    /// onto that text with it, so both agree on every index.
    /// </summary>
    internal static class PageText
    {
        /// <summary>
        /// What separates the text of two glyph runs on different lines.
        /// </summary>
        private const char LineSeparator = '\n';

        /// <summary>
        /// Returns the text of a glyph run's UnicodeString.
        /// </summary>
        internal static string Decode(string unicodeString)
        {
            return GlyphHelper.DecodeIndicString(unicodeString);
        }

        /// <summary>
        /// Appends the text of one glyph run to the page text. Runs on different lines (another
        /// OriginY) are separated by a line break, runs on the same line by a space unless one
        /// of them already has whitespace there. Runs without text add nothing.
        /// </summary>
        /// <param name="pageText">The page text so far.</param>
        /// <param name="glyphsText">The text of the run.</param>
        /// <param name="originY">The OriginY of the run.</param>
        /// <param name="lastOriginY">The OriginY of the previous run with text; updated.</param>
        /// <returns>The index the run's text starts at.</returns>
        internal static int Append(StringBuilder pageText, string glyphsText, double originY, ref double lastOriginY)
        {
            if (string.IsNullOrEmpty(glyphsText))
            {
                return pageText.Length;
            }

            if (pageText.Length > 0)
            {
                if (originY != lastOriginY)
                {
                    pageText.Append(LineSeparator);
                }
                else if (!char.IsWhiteSpace(pageText[pageText.Length - 1]) && !char.IsWhiteSpace(glyphsText[0]))
                {
                    pageText.Append(' ');
                }
            }

            lastOriginY = originY;
            int start = pageText.Length;
            pageText.Append(glyphsText);
            return start;
        }
    }
}
