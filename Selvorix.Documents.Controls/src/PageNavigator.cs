/*
 * Lets the user move through a paged document by showing a one-based page number, a page total and
 * previous/next buttons, all bound to two integer dependency properties. Changes to PageCount and
 * PageIndex flow through property-changed callbacks, which clamp the index, refresh the template
 * parts and raise PageIndexChanged. Input from the text box and the buttons only ever writes
 * PageIndex, so the same clamping applies to it. Template parts are looked up in OnApplyTemplate
 * and may be absent, and every access to them checks for null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Selvorix.Documents.Controls
{
    [TemplatePart(Name = "NextPage", Type = typeof(Button))]
    [TemplatePart(Name = "PageIndex", Type = typeof(TextBox))]
    [TemplatePart(Name = "PreviousPage", Type = typeof(Button))]
    [TemplatePart(Name = "PageCount", Type = typeof(TextBlock))]
    public class PageNavigator : ControlBase
    {
        /// <summary>
        /// Raised from the PageIndex callback after clamping and refreshing, so handlers read the
        /// clamped value.
        /// </summary>
        public event EventHandler PageIndexChanged;

        public static readonly DependencyProperty PageIndexProperty;
        public static readonly DependencyProperty PageCountProperty;

        static PageNavigator()
        {
            // The default of -1 together with the PageCount default of 0 is the same "no pages"
            // state that the clamp produces.
            PageIndexProperty = DependencyProperty.Register(
                "PageIndex",
                typeof(int),
                typeof(PageNavigator),
                new PropertyMetadata(-1, OnPageIndexChanged));

            PageCountProperty = DependencyProperty.Register(
                "PageCount",
                typeof(int),
                typeof(PageNavigator),
                new PropertyMetadata(0, OnPageCountChanged));
        }

        public PageNavigator()
        {
            DefaultStyleKey = typeof(PageNavigator);
        }

        private static void OnPageCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PageNavigator)d).OnPageCountChanged((int)e.OldValue, (int)e.NewValue);
        }

        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PageNavigator)d).OnPageIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Any new count moves the position back to the first page, or to -1 when the count is 0.
        /// </summary>
        private void OnPageCountChanged(int oldValue, int newValue)
        {
            if (newValue < 0)
                throw new ArgumentOutOfRangeException("value");

            // A value of 0 means "unknown".
            this.PageIndex = newValue > 0 ? 0 : -1;

            // This must run even when the reset leaves PageIndex unchanged, because then no index
            // callback fires; for example, PageIndex 0 with the count going from 5 to 8 still
            // needs the label and the Next button updated.
            SynchronizePageInfo();
        }

        /// <summary>
        /// Reassigning PageIndex inside its own callback re-enters this method only when the clamp
        /// changes the value. With PageCount 5, a value of 7 becomes Min(7, 4) = 4 and -3 becomes
        /// Max(0, -3) = 0. With PageCount 0, every value ends at -1.
        /// </summary>
        private void OnPageIndexChanged(int oldValue, int newValue)
        {
            // Keep PageIndex in the range [0, this.PageCount - 1].
            this.PageIndex = Math.Max(this.PageCount > 0 ? 0 : -1, Math.Min(newValue, PageCount - 1));

            SynchronizePageInfo();
            RaisePageIndexChanged();
        }

        private void RaisePageIndexChanged()
        {
            if (this.PageIndexChanged != null)
                this.PageIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The text box shows PageIndex + 1, so index 0 appears as 1 and the empty state -1 appears
        /// as 0. With PageCount 0 and PageIndex -1, both buttons are disabled because -1 &gt; 0 and
        /// -1 &lt; -1 are both false.
        /// </summary>
        private void SynchronizePageInfo()
        {
            // Update PageIndex.
            if (this._PageIndex != null)
                this._PageIndex.Text = String.Format(CultureInfo.CurrentCulture, "{0}", PageIndex + 1);

            // Update PageCount.
            if (this._PageCount != null)
                this._PageCount.Text = String.Format(CultureInfo.CurrentCulture, "of {0}", PageCount);

            // Update PreviousPage.
            if (this._PreviousPage != null)
                this._PreviousPage.IsEnabled = PageIndex > 0;

            // Update NextPage.
            if (this._NextPage != null)
                this._NextPage.IsEnabled = PageIndex < PageCount - 1;
        }

        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        /// <summary>
        /// These hold the parts found by the latest OnApplyTemplate, and any of them may be null
        /// when the template lacks that part.
        /// </summary>
        private TextBox _PageIndex;
        private TextBlock _PageCount;
        private Button _PreviousPage;
        private Button _NextPage;

        /// <summary>
        /// Handlers are detached before the lookup so that a re-applied template does not leave
        /// handlers on old parts or subscribe twice to the same part. The final SynchronizePageInfo
        /// fills the new parts with values that may have been set before they existed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Remove handlers from the previous ones.
            if (this._PageIndex != null)
                this._PageIndex.KeyDown -= this.PageIndex_KeyDown;

            if (this._PreviousPage != null)
                this._PreviousPage.Click -= this.PreviousPage_Click;

            if (this._NextPage != null)
                this._NextPage.Click -= this.NextPage_Click;

            this._PageIndex = GetTemplateChild<TextBox>("PageIndex", false);
            this._PageCount = GetTemplateChild<TextBlock>("PageCount", false);
            this._PreviousPage = GetTemplateChild<Button>("PreviousPage", false);
            this._NextPage = GetTemplateChild<Button>("NextPage", false);

            // Add handlers to the new ones.
            if (this._PageIndex != null)
                this._PageIndex.KeyDown += this.PageIndex_KeyDown;

            if (this._PreviousPage != null)
                this._PreviousPage.Click += this.PreviousPage_Click;

            if (this._NextPage != null)
                this._NextPage.Click += this.NextPage_Click;

            // Synchronize.
            SynchronizePageInfo();
        }

        /// <summary>
        /// Only Enter commits the typed text. The number is read as one-based and stored minus one,
        /// and the PageIndex callback then clamps it and rewrites the text, so typing 99 with 5
        /// pages shows 5.
        /// </summary>
        private void PageIndex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                try
                {
                    this.PageIndex = int.Parse(this._PageIndex.Text, CultureInfo.InvariantCulture) - 1;
                }
                catch (FormatException)
                {
                    // Text that is not an integer is replaced by the current one-based page
                    // number, and PageIndex stays unchanged.
                    this._PageIndex.Text = (this.PageIndex + 1).ToString();
                }
                catch (OverflowException)
                {
                    // So is a number outside the range of an int.
                    this._PageIndex.Text = (this.PageIndex + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Stepping past either end is undone by the clamp in the PageIndex callback, and
        /// SynchronizePageInfo also disables the buttons at the ends.
        /// </summary>
        private void PreviousPage_Click(object sender, RoutedEventArgs e)
        {
            this.PageIndex--;
        }

        private void NextPage_Click(object sender, RoutedEventArgs e)
        {
            this.PageIndex++;
        }
    }
}
