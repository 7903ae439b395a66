namespace Selvorix.Documents.Search
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Implements the <see cref="ISearchProvider.SearchText"/> method using a regular expression.
    /// </summary>
    public class RegexSearchProvider : ISearchProvider
    {
        private RegexOptions regexOptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegexSearchProvider"/> class.
        /// </summary>
        public RegexSearchProvider()
        {
            this.Options = RegexOptions.None;
        }

        /// <summary>
        /// Gets or sets the regular expression options.
        /// </summary>
        public RegexOptions Options
        {
            get { return this.regexOptions; }
            set { this.regexOptions = value; }
        }

        /// <summary>
        /// Provides the implementation of the <see cref="ISearchProvider.SearchText"/> method.
        /// </summary>
        /// <param name="text">The text to search.</param>
        /// <param name="textToSearch">The text to search for.</param>
        /// <returns>Returns an enumerator over the search matches.</returns>
        public IEnumerable<SearchMatch> SearchText(string text, string textToSearch)
        {
            // The search text is used as a regex pattern, not escaped, so metacharacters take
            // effect and an invalid pattern throws ArgumentException once enumeration starts,
            // since this method is an iterator.
            MatchCollection mc = Regex.Matches(text, textToSearch, this.Options);
            foreach (Match m in mc)
            {
                // Index and length are character offsets into the searched text.
                yield return new SearchMatch(m.Index, m.Length, m.Value);
            }
        }
    }
}
