using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Selvorix.Documents.Search
{
    /// <summary>
    /// Provides information about the search results.
    /// </summary>
    public class SearchResultsAvailableEventArgs : AsyncCompletedEventArgs
    {
        private IEnumerable<SearchResult> resultsValue;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SearchResultsAvailableEventArgs"/> class.
        /// </summary>
        /// <param name="error">Information about whether an error occurred.</param>
        /// <param name="cancelled">Information about whether the operation was cancelled.</param>
        /// <param name="results">The results.</param>
        /// <param name="userState">State of the user.</param>
        public SearchResultsAvailableEventArgs(Exception error, bool cancelled, IEnumerable<SearchResult> results, object userState)
            : base(error, cancelled, userState)
        {
            // The results are held as given, so a lazy sequence is evaluated only when it is read.
            resultsValue = results;
        }

        /// <summary>
        /// Gets the results returned by the search operation controlled by <see cref="TextSearch"/>.
        /// </summary>
        public IEnumerable<SearchResult> Results
        {
            get
            {
                // Reading results rethrows the stored error, or throws when the operation was
                // cancelled, so check Error and Cancelled first.
                RaiseExceptionIfNecessary();
                return resultsValue;
            }
        }
    }
}
