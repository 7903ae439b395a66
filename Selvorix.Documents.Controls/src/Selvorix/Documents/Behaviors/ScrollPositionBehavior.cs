/*
 * Keeps a scroll viewer centred on the same relative point of its content when the content's
 * extent changes. On each layout pass it does one of two things. After an extent change it
 * rescrolls to the stored centre. Otherwise, when the offset has moved, it records the new centre
 * as a fraction of the extent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Selvorix.Documents.Behaviors
{
    internal class ScrollPositionBehavior : Behavior<ScrollViewer>
    {
        #region Fields

        private double lastExtentWidth;
        private double lastExtentHeight;
        private double lastHorizontalOffset;
        private double lastVerticalOffset;
        private double relativeCenterX;

        private double relativeCenterY;

        #endregion

        #region Protected Methods

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.LayoutUpdated += OnLayoutUpdated;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.LayoutUpdated -= OnLayoutUpdated;
        }

        #endregion

        #region Private Methods

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            var scrollViewer = AssociatedObject;

            // For example, a stored centre of 0.2 with a new extent width of 2000 and a viewport
            // width of 200 scrolls to 0.2 * 2000 - 100 = 300; offsets below zero are clamped to 0.
            if (scrollViewer.ExtentHeight != lastExtentHeight || scrollViewer.ExtentWidth != lastExtentWidth)
            {
                scrollViewer.ScrollToHorizontalOffset(
                    Math.Max(relativeCenterX * scrollViewer.ExtentWidth - 0.5 * scrollViewer.ViewportWidth, 0));
                scrollViewer.ScrollToVerticalOffset(
                    Math.Max(relativeCenterY * scrollViewer.ExtentHeight - 0.5 * scrollViewer.ViewportHeight, 0));

                lastExtentHeight = AssociatedObject.ExtentHeight;
                lastExtentWidth = AssociatedObject.ExtentWidth;

                return;
            }

            // The scroll made above changes the offset, so a later pass records the centre again
            // from the actual offset. With offset 100, viewport 200 and extent 1000, the centre is
            // 0.2.
            if (scrollViewer.HorizontalOffset != lastHorizontalOffset || scrollViewer.VerticalOffset != lastVerticalOffset)
            {
                if (scrollViewer.ExtentWidth > 0)
                {
                    relativeCenterX = (scrollViewer.HorizontalOffset + 0.5 * scrollViewer.ViewportWidth) 
                        / scrollViewer.ExtentWidth;
                    relativeCenterY = (scrollViewer.VerticalOffset + 0.5 * scrollViewer.ViewportHeight)
                        / scrollViewer.ExtentHeight;
                }

                lastHorizontalOffset = scrollViewer.HorizontalOffset;
                lastVerticalOffset = scrollViewer.VerticalOffset;
            }
        }

        #endregion
    }
}
