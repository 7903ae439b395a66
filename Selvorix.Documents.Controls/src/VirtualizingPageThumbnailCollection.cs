namespace Selvorix.Documents.Controls
{
    using System.Windows;


    /// <summary>
    /// Provides a collection of <see cref="PageContextBase"/> instances that only load content if required in the form of page thumbnails.
    /// </summary>
    public class VirtualizingPageThumbnailCollection : VirtualizingPageCollection
    {
        private Size maxThumbnailSize;

        internal VirtualizingPageThumbnailCollection(DocumentDataSource owner, Size maxThumbnailSize)
            : base(owner)
        {
            this.maxThumbnailSize = maxThumbnailSize;
            // The base constructor built the pages before the size was set, so they are built
            // again with it.
            this.RebuildPages();
        }

        /// <summary>
        /// Gets the maximum size of the thumbnail.
        /// </summary>
        /// <value>The size of the maximum thumbnail.</value>
        public Size MaxThumbnailSize
        {
            get
            {
                return this.maxThumbnailSize;
            }

            private set
            {
                this.maxThumbnailSize = value;
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="PageContextBase"/>
        /// </summary>
        /// <param name="owner">The document data source owner.</param>
        /// <param name="pageContent">Content of the page.</param>
        /// <returns>The page item.</returns>
        protected override PageContextBase CreatePageItem(DocumentDataSource owner, PageContent pageContent)
        {
            // Only the item type differs from the base collection. Each visible page becomes a
            // PageThumbnailContext bounded by maxThumbnailSize.
            return new PageThumbnailContext(owner, pageContent, maxThumbnailSize);
        }
    }
}
