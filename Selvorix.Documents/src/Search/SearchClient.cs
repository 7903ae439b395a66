/*
 * Searches an XPS document's pages for text in the background and reports matches one page at a
 * time. SearchAsync checks the query, copies its settings and hands DoSearch to BeginOperation
 * with a callback that raises SearchCompleted from DoSearch's returned args. DoSearch picks a run
 * of pages by direction, runs the query's search provider on each page's text and passes the
 * matches through Reorder, which applies the start position and result limit. Each non-empty batch
 * is posted through the captured AsyncOperation to raise SearchResultsAvailable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Linq;
using Selvorix.Documents.ComponentModel;

namespace Selvorix.Documents.Search
{
    public class SearchClient : AsyncOperationClient
    {
        public event EventHandler<SearchResultsAvailableEventArgs> SearchResultsAvailable;

        public event AsyncCompletedEventHandler SearchCompleted;

        public void SearchAsync(XpsDocument document, SearchQuery query)
        {
            SearchAsync(document, query, null);
        }

        public void SearchAsync(XpsDocument document, SearchQuery query, IPageFilter filter)
        {
            if (query == null) throw new ArgumentNullException("query");
            // Text made only of whitespace is rejected too, and the exception names
            // query.TextToSearch as the parameter.
            if (string.IsNullOrWhiteSpace(query.TextToSearch)) throw new ArgumentNullException("query.TextToSearch");

            // Reading the properties now fixes the values the search uses, even if the query's
            // properties are reassigned after this call returns.
            string textToSearch = query.TextToSearch;
            TextPointer startPosition = query.StartPosition;
            int pageCount = query.PageCount;
            SearchDirection direction = query.Direction;
            int maxResults = query.MaxResults;
            ISearchProvider searchProvider = query.SearchProvider;

            BeginOperation(delegate
            {
                return DoSearch(document, filter, textToSearch, startPosition, pageCount, direction, maxResults, searchProvider);
            }, delegate(object op)
            {
                AsyncCompletedEventArgs e = (AsyncCompletedEventArgs)op;
                if (SearchCompleted != null)
                {
                    SearchCompleted(this, e);
                }
            }, null);
        }

        AsyncCompletedEventArgs DoSearch(XpsDocument document, IPageFilter filter, string textToSearch, TextPointer startPosition, int pageCount, SearchDirection direction, int maxResults, ISearchProvider searchProvider)
        {
            Exception error = null;
            bool cancelled = false;
            try
            {
                var pages = document.AllPages();
                int count = 0;

                IEnumerable<PageContent> pagesToSearch;
                if (direction == SearchDirection.Forward)
                {
                    // Page numbers are 1-based, so start page 3 with pageCount 5 skips two pages
                    // and takes positions 3 to 7.
                    pagesToSearch = pages.Skip(startPosition.PageNumber - 1).Take(pageCount);
                }
                else
                {
                    // The reversed order keeps the start page first: with 10 pages and start page
                    // 3, Skip(7) leaves positions 3, 2, 1 before Take.
                    pagesToSearch = pages.Reverse().Skip(pages.Count() - startPosition.PageNumber).Take(pageCount);
                }

                AsyncOperation op = CurrentOperation;

                foreach (var page in pagesToSearch)
                {
                    // Take has already fixed the page set, so hidden pages still use up the
                    // pageCount budget, and the continue also skips the limit and cancellation
                    // checks below.
                    if (filter != null && !filter.IsPageVisible(page)) continue;

                    if (page.Text == null)
                    {
                        PageTextLoader.EnsureText(page);
                    }

                    var matches = searchProvider.SearchText(page.Text, textToSearch);

                    var results =
                        matches
                            .Select(match => new SearchResult(new TextRange(new TextPointer(page.PageNumber, match.Index), new TextPointer(page.PageNumber, match.Index + match.Length)), match.Value))
                            .ToArray();
                    // count is passed by value, so the increments inside Reorder don't carry back,
                    // and the running total is updated from the batch length instead.
                    results = Reorder(results, count, maxResults, startPosition, direction).ToArray();

                    count += results.Length;

                    if (results.Length > 0)
                    {
                        op.Post(r =>
                        {
                            if (SearchResultsAvailable != null)
                            {
                                var r2 = (SearchResult[])r;
                                SearchResultsAvailable(this, new SearchResultsAvailableEventArgs(null, false, r2, null));
                            }
                        }, results);
                    }

                    // The limit is checked before cancellation, so a search that fills maxResults
                    // ends with cancelled false, and both checks happen only after a whole page.
                    if (count >= maxResults)
                    {
                        break;
                    }
                    if (IsCurrentOperationCancelled)
                    {
                        cancelled = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the search and is returned in the completed args instead of
                // being thrown, while batches that were already posted are not taken back.
                error = ex;
            }

            return new AsyncCompletedEventArgs(error, cancelled, null);
        }

        /// <summary>
        /// Lazily filters one page's results against the start position: backward keeps starts
        /// strictly before it with the page's last match first, forward keeps starts at or after
        /// it. Example: entering with count 8 and maxCount 10, five passing matches yield only two.
        /// </summary>
        IEnumerable<SearchResult> Reorder(IEnumerable<SearchResult> results, int count, int maxCount, TextPointer startPosition, SearchDirection direction)
        {
            if (direction == SearchDirection.Backward)
            {
                foreach (var result in results.Reverse())
                {
                    if (result.Range.Start < startPosition)
                    {
                        count++;
                        yield return result;
                    }
                    if (count >= maxCount)
                    {
                        yield break;
                    }
                }
            }
            else
            {
                foreach (var result in results)
                {
                    if (result.Range.Start >= startPosition)
                    {
                        count++;
                        yield return result;
                    }
                    if (count >= maxCount)
                    {
                        yield break;
                    }
                }
            }
        }
    }
}
