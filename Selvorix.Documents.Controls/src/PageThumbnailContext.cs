/*
 * Represents a page shown as a thumbnail that never keeps the loaded page itself. Until a real
 * thumbnail exists it shows a blank bitmap of the scaled size, and IsInUse registers or
 * unregisters it with the owner. OnLoadFixedPageCompleted renders the loaded page once into the
 * thumbnail, after which IsInUse changes nothing.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Selvorix.Documents.Controls
{
    public class PageThumbnailContext : PageContextBase
    {
        #region Fields

        private Size maxThumbnailSize;

        private bool isThumbnailPending;
        private ImageSource fixedPageThumbnail;

        #endregion

        #region Constructors

        internal PageThumbnailContext(DocumentDataSource owner, PageContent pageContent, Size maxThumbnailSize)
            : base(owner, pageContent)
        {
            isThumbnailPending = true;
            this.maxThumbnailSize = maxThumbnailSize;

            FixedPageThumbnail = CreatePlaceholderThumbnail();
        }

        /// <summary>
        /// Scales the page by the smaller of the two ratios so it fits inside the maximum size with
        /// its aspect kept. For a 100x100 maximum and an 800x1000 page, the factors are 0.125 and
        /// 0.1, giving an 80x100 blank bitmap.
        /// </summary>
        private ImageSource CreatePlaceholderThumbnail()
        {
            var factorW = maxThumbnailSize.Width / FixedPageSize.Width;
            var factorH = maxThumbnailSize.Height / FixedPageSize.Height;

            var factor = Math.Min(factorW, factorH);

            var result = new WriteableBitmap(
                                (int)(FixedPageSize.Width * factor),
                                (int)(FixedPageSize.Height * factor));

            result.Invalidate();

            return result;
        }

        #endregion

        #region Public Properties

        public override bool IsFixedPageOwner
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always reports false, so the base FixedPage setter disposes any page handed to it
        /// instead of storing it.
        /// </summary>
        public override bool IsInUse
        {
            get
            {
                return false;
            }

            set
            {
                if (FixedPageError != null)
                {
                    // When the FixedPage could not be loaded there is nothing to do, 
                    // because it will not be revived by the DocumentDataSource.

                    return;
                }

                if (isThumbnailPending)
                {
                    if (value)
                        Owner.AddPageContext(this);
                    else
                        Owner.RemovePageContext(this);
                }
            }
        }

        public ImageSource FixedPageThumbnail {
            get
            {
                return fixedPageThumbnail;
            }

            private set
            {
                fixedPageThumbnail = value;
            }
        }
        #endregion

        #region Internal Methods

        protected internal override void OnLoadFixedPageCompleted(FixedPage fixedPage, Exception error)
        {
            base.OnLoadFixedPageCompleted(fixedPage, error);

            FixedPageError = error;

            if (fixedPage != null && isThumbnailPending)
            {
                FixedPageThumbnail = fixedPage.CreateBitmap(maxThumbnailSize);
                isThumbnailPending = false;

                // The thumbnail setter raises no notification, so it is raised here. A later
                // completion finds isThumbnailPending false and leaves the thumbnail as it is.
                OnPropertyChanged("FixedPageThumbnail");
            }
        }

        #endregion
    }
}
