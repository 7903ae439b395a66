using System.Windows;
using System.Windows.Interactivity;
using Selvorix.Documents.Navigation;

namespace Selvorix.Documents.Controls.Behaviors {
    /// <summary>
    /// Handles link clicks on a fixed page. Links that resolve inside the owning document scroll
    /// the text container, and all others are opened as web addresses.
    /// </summary>
    public class NavigationBehavior : Behavior<FixedPageViewer> {
        /// <summary>
        /// Identifies the <see cref="TextContainer"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextContainerProperty =
            DependencyProperty.Register("TextContainer", typeof(ITextContainer),
                typeof(NavigationBehavior), null);

        /// <summary>
        /// Gets or sets <see cref="TextContainer"/>.
        /// </summary>
        public ITextContainer TextContainer {
            get { return (ITextContainer)GetValue(TextContainerProperty); }
            set { SetValue(TextContainerProperty, value); }
        }

        /// <summary>
        /// The default "_blank" opens external links in a new browser window.
        /// </summary>
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.Register("TargetName", typeof(string),
                typeof(NavigationBehavior), new PropertyMetadata("_blank"));

        public string TargetName {
            get { return (string)GetValue(TargetNameProperty); }
            set { SetValue(TargetNameProperty, value); }
        }

        #region Overrides of Behavior<FixedPageViewer>

        /// <summary>
        /// Called after the behavior is attached to the <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>
        ///             </remarks>
        protected override void OnAttached() {
            base.OnAttached();
            // Must stay paired with the removal in OnDetaching so that a detached behaviour no
            // longer reacts to clicks.
            AssociatedObject.LinkClick += Handle_LinkClick;
        }

        /// <summary>
        /// Called when the behavior is being detached from its <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject"/>.
        ///             </remarks>
        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.LinkClick -= Handle_LinkClick;
        }

        #endregion

        private void Handle_LinkClick(object sender, LinkClickEventArgs e) {
            // Another handler has already dealt with this link.
            if (e.Handled) return;

            // Links are resolved against the document that owns the page shown now, so a page must
            // be present when a link is clicked.
            var xpsDocument = AssociatedObject.FixedPage.PageContent.Owner;
            LinkTarget linkTarget;

            if (xpsDocument.TryParseLinkTarget(e.NavigateUri, out linkTarget)) {
                // An internal link with no text container is left unhandled for other handlers and
                // is never sent to the browser.
                if (TextContainer != null) {
                    TextContainer.BringIntoView(linkTarget);
                    e.Handled = true;
                }
            } else {
                // Anything that is not a target inside this document goes to the browser, opened
                // in TargetName.
                HyperlinkNavigateButton.Navigate(e.NavigateUri, TargetName);
                e.Handled = true;
            }
        }
    }
}
