namespace Selvorix.Documents.Search
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Searches for exact matches using the supplied StringComparison method.
    /// </summary>
    public class DefaultSearchProvider : ISearchProvider
    {
        /// <summary>
        /// Defaults to a case-insensitive comparison under the current culture, so results can vary
        /// with the thread's culture.
        /// </summary>
        public DefaultSearchProvider()
        {
            // Default to case-insensitive match
            this.ComparisonMethod = StringComparison.CurrentCultureIgnoreCase;
        }

        /// <summary>
        /// Gets or sets the StringComparison used to perform the search.
        /// </summary>
        public StringComparison ComparisonMethod 
        {
            get;
            set;
        }

        /// <summary>
        /// Finds exact matches for the text specified using the <see cref="DefaultSearchProvider.ComparisonMethod"/>.
        /// </summary>
        /// <param name="text">Text to search within.</param>
        /// <param name="textToSearch">Text to search for.</param>
        /// <returns>A collection of <see cref="SearchMatch"/> for each match.</returns>
        public IEnumerable<SearchMatch> SearchText(string text, string textToSearch)
        {
            SearchMatch match;
            int index = 0;
            int length = textToSearch.Length;

            // An empty search string yields no matches. Without this check IndexOf would match the
            // empty string at the same index forever.
            if (length == 0)
            {
                yield break;
            }

            bool noMoreMatches = false;
            while (!noMoreMatches)
            {
                // Search for the next match
                index = text.IndexOf(textToSearch, index, this.ComparisonMethod);

                // Break if we didn't find one
                noMoreMatches = (index == -1);
                if (!noMoreMatches)
                {
                    // The matched text comes from the searched text, so under an ignore-case
                    // comparison it keeps the document's own casing.
                    match = new SearchMatch(index, length, text.Substring(index, length));
                    yield return match;
                    // Matches never overlap: searching "aa" in "aaaa" yields indexes 0 and 2, not
                    // 0, 1 and 2.
                    index += length;
                }
            }
        }
    }
}
