namespace Selvorix.Documents
{
    using Selvorix.Documents.IO;

    /// <summary>
    /// Page services for work that runs outside the page loading operation.
    /// </summary>
    internal static class PageTextLoader
    {
        /// <summary>
        /// Makes sure the page's <see cref="PageContent.Text"/> is known, reading the page part
        /// if no load has done it yet. Runs on the calling (worker) thread.
        /// </summary>
        /// <param name="page">The page.</param>
        internal static void EnsureText(PageContent page)
        {
            if (page.Text == null)
            {
                new FixedPageParser().ParsePageText(new XpsClient(), page);
            }
        }
    }
}
