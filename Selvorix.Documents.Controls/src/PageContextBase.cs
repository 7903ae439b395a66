/*
 * Holds the shared state for one document page: its content, its current size, the loaded page and
 * any load error. The loaded page and the error exclude each other, since setting either to
 * non-null clears the other, and every replaced page is disposed. Derived contexts decide through
 * IsInUse whether a received page is kept. Load results arrive through OnLoadFixedPageCompleted,
 * which replaces the size with the loaded page's dimensions.
 */
using System;
using System.Windows;

namespace Selvorix.Documents.Controls
{
    public abstract class PageContextBase : NotifyPropertyChanged
    {
        #region Fields

        private Size fixedPageSize;
        private FixedPage fixedPage;
        private Exception fixedPageError;
        private DocumentDataSource owner;
        private PageContent pageContent;

        #endregion

        #region Constructors

        internal PageContextBase(DocumentDataSource owner, PageContent pageContent)
        {
            Owner = owner;
            PageContent = pageContent;

            // The size starts from the content's declared width and height and is replaced by the
            // loaded page's own size once loading completes; a null pageContent throws here.
            FixedPageSize = new Size(pageContent.Width, pageContent.Height);
        }

        #endregion

        #region Public Properties

        public abstract bool IsFixedPageOwner { get; }

        public abstract bool IsInUse { get; set; }

        #endregion

        #region Protected Properties

        protected DocumentDataSource Owner { 
            get
            {
                return owner;
            }

            private set
            {
                owner = value;
            }
        }

        #endregion

        #region Public Properties

        public PageContent PageContent {
            get
            {
                return pageContent;
            }

            private set
            {
                pageContent = value;
            }
        }

        public Size FixedPageSize
        {
            get
            {
                return fixedPageSize;
            }

            private set
            {
                if (fixedPageSize != value)
                {
                    fixedPageSize = value;
                    OnPropertyChanged("FixedPageSize");
                }
            }
        }

        public FixedPage FixedPage
        {
            get
            {
                return fixedPage;
            }

            // The old page is always disposed. A new non-null page is stored only while IsInUse is
            // true, so a context that is not in use disposes the page it receives and keeps null.
            protected set
            {
                if (fixedPage != value)
                {
                    if (fixedPage != null)
                        fixedPage.Dispose();

                    // A page and an error never coexist. Clearing the error passes null into the
                    // error setter, which does not touch FixedPage again, so the two setters do
                    // not recurse.
                    if (value != null)
                        FixedPageError = null;

                    if (value == null || IsInUse)
                    {
                        fixedPage = value;
                        OnPropertyChanged("FixedPage");
                    }
                    else
                    {
                        value.Dispose();
                    }
                }
            }
        }

        public Exception FixedPageError
        {
            get
            {
                return fixedPageError;
            }

            protected set
            {
                if (fixedPageError != value)
                {
                    fixedPageError = value;

                    // The field is assigned before FixedPage is cleared, so the nested FixedPage
                    // setter sees a null value and leaves this error in place.
                    if (value != null)
                        FixedPage = null;

                    OnPropertyChanged("FixedPageError");
                }
            }
        }
        #endregion

        #region Internal Methods

        protected internal virtual void OnLoadFixedPageCompleted(FixedPage fixedPage, Exception error)
        {
            // A failed load leaves the last known size unchanged; the error argument is not used
            // at this level.
            if (fixedPage != null)
                FixedPageSize = new Size(fixedPage.Width, fixedPage.Height);
        }

        #endregion
    }
}
