/*
 * Loads an XPS document from an IPackageReader through XpsClient, then serves fixed-page loads to
 * page contexts and runs text searches through SearchClient. Page loads run one at a time:
 * requests wait in _PageContextQueue, one is in flight in _LoadingPageContext, and each completion
 * starts the next. Contexts asking for the same PageContent share one request by being linked into
 * a PageNode chain, so one completed load notifies all of them. The page collections it creates
 * are held weakly, receive each new Document and rebuild when the filter changes, and this class
 * serves as their IPageFilter with a per-document visibility cache. The queue-changing entry
 * points and the PackageReader and Document setters check that they run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Selvorix.Documents.Controls.Commands;
using Selvorix.Documents.IO;
using Selvorix.Documents.Search;

namespace Selvorix.Documents.Controls {
    /// <summary>
    /// Defines a data source for xps documents.
    /// </summary>
    public class DocumentDataSource : ControlBase, INotifyPropertyChanged, IPageFilter {
        /// <summary>
        /// Both load settings default to null; the load calls fall back to a new default settings
        /// object while they are unset.
        /// </summary>
        public static readonly DependencyProperty LoadDocumentSettingsProperty = DependencyProperty.Register("LoadDocumentSettings", typeof(LoadXpsDocumentSettings), typeof(DocumentDataSource), null);
        public static readonly DependencyProperty LoadPageSettingsProperty = DependencyProperty.Register("LoadPageSettings", typeof(LoadFixedPageSettings), typeof(DocumentDataSource), null);
        /// <summary>
        /// Read only when DefaultThumbnailCollection is first built.
        /// </summary>
        public static readonly DependencyProperty DefaultThumbnailMaxSizeProperty = DependencyProperty.Register("DefaultThumbnailMaxSize", typeof(Size), typeof(DocumentDataSource), new PropertyMetadata(new Size(96, 96)));
        /// <summary>
        /// The default DefaultPageFilter is one object shared by every DocumentDataSource, and the
        /// change callback runs only for values set later, not for this default.
        /// </summary>
        public static readonly DependencyProperty PageFilterProperty = DependencyProperty.Register("PageFilter", typeof(IPageFilter), typeof(DocumentDataSource), new PropertyMetadata(new DefaultPageFilter(), PageFilterPropertyChanged));

        /// <summary>
        /// Owned by this instance once assigned: CloseCore disposes it whenever it is replaced or
        /// set to null.
        /// </summary>
        IPackageReader _currentPackageReaderLoader;
        XpsClient _client;
        XpsDocument _currentDocument;
        /// <summary>
        /// Oldest-first queue of chain heads waiting to load; AddPageContext keeps one head per
        /// PageContent across this queue and the in-flight head.
        /// </summary>
        List<PageNode> _PageContextQueue = new List<PageNode>();
        /// <summary>
        /// Head of the chain whose page is loading now, or null when nothing is in flight, so at
        /// most one page load runs at a time.
        /// </summary>
        PageNode _LoadingPageContext;
        /// <summary>
        /// Weak references, so handing out a collection does not keep it alive; dead entries are
        /// skipped whenever the list is walked.
        /// </summary>
        List<WeakReference> _pageCollections = new List<WeakReference>();
        /// <summary>
        /// Per-page cache of PageFilter results for the current document, indexed by page number
        /// minus one; null means it has not been built yet.
        /// </summary>
        bool[] _pageVisible;
        SearchClient _searchClient;

        private static void PageFilterPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
            ((DocumentDataSource)sender).OnPageFilterChanged((IPageFilter)e.OldValue, (IPageFilter)e.NewValue);
        }

        private void OnPageFilterChanged(IPageFilter oldValue, IPageFilter newValue) {
            if(newValue == null) {
                throw new ArgumentNullException("PageFilter may not be null.");
            }
            // Cleared before the rebuilds, so any visibility query made during them sees the new
            // filter.
            _pageVisible = null;
            foreach(var w in _pageCollections) {
                // Target is read once, so a collection collected meanwhile is skipped.
                var c = (VirtualizingPageCollection)w.Target;
                if(c != null) {
                    c.RebuildPages();
                }
            }
        }

        PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged {
            add { _PropertyChanged += value; }
            remove { _PropertyChanged -= value; }
        }

        event EventHandler<ErrorEventArgs> _LoadError;
        public event EventHandler<ErrorEventArgs> LoadError {
            add { _LoadError += value; }
            remove { _LoadError -= value; }
        }

        event EventHandler<FixedPageLoadedEventArgs> _FixedPageLoaded;
        public event EventHandler<FixedPageLoadedEventArgs> FixedPageLoaded {
            add { _FixedPageLoaded += value; }
            remove { _FixedPageLoaded -= value; }
        }

        event AsyncCompletedEventHandler _SearchCompleted;
        public event AsyncCompletedEventHandler SearchCompleted {
            add { _SearchCompleted += value; }
            remove { _SearchCompleted -= value; }
        }

        public DocumentDataSource() {
            DefaultStyleKey = typeof(DocumentDataSource);

            // The two clients are created once and reused for every document this instance loads.
            _client = new XpsClient();
            _client.LoadXpsDocumentCompleted += _client_LoadXpsDocumentCompleted;
            _client.LoadFixedPageCompleted += _client_LoadFixedPageCompleted;
            _searchClient = new SearchClient();
            _searchClient.SearchResultsAvailable += _searchClient_SearchResultsAvailable;
            _searchClient.SearchCompleted += _searchClient_SearchCompleted;

            _SearchResults = new ObservableCollection<SearchResult>();

            // The commands must exist before CanSearch or IsSearching change, because those
            // setters raise CanExecuteChanged on them.
            _CancelSearchCommand = new GenericCommand<object>(p => CancelSearch(), p => IsSearching);
            _SearchCommand = new GenericCommand<SearchQuery>(query => Search(query), query => CanSearch && query != null);
        }

        void _client_LoadFixedPageCompleted(object sender, LoadFixedPageCompletedEventArgs e) {
            // Taking the head and clearing _LoadingPageContext first lets the LoadNextFixedPage
            // call at the end start the next request.
            var request = _LoadingPageContext;
            _LoadingPageContext = null;
            if(request == null) {
                return;
            }
            Exception errorOccurred = e.Error;
            if(errorOccurred == null && !e.Cancelled) {
                try {
                    FixedPage loadedFixedPage = null;
                    bool ownerFound = false;
                    // Walks the whole chain. Each fixed page owner gets its own render except the
                    // first owner, which takes the page already rendered: for A (not owner), B
                    // (owner), C (owner), A renders P1, B also gets P1 and C renders P2. Contexts
                    // that are not owners get the most recent render.
                    while(request != null) {
                        if(loadedFixedPage == null || (ownerFound && request.GetContext().IsFixedPageOwner)) {
                            // Load once
                            loadedFixedPage = e.RenderFixedPage();
                            ownerFound = request.GetContext().IsFixedPageOwner;
                        } else if(request.GetContext().IsFixedPageOwner) {
                            // if there's another owner in the list, then use it instead and disown the one already loaded.
                            ownerFound = true;
                        }
                        request.GetContext().OnLoadFixedPageCompleted(loadedFixedPage, null);
                        request = request.GetNext();
                    }
                    // Raised once per load, after every waiting context has been given its page.
                    OnFixedPageLoad(e.PageContent.PageNumber);
                } catch(Exception ex) {
                    // Failed to render fixed page
                    errorOccurred = ex;
                }
            }
            // After a failure inside the walk, request still points at the node being handled, so
            // only it and the contexts after it get the error; those before it already received a
            // page. A client error reaches the whole chain, because request is still the head.
            if(errorOccurred != null) {
                while(request != null) {
                    request.GetContext().OnLoadFixedPageCompleted(null, errorOccurred);
                    request = request.GetNext();
                }
            } else if(e.Cancelled) {
                // A context that came back into use while its load was being cancelled was taken
                // by AddPageContext as already requested, so it is queued again here.
                while(request != null) {
                    if(request.GetContext().IsInUse) {
                        AddPageContext(request.GetContext());
                    }
                    request = request.GetNext();
                }
            }

            // Load next...
            LoadNextFixedPage();
        }

        void _searchClient_SearchResultsAvailable(object sender, SearchResultsAvailableEventArgs e) {
            // Results arrive in batches and are appended as they come, so SearchResults fills
            // while the search runs; cancelled or failed batches are dropped.
            if(!e.Cancelled && e.Error == null) {
                foreach(var item in e.Results) {
                    _SearchResults.Add(item);
                }
            }
        }
        void _searchClient_SearchCompleted(object sender, AsyncCompletedEventArgs e) {
            // Searching is cleared before the event is forwarded, so handlers already see
            // IsSearching false and the recomputed CanSearch.
            SetSearching(false);
            if(_SearchCompleted != null) {
                _SearchCompleted(this, e);
            }
        }

        void _client_LoadXpsDocumentCompleted(object sender, LoadXpsDocumentCompletedEventArgs e) {
            // A load error only raises LoadError; Document stays null, as CloseCore left it before
            // the load began.
            if(e.Error != null) {
                OnLoadError(e.Error);
                return;
            }
            // A cancelled load changes nothing. On success, SetSearching(false) recomputes
            // CanSearch now that a document exists.
            if(!e.Cancelled) {
                this.Document = e.Document;
                SetSearching(false);
            }
        }

        private void OnLoadError(Exception e) {
            if(_LoadError != null) {
                _LoadError(this, new ErrorEventArgs(e));
            }
        }

        void OnFixedPageLoad(int pageNumber) {
            if(_FixedPageLoaded != null) {
                _FixedPageLoaded(this, new FixedPageLoadedEventArgs(pageNumber));
            }
        }

        private void OnPropertyChanged(string p) {
            if(_PropertyChanged != null) {
                _PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        private void LoadNextFixedPage() {
            // Starts a load only when none is in flight, taking the oldest queued head first.
            if(_LoadingPageContext == null && _PageContextQueue.Count > 0) {
                _LoadingPageContext = _PageContextQueue[0];
                _PageContextQueue.RemoveAt(0);
                var pageContent = _LoadingPageContext.GetContext().PageContent;
                _client.LoadFixedPageAsync(pageContent, this.LoadPageSettings ?? new LoadFixedPageSettings());
            }
        }

        /// <summary>
        /// Returns the head of the chain for pageContent, whether it is loading or queued, or null
        /// if there is none. Pages are matched with == on PageContent.
        /// </summary>
        PageNode GetLoadQueueItem(PageContent pageContent) {
            // check in-progress or inactive item.
            PageNode item = _LoadingPageContext;
            if(item != null && item.GetContext().PageContent == pageContent) {
                return item;
            }
            // Check pending queue
            return _PageContextQueue.FirstOrDefault(i => i.GetContext().PageContent == pageContent);
        }

        internal void AddPageContext(PageContextBase pageContext) {
            UISynchronizationContext.Current.EnsureUIThread();
            // Contexts of an earlier document are dropped here. This also discards those requeued
            // after CloseCore cancelled their load.
            if(pageContext.PageContent.Owner != Document) {
                return; // Do nothing since the page doesn't belong to the document.
            }

            var item = new PageNode();
            item.SetContext(pageContext);

            // Joining an existing chain, including the one being loaded, means the next completion
            // notifies this context too, without a second load.
            var existing = GetLoadQueueItem(pageContext.PageContent);
            if(existing != null) {
                // We already have a request for this page. We'll save list of pages so we can notify
                // all of them.
                while(true) {
                    if(existing.GetContext() == pageContext) {
                        // Page already requested. So don't requeue it.
                        return;
                    } else {
                        if(existing.GetNext() == null) {
                            existing.SetNext(item);
                            break;
                        } else {
                            // Move on to next item in list.
                            existing = existing.GetNext();
                            continue;
                        }
                    }
                }
            } else {
                _PageContextQueue.Add(item);
            }

            // Starts loading only when this call queued the first head while nothing is in flight;
            // otherwise the completion handler takes queued heads in turn.
            if(_PageContextQueue.Count == 1 && _LoadingPageContext == null) {
                LoadNextFixedPage();
            }
        }

        internal void RemovePageContext(PageContextBase pageContext) {
            UISynchronizationContext.Current.EnsureUIThread();
            if(pageContext.PageContent.Owner != Document) {
                return; // Do nothing since the page doesn't belong to the document.
            }

            var item = GetLoadQueueItem(pageContext.PageContent);
            // RemoveFromLoadChain returns true only when pageContext was the only waiter, so the
            // request is dropped only then; otherwise the other contexts keep it.
            if(item != null && RemoveFromLoadChain(pageContext, item)) {
                if(item == _LoadingPageContext) {
                    // No need to change the _LoadingPageContext. It will be handled once the load fixed pages
                    // completes (it'll be aborted due to XpsClient.CancelAsync())
                    _client.CancelAsync();
                } else {
                    _PageContextQueue.Remove(item);
                }
            }
        }

        /// <summary>
        /// Removes pageContext from the chain by copying the next node into the matching node
        /// rather than unlinking it. The head node object therefore stays the same one held by the
        /// queue or _LoadingPageContext. A matching last node, which has no next to copy, is
        /// unlinked from the node before it. Returns true only when the head still holds
        /// pageContext afterwards, meaning it was the only context waiting on that page.
        /// </summary>
        bool RemoveFromLoadChain(PageContextBase pageContext, PageNode item) {
            var firstItem = item;
            PageNode previousItem = null;
            // The current node is not advanced after a copy, so the context copied into it is
            // checked on the next pass. For A→B with A removed, the head takes B and the result is
            // false; for a lone A, the head keeps A and the result is true.
            while(item != null) {
                if(item.GetContext() == pageContext) {
                    if(item.GetNext() != null) {
                        item.SetContext(item.GetNext().GetContext());
                        item.SetNext(item.GetNext().GetNext());
                    } else {
                        if(previousItem != null) {
                            previousItem.SetNext(null);
                        }
                        item = item.GetNext();
                    }
                } else {
                    previousItem = item;
                    item = item.GetNext();
                }
            }
            return firstItem.GetContext() == pageContext;
        }

        void SetSearching(bool value) {
            IsSearching = value;
            // CanSearch needs both no running search and a loaded document; each setter notifies
            // only when its value actually changes.
            CanSearch = !value && this.Document != null;
        }

        private void CloseCore() {
            // _LoadingPageContext is left set; the completion handler clears it later, and any
            // contexts it requeues are rejected by AddPageContext because their page belongs to
            // the old document.
            _client.CancelAsync();
            _searchClient.CancelAsync();
            _PageContextQueue.Clear();
            _SearchResults.Clear();
            if(_currentPackageReaderLoader != null) {
                _currentPackageReaderLoader.Dispose();
            }
            this.Document = null;
            SetSearching(false);
        }

        /// <summary>
        /// Gets or sets the current package reader loader that contains the xps document.
        /// </summary>
        public IPackageReader PackageReader {
            get {
                return _currentPackageReaderLoader;
            }
            set {
                UISynchronizationContext.Current.EnsureUIThread();
                if(_currentPackageReaderLoader != value) {
                    // Runs before the new reader is stored, so it disposes the old reader, cancels
                    // its loads and clears Document and the search results.
                    CloseCore();
                    _currentPackageReaderLoader = value;
                    // PackageReaderLoader was changed. If not null, load it.
                    if(value != null) {
                        // Loading is asynchronous: Document stays null until the completion
                        // handler sets it.
                        _client.LoadXpsDocumentAsync(_currentPackageReaderLoader, this.LoadDocumentSettings ?? new LoadXpsDocumentSettings());
                    }
                    OnPropertyChanged("PackageReader");
                }
            }
        }

        /// <summary>
        /// Gets the xps document.
        /// </summary>
        public XpsDocument Document {
            get { return _currentDocument; }
            private set {
                UISynchronizationContext.Current.EnsureUIThread();
                // Every live collection gets the new document, and the visibility cache is rebuilt
                // lazily for it on the next query.
                if(_currentDocument != value) {
                    _currentDocument = value;
                    _pageVisible = null;
                    foreach(WeakReference w in _pageCollections) {
                        var pageCollection = (VirtualizingPageCollection)w.Target;
                        if(pageCollection != null) {
                            pageCollection.Document = _currentDocument;
                        }
                    }
                    OnPropertyChanged("Document");
                }
            }
        }

        /// <summary>
        /// Determines whether pages are visible in the PageCollection and PageThumbnailCollection.
        /// </summary>
        public IPageFilter PageFilter {
            get { return (IPageFilter)GetValue(PageFilterProperty); }
            set { SetValue(PageFilterProperty, value); }
        }

        bool _CanSearch;
        
        /// <summary>
        /// Gets whether the current instance can execute SearchCommand.
        /// </summary>
        public bool CanSearch {
            get { return _CanSearch; }
            private set {
                // Only a real change notifies listeners and makes SearchCommand ask CanExecute
                // again.
                if(_CanSearch != value) {
                    _CanSearch = value;
                    OnPropertyChanged("CanSearch");
                    _SearchCommand.RaiseCanExecuteChanged();
                }
            }
        }

        bool _IsSearching;
        public bool IsSearching {
            get { return _IsSearching; }
            private set {
                if(_IsSearching != value) {
                    _IsSearching = value;
                    OnPropertyChanged("IsSearching");
                    // Lets CancelSearchCommand re-evaluate, since its CanExecute is IsSearching.
                    _CancelSearchCommand.RaiseCanExecuteChanged();
                }
            }
        }

        ObservableCollection<SearchResult> _SearchResults;
        public ObservableCollection<SearchResult> SearchResults {
            get { return _SearchResults; }
        }

        /// <summary>
        /// Specifies the max size of the page thumbnail used by <see cref="VirtualizingPageThumbnailCollection"/>.
        /// 
        /// This is a dependency property.
        /// </summary>
        public Size DefaultThumbnailMaxSize {
            get { return (Size)GetValue(DefaultThumbnailMaxSizeProperty); }
            set { SetValue(DefaultThumbnailMaxSizeProperty, value); }
        }

        /// <summary>
        /// Load documents settings. This is a dependency property.
        /// </summary>
        public LoadXpsDocumentSettings LoadDocumentSettings {
            get { return (LoadXpsDocumentSettings)GetValue(LoadDocumentSettingsProperty); }
            set { SetValue(LoadDocumentSettingsProperty, value); }
        }

        /// <summary>
        /// Load page settings. This is a dependency property.
        /// </summary>
        public LoadFixedPageSettings LoadPageSettings {
            get { return (LoadFixedPageSettings)GetValue(LoadPageSettingsProperty); }
            set { SetValue(LoadPageSettingsProperty, value); }
        }

        VirtualizingPageThumbnailCollection _PageThumbnailCollection;
        /// <summary>
        /// Gets the default <see cref="VirtualizingPageThumbnailCollection"/>.
        /// </summary>
        public VirtualizingPageThumbnailCollection DefaultThumbnailCollection {
            get {
                // Built once with the DefaultThumbnailMaxSize of that moment; later changes to the
                // size do not affect this collection.
                if(_PageThumbnailCollection == null) {
                    _PageThumbnailCollection = CreatePageThumbnailCollection(DefaultThumbnailMaxSize);
                }
                return _PageThumbnailCollection;
            }
        }

        /// <summary>
        /// Creates a virtualizing collection that loads pages of the document represnted by the <see cref="Document"/> property.
        /// </summary>
        /// <returns>VirtualizingPageCollection</returns>
        public VirtualizingPageCollection CreatePageCollection() {
            var result = new VirtualizingPageCollection(this);
            // Registered weakly, so document and filter changes reach the collection for as long
            // as it lives.
            _pageCollections.Add(new WeakReference(result));
            return result;
        }

        /// <summary>
        /// Creates a virutalizing collection that loads thumbnails of the document represented by the <see cref="Document"/> property.
        /// </summary>
        /// <returns>VirtualizingPageThumbnailCollection</returns>
        public VirtualizingPageThumbnailCollection CreatePageThumbnailCollection(Size maxThumbnailSize) {
            var result = new VirtualizingPageThumbnailCollection(this, maxThumbnailSize);
            _pageCollections.Add(new WeakReference(result));
            return result;
        }

        GenericCommand<SearchQuery> _SearchCommand;
        GenericCommand<object> _CancelSearchCommand;
        public System.Windows.Input.ICommand SearchCommand {
            get { return _SearchCommand; }
        }
        public System.Windows.Input.ICommand CancelSearchCommand {
            get { return _CancelSearchCommand; }
        }
        public void CancelSearch() {
            // Does nothing unless a search is running.
            if(!CancelSearchCommand.CanExecute(null)) {
                return;
            }
            _searchClient.CancelAsync();
            SetSearching(false);
        }
        public void Search(SearchQuery query) {
            // CanExecute rejects a null query first, so the short-circuit keeps TextToSearch from
            // being read on null; blank or whitespace-only text is ignored.
            if(!SearchCommand.CanExecute(query) || string.IsNullOrWhiteSpace(query.TextToSearch)) {
                return;
            }
            // Cleared before starting, so batches from the new search are not mixed with earlier
            // results.
            SearchResults.Clear();
            _searchClient.SearchAsync(Document, query, this);
            SetSearching(true);
        }

        bool IPageFilter.IsPageVisible(PageContent page) {
            // Pages belonging to any other document are treated as hidden.
            if(page.Owner != _currentDocument) {
                return false;
            }
            if(_pageVisible == null) {
                // The cache holds one entry per page of the document and is built in a single pass
                // on the first query.
                _pageVisible = page.Owner.AllPages().Select(p => PageFilter.IsPageVisible(p)).ToArray();
            }
            // Page numbers are taken to start at one: page 3 reads entry 2.
            return _pageVisible[page.PageNumber - 1];
        }

        /// <summary>
        /// Node of a singly linked chain of contexts waiting on the same page; only the head is
        /// kept in the queue or in _LoadingPageContext.
        /// </summary>
        private class PageNode {
            PageContextBase _context;
            PageNode _next;

            public PageContextBase GetContext() {
                return _context;
            }

            public void SetContext(PageContextBase value) {
                _context = value;
            }

            public PageNode GetNext() {
                return _next;
            }

            public void SetNext(PageNode value) {
                _next = value;
            }
        }
    }
}
