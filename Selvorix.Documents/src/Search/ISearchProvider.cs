using System.Collections.Generic;


namespace Selvorix.Documents.Search
{
    /// <summary>
    /// Provides a list of all Matches of a searchtext to be searched in the provided text
    /// </summary>
    public interface ISearchProvider
    {
        /// <summary>
        /// Returns a list of all matches of a searchtext searched in a defined string
        /// </summary>
        /// <param name="text">searchtext</param>
        /// <param name="textToSearch">string in which the searchtext is searched</param>
        /// <returns>List of Matches</returns>
        IEnumerable<SearchMatch> SearchText(string text, string textToSearch);
    }
}
