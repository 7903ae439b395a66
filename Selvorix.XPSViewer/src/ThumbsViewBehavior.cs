/*
 * Hooks onto a Button so that each click switches between the thumbnail panel and the page viewer.
 * The panel is hidden by moving its TranslateTransform 10000 units to the left, not by collapsing
 * it. The viewer is collapsed while the panel is in view and shown while it is moved away. The
 * click handler is added on attach and removed on detach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace Selvorix.XPSViewer
{
    public class ThumbsViewBehavior : Behavior<Button>
    {
        public ThumbsViewBehavior()
        {
            isShowThumbs = false;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Click += OnClick;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removing the handler stops clicks from reaching this behavior after it is detached.
            this.AssociatedObject.Click -= OnClick;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            // Only an offset of exactly -10000 counts as hidden, so a click from any other offset,
            // 0 included, hides the panel. The panel's RenderTransform must be a
            // TranslateTransform.
            if ((App.ThumbView.RenderTransform as TranslateTransform).X == -10000)
            {
                (App.ThumbView.RenderTransform as TranslateTransform).X = 0;
                App.RectViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                (App.ThumbView.RenderTransform as TranslateTransform).X = -10000;
                App.RectViewer.Visibility = Visibility.Visible;
            }
        }

        #region Private variables
        private bool isShowThumbs;
        #endregion

    }
}
