namespace Selvorix.Documents.Search
{
    using System;

    /// <summary>
    /// Represents a result of matching a search expression in the document.
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResult"/> class.
        /// </summary>
        /// <param name="range">The range in the document that matches to the search expression.</param>
        /// <param name="value">The matches character sequence.</param>
        /// <exception cref="ArgumentNullException"><paramref name="range"/> or <paramref name="value"/> are <see langword="null"/>.</exception>
        public SearchResult(TextRange range, string value)
        {
            // Both arguments are required, so Range and Value are never null on a constructed
            // result.
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            this.Range = range;
            this.Value = value;
        }

        /// <summary>
        /// Gets the range in the document which matches to the search expression.
        /// </summary>
        public TextRange Range { get; private set; }

        /// <summary>
        /// Gets the matched character sequence.
        /// </summary>
        public string Value { get; private set; }
    }
}
