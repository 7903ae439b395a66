namespace Selvorix.Documents.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Provides a collection of page containers that only loads page content if required.
    /// </summary>
    public class VirtualizingPageCollection : NotifyPropertyChanged, IEnumerable<PageContextBase>, INotifyCollectionChanged
    {
        private NotifyCollectionChangedEventHandler collectionChanged;
        private DocumentDataSource owner;
        private XpsDocument document;
        private List<PageContextBase> pages;

        internal VirtualizingPageCollection(DocumentDataSource owner)
        {
            // The list must exist, and owner must be set, before Document is assigned below,
            // because that assignment runs RebuildPages.
            this.pages = new List<PageContextBase>();

            this.owner = owner;
            this.Document = owner.Document;
        }

        /// <summary>
        /// Occurs when the collection is changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                var handlerReference = this.collectionChanged;
                NotifyCollectionChangedEventHandler comparedValue;
                do
                {
                    comparedValue = handlerReference;
                    var newValue = (NotifyCollectionChangedEventHandler)Delegate.Combine(comparedValue, value);
                    handlerReference = System.Threading.Interlocked.CompareExchange(ref this.collectionChanged, newValue, comparedValue);
                } while (handlerReference != comparedValue);
            }

            remove
            {
                var handlerReference = this.collectionChanged;
                NotifyCollectionChangedEventHandler comparedValue;
                do
                {
                    comparedValue = handlerReference;
                    var newValue = (NotifyCollectionChangedEventHandler)Delegate.Remove(comparedValue, value);
                    handlerReference = System.Threading.Interlocked.CompareExchange(ref this.collectionChanged, newValue, comparedValue);
                } while (handlerReference != comparedValue);
            }
        }

        /// <summary>
        /// Only action-only arguments are raised, with no item lists, so listeners must re-read the
        /// whole collection.
        /// </summary>
        private void OnCollectionChanged(NotifyCollectionChangedAction action)
        {
            if (this.collectionChanged != null)
            {
                this.collectionChanged(this, new NotifyCollectionChangedEventArgs(action));
            }
        }

        /// <summary>
        /// Creates an instance of <see cref="PageContextBase"/>
        /// </summary>
        /// <param name="owner">The document data source owner.</param>
        /// <param name="pageContent">Content of the page.</param>
        /// <returns>The page item.</returns>
        protected virtual PageContextBase CreatePageItem(DocumentDataSource owner, PageContent pageContent)
        {
            return new PageContext(owner, pageContent);
        }

        /// <summary>
        /// Gets or sets the document the virtualizing collection is tracking.
        /// </summary>
        /// <value>The document.</value>
        public XpsDocument Document
        {
            get
            {
                return this.document;
            }

            internal set
            {
                // Reference comparison: assigning the same document again does not rebuild.
                if (this.document != value)
                {
                    this.document = value;
                    // Pages are rebuilt before the Document notification, so listeners reacting to
                    // it already see the new pages.
                    this.RebuildPages();
                    this.OnPropertyChanged("Document");
                }
            }
        }

        internal void RebuildPages()
        {
            // Loaded fixed pages of the old items are disposed before the items are dropped, so
            // their content is released.
            foreach (var pageContext in pages)
            {
                if (pageContext.FixedPage != null)
                {
                    pageContext.FixedPage.Dispose();
                }
            }

            this.pages.Clear();

            if (this.document != null)
            {
                IPageFilter filter = this.owner;
                // Pages rejected by the owner's filter get no item. AddRange materializes the
                // query, so the filter is evaluated once per rebuild; later filter changes need
                // another RebuildPages.
                this.pages.AddRange(this.document.AllPages().Where(pageContent => filter.IsPageVisible(pageContent)).Select(pageContent => CreatePageItem(this.owner, pageContent)));
            }

            // Reset is raised even when the document is null, which leaves the collection empty.
            OnCollectionChanged(NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.</returns>
        public IEnumerator<PageContextBase> GetEnumerator()
        {
            // Enumerates the live list. A rebuild during enumeration makes the List enumerator
            // throw InvalidOperationException.
            return this.pages.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.pages.GetEnumerator();
        }
    }
}
