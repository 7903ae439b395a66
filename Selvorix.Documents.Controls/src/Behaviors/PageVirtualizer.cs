/*
 * Tracks which pages of an ItemsControl are on screen and which one the user is mainly looking at.
 * On the first layout pass that produces descendants, it finds a ScrollViewer and subscribes to
 * that viewer's layout updates. Each update restarts a short timer, so a burst of layout changes
 * leads to one check. The check marks every PageContextBase item's IsInUse flag and sets
 * VisiblePageNumber to the page with the largest visible area. The scrollPanel, virtualizing flag
 * and timer are set during attach and read by every later check.
 */
namespace Selvorix.Documents.Controls.Behaviors
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;
    using System.Windows.Media;
    using System.Windows.Threading;


    /// <summary>
    /// Provides a behavior for an <see cref="ItemsControl"/>
    /// that updates the state of the items.
    /// </summary>
    public class PageVirtualizer : Behavior<ItemsControl>, INotifyPropertyChanged
    {
        private PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Starts at 0, and a check that finds no intersecting page sets it back to 0.
        /// </summary>
        private int visiblePageNumber;
        private ScrollViewer scrollPanel;
        private DispatcherTimer checkTimer;
        /// <summary>
        /// Captured once when the scroll viewer is resolved; when false, every realized container
        /// is marked in use regardless of position.
        /// </summary>
        private bool virtualizing;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageVirtualizer"/> class.
        /// </summary>
        public PageVirtualizer()
        {
            this.visiblePageNumber = 0;
            this.checkTimer = new DispatcherTimer();
            // Each layout update restarts this interval, so a check runs only after 50 ms without
            // further updates.
            this.checkTimer.Interval = TimeSpan.FromMilliseconds(50);
            this.checkTimer.Tick += CheckTimerTicks;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <returns>The event that is raised when a property's value changes.</returns>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: if another thread swapped the field between the read and
            // CompareExchange, the loop retries against the newer delegate so no handler is lost.
            add
            {
                var handlerReference = this.propertyChanged;
                PropertyChangedEventHandler comparedValue;
                do
                {
                    comparedValue = handlerReference;
                    var newValue = (PropertyChangedEventHandler)Delegate.Combine(comparedValue, value);
                    handlerReference = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newValue, comparedValue);
                } while (handlerReference != comparedValue);
            }

            remove
            {
                var handlerReference = this.propertyChanged;
                PropertyChangedEventHandler comparedValue;
                do
                {
                    comparedValue = handlerReference;
                    var newValue = (PropertyChangedEventHandler)Delegate.Remove(comparedValue, value);
                    handlerReference = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, newValue, comparedValue);
                } while (handlerReference != comparedValue);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets or sets the visible page number.
        /// </summary>
        /// <value>The visible page number.</value>
        public int VisiblePageNumber
        {
            get
            {
                return this.visiblePageNumber;
            }

            // Raises PropertyChanged only on an actual change, so repeated checks landing on the
            // same page stay silent.
            private set
            {
                if (this.visiblePageNumber != value)
                {
                    this.visiblePageNumber = value;
                    OnPropertyChanged("VisiblePageNumber");
                }
            }
        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            this.AssociatedObject.LayoutUpdated += new EventHandler(Attached_LayoutUpdated);
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // Both subscriptions and the timer are released here so no tick fires against a
            // detached control; scrollPanel may still be null if no layout produced descendants.
            this.AssociatedObject.LayoutUpdated -= Attached_LayoutUpdated;

            if (this.scrollPanel != null)
            {
                this.scrollPanel.LayoutUpdated -= ScrollPanel_LayoutUpdated;
                this.scrollPanel = null;
            }

            this.checkTimer.Stop();
        }

        private void Attached_LayoutUpdated(object sender, EventArgs e)
        {
            // Layout can run before the template has created any children, so the handler waits
            // for a pass that has descendants and then unsubscribes so the lookup happens once.
            var descendants = this.AssociatedObject.Descendants();
            if (descendants.Count() > 0)
            {
                this.AssociatedObject.LayoutUpdated -= Attached_LayoutUpdated;

                this.scrollPanel = this.AssociatedObject.Descendants().OfType<ScrollViewer>().FirstOrDefault();

                if (this.scrollPanel == null)
                {
                    // A ScrollViewer inside the control's template is preferred; the direct parent
                    // is the fallback.
                    this.scrollPanel = this.AssociatedObject.Parent as ScrollViewer;
                }

                if (this.scrollPanel != null)
                {
                    this.scrollPanel.LayoutUpdated += new EventHandler(ScrollPanel_LayoutUpdated);
                }

                this.virtualizing = VirtualizingStackPanel.GetIsVirtualizing(this.AssociatedObject);
            }
        }

        private void ScrollPanel_LayoutUpdated(object sender, EventArgs e)
        {
            TriggerCheck();
        }

        private void CheckTimerTicks(object sender, EventArgs e)
        {
            PerformVirtualizingCheck();
        }

        private void TriggerCheck()
        {
            // Stop then Start resets the countdown.
            this.checkTimer.Stop();
            this.checkTimer.Start();
        }

        private void PerformVirtualizingCheck()
        {
            // Stopping here makes the timer one-shot per burst; the next layout update arms it
            // again.
            this.checkTimer.Stop();

            if (this.AssociatedObject.ItemsSource == null)
            {
                // nothing to do
                return;
            }

            // The viewport in the scroll content's coordinates: offsets give the top-left,
            // viewport sizes give the extent.
            var scrollViewport = new Rect(this.scrollPanel.HorizontalOffset, this.scrollPanel.VerticalOffset, this.scrollPanel.ViewportWidth, this.scrollPanel.ViewportHeight);
            var scrollItemsPanel = (UIElement) this.scrollPanel.Content;
            var currentPageSize = new Size();
            var pageNumber = 0;

            foreach (PageContextBase pageItem in this.AssociatedObject.ItemsSource.OfType<PageContextBase>())
            {
                var pageControl = (FrameworkElement)this.AssociatedObject.ItemContainerGenerator.ContainerFromItem(pageItem);
                // No container means the item is not realized, so its page content is released.
                if (pageControl == null)
                {
                    pageItem.IsInUse = false;
                    continue;
                }

                if (!this.virtualizing)
                {
                    pageItem.IsInUse = true;
                    continue;
                }

                var transform = pageControl.SafeTransformToVisual(scrollItemsPanel);
                if (transform == null)
                {
                    pageItem.IsInUse = false;
                    continue;
                }

                var pageLocation = transform.Transform(new Point(0, 0));
                var pageRenderBounds = new Rect(pageLocation.X, pageLocation.Y, pageControl.ActualWidth, pageControl.ActualHeight);
                // Intersect turns the rectangle into Rect.Empty when there is no overlap, whose
                // width and height are negative infinity, so the test below fails.
                pageRenderBounds.Intersect(scrollViewport);

                if (pageRenderBounds.Width > 0 && pageRenderBounds.Height > 0)
                {
                    pageItem.IsInUse = true;

                    // Keeps the page with the largest visible area, e.g. page 3 showing 800×200 =
                    // 160000 loses to page 4 showing 800×400 = 320000; on equal areas the earlier
                    // page wins because the comparison is strict.
                    if (pageRenderBounds.Width * pageRenderBounds.Height > currentPageSize.Width * currentPageSize.Height)
                    {
                        pageNumber = pageItem.PageContent.PageNumber;
                        currentPageSize = new Size(pageRenderBounds.Width, pageRenderBounds.Height);
                    }
                }
                else
                {
                    pageItem.IsInUse = false;
                }
            }

            this.VisiblePageNumber = pageNumber;
        }
    }
}
