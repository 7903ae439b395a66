/*
 * Shows the document in slideshow mode. Once loaded, it takes a page collection from DataSource,
 * points DataSource at DM.xps and themes itself through App.ApplyAppearance. A change of the
 * navigator's page index binds that page to the viewer. Dragging with the left button pans the
 * scroll viewer, and the mouse wheel zooms the viewer.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Selvorix.Documents.Controls;
using Selvorix.XPSViewer.Viewer;

namespace Selvorix.XPSViewer
{
    public partial class NormalPage : Page
    {
        VirtualizingPageCollection m_pages;
        PageContextBase m_currentPage;

        public NormalPage()
        {
            InitializeComponent();
            Loaded += NormalPage_Loaded;
        }

        void NormalPage_Loaded(object sender, RoutedEventArgs e)
        {
            m_pages = DataSource.CreatePageCollection();
            DataSource.PackageReader = new Selvorix.Documents.IO.DefaultPackageReader(new System.Uri("DM.xps", System.UriKind.Relative));
            // Passes null for the view-mode picker, so ApplyAppearance neither shows nor themes
            // one in this view.
            ApplySkin();
        }

        public void ApplySkin()
        {
            App.ApplyAppearance(LayoutRoot, rctThumb, rctToolbar, Navigator, rctViewer, PageViewer, thm, fs, thv, Thumbv, Hyperlink, null);
        }

        /// <summary>
        /// Null when no drag is under way; a button press sets it and StopScroll clears it, so
        /// MouseMove pans only between the two.
        /// </summary>
        private Point? m_scrollStartPoint;
        private Point m_scrollStartOffset;

        /// <summary>
        /// Start scrolling when button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageViewerBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_scrollStartPoint  = e.GetPosition(ScrollViewer);
            m_scrollStartOffset = new Point(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset);
            // Capturing the mouse keeps MouseMove and the button-up coming to this border even
            // when the pointer leaves it during a drag.
            PageViewerBorder.CaptureMouse();
        }

        /// <summary>
        /// Scroll (when button is down)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageViewerBorder_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_scrollStartPoint.HasValue)
            {
                Point currentPoint = e.GetPosition(ScrollViewer);
                // The content follows the pointer. For example, with a start offset of 100 and a
                // press at x 50, moving to x 30 gives an offset of 100 + 50 - 30 = 120.
                ScrollViewer.ScrollToHorizontalOffset(
                    m_scrollStartOffset.X + m_scrollStartPoint.Value.X - currentPoint.X);
                ScrollViewer.ScrollToVerticalOffset(
                    m_scrollStartOffset.Y + m_scrollStartPoint.Value.Y - currentPoint.Y);
            }
        }

        /// <summary>
        /// End when mouse button is release
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageViewerBorder_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StopScroll();
        }

        /// <summary>
        /// Ends the drag when the capture is lost without a button-up, so a later move does not
        /// pan.
        /// </summary>
        private void PageViewerBorder_LostMouseCapture(object sender, MouseEventArgs e)
        {
            StopScroll();
        }

        private void StopScroll()
        {
            PageViewerBorder.ReleaseMouseCapture();
            m_scrollStartPoint = null;
        }

        private void PageViewerBorder_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A null scale counts as 1.0. Each notch up multiplies by 1.1, capped at 10; each
            // notch down divides by 1.1, floored at 0.02. For example, 1.0 becomes 1.1 or about
            // 0.909.
            double scale = PageViewer.Scale ?? 1.0;
            if (e.Delta > 0)
            PageViewer.Scale = Math.Min(10, scale * 1.1);
            else
                PageViewer.Scale = Math.Max(0.02, scale / 1.1);
            // Marking the wheel event handled keeps it from also scrolling whatever lies outside.
            e.Handled = true;
        }

        #region ページの遷移

        /// <summary>
        /// Hands the viewer's page over: the old page is marked not in use and the new one in use.
        /// An index outside the collection, such as -1, gives null, and the viewer is left with no
        /// page.
        /// </summary>
        private void Navigator_PageIndexChanged(object sender, EventArgs e)
        {
            //ページ参照数を減らす    
            if (m_currentPage != null)
                m_currentPage.IsInUse = false;
            //ページ参照数を増やす   
            m_currentPage = m_pages.ElementAtOrDefault(Navigator.PageIndex);
            if (m_currentPage != null)
                m_currentPage.IsInUse = true;

            PageViewer.DataContext = m_currentPage; //Datacontextが変わったら再描画される

        }

        #endregion

       
        private void DataSource_LoadError(object sender, ErrorEventArgs e)
        {   
        }

        #region イベント


        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Leaving the page detaches the package from DataSource.
            DataSource.PackageReader = null;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// One-based view of the navigator's zero-based index: page number 1 is index 0.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return Navigator.PageIndex + 1;
            }
            set
            {
                Navigator.PageIndex = value - 1;
            }
        }

        public TextSelection Selection
        {
            get
            {
                // Always null, since this view offers no text selection.
                return null;
            }
        }

        #endregion
    }
}
