/*
 * Attaches to a framework element so it acts as a hyperlink whose target comes from the FixedPage
 * navigate URI attached property. On attach, it sets a hand cursor and a tooltip showing the URI,
 * and it hooks left mouse clicks. Each click passes the URI to the associated page's OnLinkClick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selvorix.Documents.Behaviors;

namespace Selvorix.Documents.Behaviors
{
    /// <summary>
    /// The default hyperlink behavior.
    /// </summary>
    public class DefaultHyperlinkBehavior : ElementBehavior<FrameworkElement>
    {
        protected Uri NavigateUri
        {
            get
            {
                // The URI is read each time rather than cached, so a click uses the element's
                // current value.
                return FixedPage.GetNavigateUri(AssociatedObject);
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Cursor = Cursors.Hand;
            ToolTipService.SetToolTip(AssociatedObject, NavigateUri.OriginalString);
            AssociatedObject.MouseLeftButtonDown += OnAssociatedObjectMouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // The handler is unhooked so the detached element stops sending clicks to the page.
            AssociatedObject.MouseLeftButtonDown -= OnAssociatedObjectMouseLeftButtonDown;
        }

        protected virtual void OnAssociatedObjectMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AssociatedPage.OnLinkClick(NavigateUri);
        }
    }
}
