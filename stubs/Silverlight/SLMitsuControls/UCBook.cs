// Stand-in for SLMitsuControls (a third-party Silverlight page-turn book control), which can't be had
// here: the book that the viewer's BookPage (Selvorix.XPSViewer) fills through SetData and pages through PageIndex.
// It shows two pages side by side, with no page-turn animation; a click on the right page turns
// forward, a click on the left page turns back.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SLMitsuControls
{
    /// <summary>
    /// Shows the pages of an <see cref="IDataProvider"/> as a book, two facing pages at a time:
    /// pages 0 and 1, then 2 and 3, and so on.
    /// </summary>
    public class UCBook : UserControl
    {
        /// <summary>
        /// Identifies the PageIndex dependency property.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty =
            DependencyProperty.Register("PageIndex", typeof(int), typeof(UCBook), new PropertyMetadata(0, OnPageIndexChanged));

        private readonly ContentControl leftPage;
        private readonly ContentControl rightPage;
        private IDataProvider dataProvider;
        private int shownFirstPage = -1;

        public UCBook()
        {
            this.leftPage = CreatePage(0);
            this.rightPage = CreatePage(1);
            this.leftPage.MouseLeftButtonUp += (sender, e) => this.Turn(-2);
            this.rightPage.MouseLeftButtonUp += (sender, e) => this.Turn(2);

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.Children.Add(this.leftPage);
            grid.Children.Add(this.rightPage);
            this.Content = grid;
        }

        /// <summary>
        /// Gets or sets the zero-based index of a page of the open spread. A value outside the
        /// pages is kept; the spread shown is then the nearest one.
        /// </summary>
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        /// <summary>
        /// Sets the source of the pages and shows the spread of <see cref="PageIndex"/> from it.
        /// </summary>
        /// <param name="dataProvider">The source of the pages; null empties the book.</param>
        public void SetData(IDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
            this.ShowSpread();
        }

        private static ContentControl CreatePage(int column)
        {
            var page = new ContentControl
            {
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };
            Grid.SetColumn(page, column);
            return page;
        }

        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Moving within the open spread keeps its pages.
            var book = (UCBook)d;
            if (book.FirstPage != book.shownFirstPage)
            {
                book.ShowSpread();
            }
        }

        private int Count
        {
            get { return this.dataProvider == null ? 0 : this.dataProvider.GetCount(); }
        }

        /// <summary>
        /// The first page of the spread that shows PageIndex, within the pages.
        /// </summary>
        private int FirstPage
        {
            get { return Math.Max(0, Math.Min(this.PageIndex, this.Count - 1)) / 2 * 2; }
        }

        /// <summary>
        /// Moves by a spread, forward (+2) or back (-2), unless that leaves the pages.
        /// </summary>
        private void Turn(int delta)
        {
            int first = this.FirstPage + delta;
            if (first >= 0 && first < this.Count)
            {
                this.PageIndex = first;
            }
        }

        private void ShowSpread()
        {
            int count = this.Count;
            int first = this.FirstPage;
            this.shownFirstPage = first;
            this.leftPage.Content = first < count ? this.dataProvider.GetItem(first) : null;
            this.rightPage.Content = first + 1 < count ? this.dataProvider.GetItem(first + 1) : null;
        }
    }
}
