using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Selvorix.Documents.Controls;
using SLMitsuControls;

namespace Selvorix.XPSViewer
{
    /// <summary>
    /// Hands the pages of the document to the book of the book view: item i is a FixedPageViewer
    /// showing page i, which is loaded once the viewer asks for it. Only the pages near the one
    /// asked for last stay in use, so turning through a long document does not keep every page.
    /// </summary>
    internal class BookDataProvider : IDataProvider
    {
        /// <summary>
        /// How far from the page asked for last a page stays in use: the open spread and the
        /// spreads on either side of it.
        /// </summary>
        private const int KeptPages = 3;

        private readonly VirtualizingPageCollection pages;
        private readonly Dictionary<int, FixedPageViewer> pagesInUse;

        public BookDataProvider(VirtualizingPageCollection pages)
        {
            this.pages = pages;
            this.pagesInUse = new Dictionary<int, FixedPageViewer>();
        }

        public int GetCount()
        {
            return this.pages.Count();
        }

        public object GetItem(int index)
        {
            foreach (var far in this.pagesInUse.Where(p => Math.Abs(p.Key - index) > KeptPages).ToList())
            {
                ((PageContextBase)far.Value.DataContext).IsInUse = false;
                this.pagesInUse.Remove(far.Key);
            }

            // A page in use keeps its viewer, which holds its FixedPage: an element has one parent.
            FixedPageViewer viewer;
            if (this.pagesInUse.TryGetValue(index, out viewer))
            {
                return viewer;
            }

            // The viewer shows the page once it is loaded, as NormalPage's does (its DataContext
            // is the page, its FixedPage bound to the page's).
            var page = this.pages.ElementAtOrDefault(index);
            viewer = new FixedPageViewer { DataContext = page, Scale = null };
            viewer.SetBinding(FixedPageViewer.FixedPageProperty, new Binding("FixedPage"));
            if (page != null)
            {
                page.IsInUse = true;
                this.pagesInUse[index] = viewer;
            }
            return viewer;
        }
    }
}
