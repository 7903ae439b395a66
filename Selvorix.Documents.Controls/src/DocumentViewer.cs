/*
 * Shows the pages of a DocumentDataSource inside a templated ScrollViewer and ItemsControl, and
 * handles scrolling, text selection and navigation history for them. Applying the template wires
 * the mouse handlers and an optional PageVirtualizer behavior, then UpdateDocument builds the page
 * collection and UpdateScrollPosition resets all per-document state. The PageIndex and PageNumber
 * properties keep each other in step: a page number set from outside scrolls to that page and
 * records history, while the virtualizer's visible page updates both without scrolling. A jump to
 * a text position or link target on a page that has not loaded yet is stored and retried when a
 * page-loaded event arrives. Mouse input either builds a text selection or drags the scroll
 * position, depending on Selection.IsEnabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Specialized;
using Selvorix.Documents.Annotations;
using Selvorix.Documents.Annotations.Storage;
using Selvorix.Documents.Behaviors;
using Selvorix.Documents.Controls.Behaviors;

namespace Selvorix.Documents.Controls
{
    /// <summary>
    /// OnApplyTemplate looks up these two parts by name and hooks its mouse handlers and behaviors
    /// onto them.
    /// </summary>
    [TemplatePart(Name = "ScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "Pages", Type = typeof(ItemsControl))]
    public class DocumentViewer : ControlBase, ITextContainer, INotifyPropertyChanged
    {
        /// <summary>
        /// Changing the source moves the FixedPageLoaded subscription to the new source and
        /// rebuilds the page collection.
        /// </summary>
        public static readonly DependencyProperty DocumentDataSourceProperty
            = DependencyProperty.Register("DocumentDataSource", typeof (DocumentDataSource), typeof (DocumentViewer), new PropertyMetadata(DocumentDataSourceChanged));

        public static readonly DependencyProperty IsMouseEnabledProperty
            = DependencyProperty.Register("IsMouseEnabled", typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// -1 means no page is current; OnPageIndexChanged forces this value whenever the document
        /// has no pages.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty
            = DependencyProperty.Register("PageIndex", typeof (int), typeof (DocumentViewer), new PropertyMetadata(-1, PageIndexChanged));

        /// <summary>
        /// 0 is the page number used when the document has no pages; other values must match some
        /// page's PageContent.PageNumber or they are reverted.
        /// </summary>
        public static readonly DependencyProperty PageNumberProperty
            = DependencyProperty.Register("PageNumber", typeof (int), typeof (DocumentViewer), new PropertyMetadata(0, PageNumberChanged));

        /// <summary>
        /// The metadata has no default, so the constructor assigns one, and OnSelectionChanged
        /// rejects null.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty
            = DependencyProperty.Register("Selection", typeof (TextSelection), typeof (DocumentViewer), new PropertyMetadata(SelectionChanged));

        public static readonly DependencyProperty ViewModeProperty
            = DependencyProperty.Register("ViewMode", typeof(ViewMode), typeof(DocumentViewer), new PropertyMetadata(new ViewMode { Scale = 1, ScaleMode = ScaleMode.Fixed }, ViewModeChanged));

        /// <summary>
        /// Stays null until OnApplyTemplate runs, and the page-index, page-number and page-size
        /// updates do nothing while it is null.
        /// </summary>
        private ScrollViewer ScrollViewer;
        private ItemsControl _pagesControl;
        /// <summary>
        /// Optional behavior found on the pages control; its VisiblePageNumber drives PageNumber as
        /// the user scrolls.
        /// </summary>
        private PageVirtualizer _pageVirtualizer;
        /// <summary>
        /// Null when there is no data source or no template yet; replaced wholesale by
        /// UpdateDocument.
        /// </summary>
        private VirtualizingPageCollection _pages;
        private AnnotationService _annotationService;
        private AnnotationStore _annotations;
        /// <summary>
        /// Non-null only while a pan drag is in progress; it also makes UpdateMouseCursor show the
        /// hand cursor.
        /// </summary>
        private Point? _dragStartPoint;
        /// <summary>
        /// Scroll offsets at the start of a drag, so each mouse move computes an absolute offset
        /// instead of adding up small steps.
        /// </summary>
        private Point _dragStartContentOffset;
        /// <summary>
        /// True only between a left click that hit a page and the end of the selection gesture.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Set while the virtualizer reports the visible page, so OnPageNumberChanged updates
        /// PageIndex but neither scrolls nor adds history.
        /// </summary>
        private bool _ignorePageNumberChange;
        /// <summary>
        /// Link target waiting for its page to load; CheckPendingItem checks it before
        /// _pendingItem.
        /// </summary>
        private LinkTarget _linkTarget;
        /// <summary>
        /// Text position waiting for its page's FixedPage to load before it can be turned into a
        /// scroll offset.
        /// </summary>
        private TextPointer _pendingItem;
        private int _pageCount;
        private NavigationHistory _history;

        public event PropertyChangedEventHandler PropertyChanged;

        #region CLR Dependency Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentViewer"/> class.
        /// </summary>
        public DocumentViewer()
        {
            // Makes the framework look up the default template keyed by this type.
            DefaultStyleKey = typeof (DocumentViewer);
            // Assigning through the property runs OnSelectionChanged, which attaches the selection
            // to this viewer as its text container.
            Selection = new TextSelection();
            // Likewise each viewer gets its own ViewMode, hooked by OnViewModeChanged, rather than
            // the shared default, whose changes no viewer hears.
            ViewMode = new ViewMode { Scale = 1, ScaleMode = ScaleMode.Fixed };
            // Created here because the navigation and reset code calls History.AddItem and
            // History.Clear without checking for null.
            History = new NavigationHistory(this);
            // A resize changes the viewport size, which the fit scale modes divide by.
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Each static callback below only casts the sender and forwards the old and new values to
        /// the matching instance method.
        /// </summary>
        private static void DocumentDataSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentViewer) d).OnDocumentDataSourceChanged((DocumentDataSource) e.OldValue,
                                                             (DocumentDataSource) e.NewValue);
        }

        private static void PageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentViewer) d).OnPageIndexChanged((int) e.OldValue, (int) e.NewValue);
        }

        private static void PageNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentViewer)d).OnPageNumberChanged((int)e.OldValue, (int)e.NewValue);
        }

        private static void SelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentViewer) d).OnSelectionChanged((TextSelection) e.OldValue, (TextSelection) e.NewValue);
        }

        private static void ViewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DocumentViewer) d).OnViewModeChanged((ViewMode) e.OldValue, (ViewMode) e.NewValue);
        }

        #endregion

        /// <summary>
        /// Moving the subscription means only the current source's page loads can trigger pending
        /// navigation.
        /// </summary>
        private void OnDocumentDataSourceChanged(DocumentDataSource oldValue, DocumentDataSource newValue)
        {
            if (oldValue != null)
            {
                oldValue.FixedPageLoaded -= DataSourceFixedPageLoaded;
            }
            if (newValue != null)
            {
                newValue.FixedPageLoaded += DataSourceFixedPageLoaded;
            }
            UpdateDocument();
        }

        /// <summary>
        /// Before the template is applied values are taken as they are; after that an index past
        /// either end of the page list is reverted, for example setting 7 on a five-page document
        /// restores the old index. Setting PageIndex here runs this callback again with the
        /// corrected value.
        /// </summary>
        private void OnPageIndexChanged(int oldValue, int newValue)
        {
            if (ScrollViewer == null)
            {
                return;
            }
            
            if (PageCount == 0)
            {
                PageIndex = -1;
                PageNumber = 0;
                return;
            }
            var pageContext = _pages.ElementAtOrDefault(newValue);
            if (pageContext == null)
            {
                PageIndex = oldValue;
                return;
            }
            // This in turn runs OnPageNumberChanged, which finds the same index (no further
            // change) and scrolls to the page unless the virtualizer is the source of the change.
            PageNumber = pageContext.PageContent.PageNumber;
        }

        /// <summary>
        /// Maps a page number to its position in the page list; with pages numbered 1 to 10,
        /// setting 4 gives PageIndex 3. A number that matches no page restores the old number.
        /// </summary>
        private void OnPageNumberChanged(int oldValue, int newValue)
        {
            if (ScrollViewer == null)
            {
                return;
            }

            if (PageCount == 0)
            {
                PageNumber = 0;
                PageIndex = -1;
                return;
            }
            // Pairs each page with its position and takes the first page whose number matches.
            var indexedPage = _pages.Select((page, index) => new { Index = index, Page = page })
                                  .Where(target => target.Page.PageContent.PageNumber == newValue)
                                  .FirstOrDefault();
            if (indexedPage == null)
            {
                PageNumber = oldValue;
                return;
            }
            PageIndex = indexedPage.Index;
            // The virtualizer already shows this page, so scrolling to it or recording it again is
            // skipped.
            if (_ignorePageNumberChange)
            {
                return;
            }
            BringIntoView(new TextPointer(newValue, 0));
            History.AddItem(new NavigationHistoryItem(new TextPointer(newValue, 0)));
        }

        /// <summary>
        /// Moves the text-container link from the old selection to the new one, then drops any drag
        /// in progress, since the new selection may switch between select and pan modes, and
        /// refreshes the cursor.
        /// </summary>
        private void OnSelectionChanged(TextSelection oldValue, TextSelection newValue)
        {
            if (newValue == null)
            {
                throw new ArgumentNullException("DocumentViewer.Selection");
            }
            if (oldValue != null)
            {
                oldValue.TextContainer = null;
            }
            newValue.TextContainer = this;
            ResetMouse();
            UpdateMouseCursor();
        }

        /// <summary>
        /// Listening to the ViewMode object itself lets a change of Scale or ScaleMode resize the
        /// pages without replacing the whole ViewMode.
        /// </summary>
        private void OnViewModeChanged(ViewMode oldValue, ViewMode newValue)
        {
            if (newValue == null)
            {
                throw new ArgumentNullException("DocumentViewer.ViewMode");
            }
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= OnViewModePropertyChanged;
            }
            newValue.PropertyChanged += OnViewModePropertyChanged;
            UpdatePageSize();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePageSize();
        }

        /// <summary>
        /// Any change to the page collection resets the view the same way as a new document.
        /// </summary>
        private void OnPagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateScrollPosition();
        }

        private void OnViewModePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Scale" || e.PropertyName == "ScaleMode")
            {
                UpdatePageSize();
            }
        }

        /// <summary>
        /// Raises change notification for the plain CLR properties Annotations and PageCount, which
        /// are not dependency properties.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Needs the template's pages control; until OnApplyTemplate runs it does nothing, and
        /// OnApplyTemplate calls it again once the parts exist.
        /// </summary>
        private void UpdateDocument()
        {
            if (_pagesControl == null)
            {
                return;
            }
            if (_pages != null)
            {
                // Unhooks the previous collection so its changes no longer reset this viewer.
                _pages.CollectionChanged -= OnPagesChanged;
            }
            // Without a data source there are no pages, so the old document is no longer shown.
            _pages = DocumentDataSource == null ? null : DocumentDataSource.CreatePageCollection();
            if (_pages != null)
            {
                _pages.CollectionChanged += OnPagesChanged;
            }
            _pagesControl.ItemsSource = _pages;
            UpdateScrollPosition();
        }

        /// <summary>
        /// Resets every piece of per-document state, not only the scroll position: history, pending
        /// navigation, mouse state, selection, page count and current page, then annotations, page
        /// links and sizes.
        /// </summary>
        private void UpdateScrollPosition()
        {
            if (ScrollViewer != null)
            {
                ScrollViewer.ScrollToHorizontalOffset(0);
                ScrollViewer.ScrollToVerticalOffset(0);
            }
            History.Clear();
            _linkTarget = null;
            _pendingItem = null;
            ResetMouse();
            Selection.Unselect();
            // PageCount is set before PageIndex because OnPageIndexChanged reads PageCount; with a
            // stale count of 0 it would force the index back to -1.
            PageCount = _pages == null ? 0 : _pages.Count();
            // When the index changes, the PageIndex callback also sets PageNumber, which can
            // scroll to the first page and add it to the history just cleared above.
            PageIndex = PageCount > 0 ? 0 : -1;
            UpdateAnnotationStore();
            UpdateTextContainer();
            UpdatePageSize();
        }

        /// <summary>
        /// Annotations are exposed only while an annotation service is attached and enabled;
        /// otherwise the property is null.
        /// </summary>
        private void UpdateAnnotationStore()
        {
            if (_annotationService != null && _annotationService.IsEnabled)
            {
                Annotations = _annotationService.Store;
            }
            else
            {
                Annotations = null;
            }
        }

        /// <summary>
        /// Each page context gets this viewer as its text container.
        /// </summary>
        private void UpdateTextContainer()
        {
            if (_pages != null)
            {
                foreach (PageContext item in _pages)
                {
                    item.TextContainer = this;
                }
            }
        }

        /// <summary>
        /// Fixed mode applies one scale to every page. The fit modes size each page container using
        /// the largest page width and height, so all pages share one factor. Example: viewport 800
        /// by 600 and largest page 400 by 800 give a width scale of 2 and a height scale of 0.75;
        /// FitPage uses 0.75, so that page becomes 300 by 600.
        /// </summary>
        private void UpdatePageSize()
        {
            if (ScrollViewer == null || _pages == null)
            {
                return;
            }

            if (ViewMode.ScaleMode == ScaleMode.Fixed)
            {
                foreach (PageContext page in _pages)
                {
                    // The scale is clamped to at least 0.1, so a scale of 0 or below gives 0.1.
                    page.DesiredPageScale = Math.Max(0.1, ViewMode.Scale);
                    // NaN sizes replace any container size left by a fit mode, so the fixed scale
                    // applies instead.
                    page.DesiredPageContainerSize = new Size(Double.NaN, Double.NaN);
                }
            }
            else
            {
                // Largest width and largest height are taken separately and may come from
                // different pages.
                var pageWidth = 0d;
                var pageHeight = 0d;
                foreach (PageContext page in _pages)
                {
                    if (page.FixedPageSize.Width > pageWidth)
                        pageWidth = page.FixedPageSize.Width;
                    if (page.FixedPageSize.Height > pageHeight)
                        pageHeight = page.FixedPageSize.Height;
                }

                // The floor of 96 keeps a tiny or not-yet-measured viewport from shrinking the
                // pages to almost nothing.
                var width = Math.Max(96, ScrollViewer.ViewportWidth);
                var height = Math.Max(96, ScrollViewer.ViewportHeight);
                var scaleToWidth = width / pageWidth;
                var scaleToHeight = height / pageHeight;

                foreach (PageContext page in _pages)
                {
                    // Clearing the scale lets the container size computed below decide the page
                    // size.
                    page.DesiredPageScale = null;
                    var pageContainerWidth = page.FixedPageSize.Width;
                    var pageContainerHeight = page.FixedPageSize.Height;

                    if (ViewMode.ScaleMode == ScaleMode.FitHeight)
                    {
                        page.DesiredPageContainerSize = new Size(pageContainerWidth * scaleToHeight, pageContainerHeight * scaleToHeight);
                    }
                    else if (ViewMode.ScaleMode == ScaleMode.FitWidth)
                    {
                        page.DesiredPageContainerSize = new Size(pageContainerWidth * scaleToWidth, pageContainerHeight * scaleToWidth);
                    }
                    else if (ViewMode.ScaleMode == ScaleMode.FitPage)
                    {
                        // This compares the width scale with the height scale and uses the smaller
                        // one, so the largest page fits both ways.
                        if (width / pageWidth > height / pageHeight)
                            page.DesiredPageContainerSize = new Size(pageContainerWidth * scaleToHeight, pageContainerHeight * scaleToHeight);
                        else
                            page.DesiredPageContainerSize = new Size(pageContainerWidth * scaleToWidth, pageContainerHeight * scaleToWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+C copies the selected text when selection is enabled and not empty; the bitwise
        /// test accepts Control together with other modifiers. Keys already handled by the base
        /// class or a child are ignored.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
            {
                return;
            }

            if (Selection.IsEnabled && !Selection.IsEmpty)
            {
                if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) > 0)
                {
                    var text = Selection.Text;
                    if (text != null)
                    {
                        try
                        {
                            // A SecurityException from the clipboard is caught and ignored, so the
                            // copy is simply dropped.
                            Clipboard.SetText(Selection.Text);
                        }
                        catch (SecurityException)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The template can be applied more than once, so handlers and behaviors are first removed
        /// from the previous parts before the new parts are looked up and wired.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (_pagesControl != null)
            {
                _pagesControl.MouseLeftButtonDown -= PagesMouseLeftButtonDown;
                _pagesControl.MouseLeftButtonUp -= PagesMouseLeftButtonUp;
                _pagesControl.MouseMove -= PagesMouseMove;
                _pagesControl.LostMouseCapture -= PagesLostMouseCapture;
            }
            if (_pageVirtualizer != null)
            {
                _pageVirtualizer.PropertyChanged -= PageVirtualizerPropertyChanged;
            }
            if (ScrollViewer != null)
            {
                var behaviors = Interaction.GetBehaviors(ScrollViewer);
                // Clear removes every behavior on the old scroll viewer, including the
                // ScrollPositionBehavior attached below on the previous run.
                behaviors.Clear();
            }

            ScrollViewer = GetTemplateChild<ScrollViewer>("ScrollViewer", true);
            _pagesControl = GetTemplateChild<ItemsControl>("Pages", true);

            _pagesControl.MouseLeftButtonDown += PagesMouseLeftButtonDown;
            _pagesControl.MouseLeftButtonUp += PagesMouseLeftButtonUp;
            _pagesControl.MouseMove += PagesMouseMove;
            _pagesControl.LostMouseCapture += PagesLostMouseCapture;

            // Without a PageVirtualizer on the pages control, PageNumber does not follow the
            // user's scrolling.
            _pageVirtualizer =
                Interaction.GetBehaviors(_pagesControl).OfType<PageVirtualizer>().FirstOrDefault();
            if (_pageVirtualizer != null)
            {
                _pageVirtualizer.PropertyChanged += PageVirtualizerPropertyChanged;
            }
            var behavior = new ScrollPositionBehavior();
            behavior.Attach(ScrollViewer);
            
            // Rebuilding the pages here shows a data source that was set before the template was
            // applied.
            UpdateDocument();
            UpdateMouseCursor();
        }

        /// <summary>
        /// Notifies only when the store instance changes.
        /// </summary>
        public AnnotationStore Annotations
        {
            get { return _annotations; }
            private set
            {
                if (_annotations != value)
                {
                    _annotations = value;
                    OnPropertyChanged("Annotations");
                }
            }
        }

        public DocumentDataSource DocumentDataSource
        {
            get { return (DocumentDataSource) GetValue(DocumentDataSourceProperty); }
            set { SetValue(DocumentDataSourceProperty, value); }
        }

        public NavigationHistory History
        {
            get { return _history; }
            private set { _history = value; }
        }

        public bool IsMouseEnabled
        {
            get { return (bool)GetValue(IsMouseEnabledProperty); }
            set { SetValue(IsMouseEnabledProperty, value); }
        }

        /// <summary>
        /// Only UpdateScrollPosition sets this, from a full count of the page collection.
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            private set
            {
                if (this._pageCount != value)
                {
                    this._pageCount = value;
                    this.OnPropertyChanged("PageCount");
                }
            }
        }

        public int PageIndex
        {
            get { return (int) GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public int PageNumber
        {
            get { return (int) GetValue(PageNumberProperty); }
            set { SetValue(PageNumberProperty, value); }
        }

        public TextSelection Selection
        {
            get { return (TextSelection) GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        public ViewMode ViewMode
        {
            get { return (ViewMode) GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        /// <summary>
        /// Gets the text between two given text positions.
        /// </summary>
        /// <param name="position1">The first text position.</param>
        /// <param name="position2">The second text position.</param>
        /// <returns>The text between two positions, or an empty string if both positions are equal.</returns>
        public string GetText(ref TextPointer position1, ref TextPointer position2)
        {
            if (position1 == null)
            {
                throw new ArgumentNullException("position1");
            }
            if (position2 == null)
            {
                throw new ArgumentNullException("position2");
            }
            if (_pages == null)
            {
                // No document gives null, not an empty string.
                return null;
            }
            var start = TextPointer.Min(position1, position2);
            var end = TextPointer.Max(position1, position2);
            var sb = new StringBuilder();
            foreach (var c in _pages.OfType<PageContext>().Where(p => p.PageContent.PageNumber >= start.PageNumber && p.PageContent.PageNumber <= end.PageNumber))
            {
                var text = c.PageContent.Text;
                if (text == null)
                {
                    // A page in the range without text makes the whole result null.
                    return null;
                }
                // A start page with empty text falls to the else branch, which adds nothing for
                // it.
                if (c.PageContent.PageNumber == start.PageNumber && text.Length > 0)
                {
                    var startIndex = Math.Min(text.Length, start.TextIndex);
                    if (c.PageContent.PageNumber == end.PageNumber)
                    {
                        var endIndex = Math.Min(text.Length, end.TextIndex);
                        sb.Append(text.Substring(startIndex, endIndex - startIndex));
                    }
                    else
                    {
                        sb.Append(text.Substring(startIndex));
                    }
                }
                else
                {
                    if (c.PageContent.PageNumber == end.PageNumber)
                    {
                        var endIndex = Math.Min(text.Length, end.TextIndex);
                        sb.Append(text.Substring(0, endIndex));
                    }
                    else
                    {
                        sb.Append(text);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Handles the AnnotationService attached property.
        /// </summary>
        public void OnAnnotationServiceChanged()
        {
            var service = AnnotationService.GetService(this);
            if (_annotationService != service)
            {
                _annotationService = service;
                UpdateAnnotationStore();
            }
        }

        /// <summary>
        /// When the page's FixedPage is loaded, the text index becomes a point on the page, scaled
        /// from fixed-page units to the rendered container; with a fixed width of 816, a container
        /// 408 wide and X of 200, the offset X is 100. Otherwise the position is stored and retried
        /// on load, while the view scrolls to the page's top meanwhile. Unknown page numbers do
        /// nothing.
        /// </summary>
        public void BringIntoView(TextPointer position)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }
            PageContextBase pageContext = GetPageContext(position.PageNumber);
            if (pageContext != null)
            {
                Point offsetPoint = new Point();
                FrameworkElement pageElement = GetPageElement(position.PageNumber);

                if (pageContext.FixedPage != null && pageContext.FixedPage.IsLoaded)
                {
                    offsetPoint = pageContext.FixedPage.GetPointFromTextIndex(position.TextIndex);
                    offsetPoint.X = offsetPoint.X*pageElement.ActualWidth/pageContext.FixedPageSize.Width;
                    offsetPoint.Y = offsetPoint.Y*pageElement.ActualHeight/pageContext.FixedPageSize.Height;

                    History.AddItem(new NavigationHistoryItem(position));
                }
                else
                {
                    _pendingItem = position;
                    if (pageContext.FixedPage != null)
                    {
                        // The handler removes itself, so each subscription fires once.
                        pageContext.FixedPage.Loaded += PendingPageFixedPageLoaded;
                    }
                }

                BringElementIntoView(pageElement, offsetPoint);
            }
        }

        /// <summary>
        /// Targets on pages of another document are ignored. For a Path the offset is the top-left
        /// of its geometry bounds; any other named element is scrolled to its own origin. History
        /// is recorded only when the named element exists.
        /// </summary>
        public void BringIntoView(LinkTarget linkTarget)
        {
            if (linkTarget == null)
            {
                throw new ArgumentNullException("linkTarget");
            }
            if (linkTarget.Page.Owner != DocumentDataSource.Document)
            {
                return;
            }

            var pageNumber = linkTarget.Page.PageNumber;
            PageContextBase pageContext = GetPageContext(pageNumber);

            if (pageContext != null)
            {
                Point offsetPoint = new Point();
                UIElement element = null;
                if (pageContext.FixedPage != null)
                {
                    element = pageContext.FixedPage.FindName(linkTarget.Name) as UIElement;
                    var path = element as Path;
                    if (path != null && path.Data != null)
                    {
                        offsetPoint = new Point(path.Data.Bounds.Left, path.Data.Bounds.Top);
                    }
                    if (element != null)
                    {
                        History.AddItem(new NavigationHistoryItem(linkTarget));
                    }
                }
                else
                {
                    // With no FixedPage yet, the view scrolls to the page container and the target
                    // is kept for CheckPendingItem.
                    element = GetPageElement(pageNumber);
                    _linkTarget = linkTarget;
                }

                BringElementIntoView(element, offsetPoint);
            }
        }

        /// <summary>
        /// Maps the point from the element's coordinates into the pages control and uses it
        /// directly as the scroll offsets, putting that point at the top-left of the viewport.
        /// Nothing happens for a null element or when no transform is returned.
        /// </summary>
        private void BringElementIntoView(UIElement element, Point offset)
        {
            if (element != null)
            {
                GeneralTransform transform = element.SafeTransformToVisual(_pagesControl);
                if (transform != null)
                {
                    Point offsetInPageContainer = transform.Transform(offset);

                    ScrollViewer.ScrollToHorizontalOffset(offsetInPageContainer.X);
                    ScrollViewer.ScrollToVerticalOffset(offsetInPageContainer.Y);
                }
            }
        }

        /// <summary>
        /// Runs on the dispatcher queue rather than inside the load event. A pending link target is
        /// checked first, so a pending text position is not retried while any link target is
        /// waiting, even one for another page.
        /// </summary>
        private void CheckPendingItem(int pageNumber)
        {
            Dispatcher.BeginInvoke(delegate
                {
                    if (_linkTarget != null)
                    {
                        if (_linkTarget.Page.PageNumber == pageNumber)
                        {
                            BringIntoView(_linkTarget);
                            _linkTarget = null;
                        }
                    }
                    else if (_pendingItem != null)
                    {
                        if (_pendingItem.PageNumber == pageNumber)
                        {
                            BringIntoView(_pendingItem);
                            _pendingItem = null;
                        }
                    }
                });
        }

        /// <summary>
        /// ItemContainerGenerator returns null when no container has been generated for the page,
        /// so the result can be null even for a known page.
        /// </summary>
        private FrameworkElement GetPageElement(int pageNumber)
        {
            PageContextBase pageContext = GetPageContext(pageNumber);
            if (pageContext != null)
            {
                return (FrameworkElement) _pagesControl.ItemContainerGenerator.ContainerFromItem(pageContext);
            }
            return null;
        }

        /// <summary>
        /// First page whose number matches, or null when there is no such page or no collection.
        /// </summary>
        private PageContextBase GetPageContext(int pageNumber)
        {
            return _pages == null ? null : _pages.FirstOrDefault(page => page.PageContent.PageNumber == pageNumber);
        }

        /// <summary>
        /// Priority is: mouse disabled gives null (no cursor of the control's own), selection mode
        /// gives the I-beam, an active pan drag the hand, and anything else the arrow.
        /// </summary>
        private void UpdateMouseCursor()
        {
            if (_pagesControl != null)
            {
                var cursor = Cursors.Arrow;
                if (!IsMouseEnabled)
                {
                    cursor = null;
                }
                else if (Selection.IsEnabled)
                {
                    cursor = Cursors.IBeam;
                }
                else if (_dragStartPoint != null)
                {
                    cursor = Cursors.Hand;
                }
                _pagesControl.Cursor = cursor;
            }
        }

        /// <summary>
        /// Releasing capture can re-enter through PagesLostMouseCapture, which only clears the same
        /// fields again.
        /// </summary>
        private void ResetMouse()
        {
            if (_pagesControl != null)
            {
                _pagesControl.ReleaseMouseCapture();
            }
            _dragStartPoint = null;
            _isMouseDown = false;
            UpdateMouseCursor();
        }

        /// <summary>
        /// Walks up from the hit element to the nearest FixedPage and asks it for the text position
        /// under the mouse; null when the mouse is not over a page.
        /// </summary>
        private TextPointer GetPositionFromPoint(MouseEventArgs e)
        {
            var source = ((FrameworkElement) e.OriginalSource);
            var page = source.AncestorsAndSelf()
                             .OfType<FixedPage>()
                             .FirstOrDefault();
            if (page != null)
            {
                Point mousePosition = e.GetPosition(page);
                return page.GetPositionFromPoint(mousePosition);
            }
            return null;
        }

        /// <summary>
        /// In selection mode a click on a page starts an empty selection at that point; in pan mode
        /// it records the start point and scroll offsets. Capturing the mouse keeps move and
        /// release events coming when the pointer leaves the pages.
        /// </summary>
        private void PagesMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsMouseEnabled)
            {
                return;
            }

            if (Selection.IsEnabled)
            {
                TextPointer position = GetPositionFromPoint(e);
                if (position != null)
                {
                    Selection.Select(position, position);
                    _isMouseDown = true;
                    _pagesControl.CaptureMouse();
                }
            }
            else
            {
                _dragStartPoint = e.GetPosition(ScrollViewer);
                _dragStartContentOffset = new Point(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset);
                _pagesControl.CaptureMouse();
                UpdateMouseCursor();
            }
        }

        /// <summary>
        /// Releasing the button ends either gesture.
        /// </summary>
        private void PagesMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsMouseEnabled)
            {
                return;
            }

            ResetMouse();
        }

        /// <summary>
        /// Losing capture, for example to another control, ends the gesture just as a button
        /// release does.
        /// </summary>
        private void PagesLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (!IsMouseEnabled)
            {
                return;
            }

            ResetMouse();
        }

        /// <summary>
        /// A selection is extended from its anchor, Selection.Start, to the point under the mouse.
        /// In pan mode the offset is start offset plus start point minus current point: start
        /// offset 100, mouse from Y 300 to Y 250 gives 150, so the content follows the mouse.
        /// </summary>
        private void PagesMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsMouseEnabled)
            {
                return;
            }

            if (Selection.IsEnabled)
            {
                if (_isMouseDown)
                {
                    TextPointer position = GetPositionFromPoint(e);
                    if (position != null)
                    {
                        Selection.Select(Selection.Start, position);
                    }
                }
            }
            else
            {
                if (_dragStartPoint != null)
                {
                    Point dragPoint = e.GetPosition(ScrollViewer);
                    ScrollViewer.ScrollToHorizontalOffset(_dragStartContentOffset.X + _dragStartPoint.Value.X - dragPoint.X);
                    ScrollViewer.ScrollToVerticalOffset(_dragStartContentOffset.Y + _dragStartPoint.Value.Y - dragPoint.Y);
                }
            }
        }

        /// <summary>
        /// Only VisiblePageNumber changes are handled; the flag is cleared right after the
        /// synchronous assignment, and a number that matches no page is reverted by
        /// OnPageNumberChanged.
        /// </summary>
        private void PageVirtualizerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "VisiblePageNumber")
            {
                _ignorePageNumberChange = true;
                PageNumber = _pageVirtualizer.VisiblePageNumber;
                _ignorePageNumberChange = false;
            }
        }

        /// <summary>
        /// One-shot handler for a page that BringIntoView found not yet loaded.
        /// </summary>
        private void PendingPageFixedPageLoaded(object sender, RoutedEventArgs e)
        {
            var page = (FixedPage) sender;
            page.Loaded -= PendingPageFixedPageLoaded;
            CheckPendingItem(page.PageNumber);
        }

        /// <summary>
        /// Reacts to the data source loading any page; CheckPendingItem compares page numbers, so
        /// loads of unrelated pages leave pending targets alone.
        /// </summary>
        private void DataSourceFixedPageLoaded(object sender, FixedPageLoadedEventArgs e)
        {
            Dispatcher.BeginInvoke(() => CheckPendingItem(e.PageNumber));
        }
    }
}
