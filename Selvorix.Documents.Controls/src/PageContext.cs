namespace Selvorix.Documents.Controls
{
    using System;
    using System.Windows;


    /// <summary>
    /// Provides a container for a loaded page.
    /// </summary>
    public class PageContext : PageContextBase
    {
        private bool isInUse;
        private Size desiredPageContainerSize;
        private double? desiredPageScale;
        private ITextContainer textContainer;

        internal PageContext(DocumentDataSource owner, PageContent pageContent)
            : base(owner, pageContent)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the instance is responsible for loading and owning the page's content.
        /// </summary>
        /// <value>The fixed page owner.</value>
        public override bool IsFixedPageOwner
        {
            get
            {
                // This context always owns and loads its own fixed page.
                return true;
            }
        }

        /// <summary>
        /// Gets or sets whether the page is currently visible and being used.
        /// </summary>
        /// <value><c>true</c> if this page is in use, otherwise <c>false</c>.</value>
        public override bool IsInUse
        {
            get
            {
                return this.isInUse;
            }

            set
            {
                // After a load error the setter is ignored, so visibility changes never retry a
                // failed page.
                if (this.FixedPageError != null)
                {
                    return;
                }

                if (this.isInUse != value)
                {
                    this.isInUse = value;
                    if (this.isInUse)
                    {
                        // Registers with the owner only when no page is held yet. The result
                        // arrives through OnLoadFixedPageCompleted.
                        if (this.FixedPage == null)
                        {
                            this.Owner.AddPageContext(this);
                        }
                    }
                    else
                    {
                        // Leaving use unregisters the page and drops the FixedPage reference, so
                        // the page must be loaded again the next time it is used.
                        this.Owner.RemovePageContext(this);

                        this.FixedPage = null;
                        this.isInUse = false;
                    }

                    // Raised only after the state and any owner registration have changed.
                    this.OnPropertyChanged("IsInUse");
                }
            }
        }

        /// <summary>
        /// Gets or sets the desired size of the page container.
        /// </summary>
        /// <value>The desired size of the page container.</value>
        public Size DesiredPageContainerSize
        {
            get
            {
                return this.desiredPageContainerSize;
            }

            set
            {
                if (this.desiredPageContainerSize != value)
                {
                    this.desiredPageContainerSize = value;
                    OnPropertyChanged("DesiredPageContainerSize");
                }
            }
        }

        /// <summary>
        /// Gets or sets the desired page scale.
        /// </summary>
        /// <value>The desired page scale.</value>
        public double? DesiredPageScale
        {
            get
            {
                return this.desiredPageScale;
            }

            set
            {
                if (this.desiredPageScale != value)
                {
                    this.desiredPageScale = value;
                    OnPropertyChanged("DesiredPageScale");
                }
            }
        }

        /// <summary>
        /// Gets the text container for the associated page.
        /// </summary>
        /// <value>The text container.</value>
        public ITextContainer TextContainer
        {
            get
            {
                return this.textContainer;
            }

            set
            {
                // Reference comparison: assigning the same container raises no notification.
                if (this.TextContainer != value)
                {
                    this.textContainer = value;
                    this.OnPropertyChanged("TextContainer");
                }
            }
        }

        /// <summary>
        /// Called when the load fixed page has completed.
        /// </summary>
        /// <param name="fixedPage">The fixed page.</param>
        /// <param name="error">The error.</param>
        protected internal override void OnLoadFixedPageCompleted(FixedPage fixedPage, Exception error)
        {
            // The base handling runs first. Then page and error are stored; a non-null error
            // freezes IsInUse from here on.
            base.OnLoadFixedPageCompleted(fixedPage, error);

            this.FixedPage = fixedPage;
            this.FixedPageError = error;
        }
    }
}
