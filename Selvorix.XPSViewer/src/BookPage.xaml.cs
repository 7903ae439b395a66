/*
 * Shows the document as a book once the page has loaded. It creates a page collection from the
 * data source and gives the book a new data provider over it each time that collection changes. It
 * then sets the data source's reader to a package at a relative URI and applies the shared
 * appearance. Leaving the page sets the data source's reader to null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Selvorix.Documents.Controls;
using Selvorix.Documents.IO;

namespace Selvorix.XPSViewer
{
    public partial class BookPage : Page
    {
        /// <summary>
        /// Kept in a field so the change handler can build each new provider over the same
        /// collection.
        /// </summary>
        private VirtualizingPageCollection pages;

        #region Constructors

        public BookPage()
        {
            InitializeComponent();
            this.Loaded += delegate
            {
                // The package is opened only after Loaded, when the named controls and the data
                // source exist. The book is handed the pages again whenever the document changes.
                this.pages = this.DataSource.CreatePageCollection();
                // The handler is attached before the reader is assigned on the next line, so no
                // change raised from that assignment on is missed.
                this.pages.CollectionChanged += delegate { this.book.SetData(new BookDataProvider(this.pages)); };
                this.DataSource.PackageReader = new DefaultPackageReader(new Uri("DM.xps", UriKind.Relative));
                this.ApplySkin();
            };
        }

        #endregion

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // The reader is cleared when navigation leaves the page.
            this.DataSource.PackageReader = null;
        }

        #region Methods

        public void ApplySkin()
        {
            // Passes the page's named controls to the application's appearance routine, followed
            // by a trailing null.
            App.ApplyAppearance(
                this.LayoutRoot, 
                this.rctThumb,
                this.rctToolbar, 
                this.Navigator,
                this.rctViewer,
                this.book,
                this.thm,
                this.fs,
                this.thv,
                this.Thumbv,
                this.Hyperlink,
                null);
        }

        #endregion
    }
}
