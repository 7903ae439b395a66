namespace Selvorix.Documents
{
    /// <summary>
    /// Default page filter.  Simply returns true for all pages.
    /// </summary>
    public class DefaultPageFilter : IPageFilter
    {
        /// <summary>
        /// Returns true for all pages.
        /// </summary>
        /// <param name="page">Page to filter.</param>
        /// <returns>Always returns true.</returns>
        public bool IsPageVisible(PageContent page)
        {
            // Every page passes, so a viewer that uses this filter shows all pages.
            return true;
        }
    }
}
