/*
 * Shows or hides the thumbnail area when the button is clicked by resizing columns 0 and 2 of the
 * Grid that holds ThumbsBorder. A nonzero width in column 0 collapses both columns to zero;
 * otherwise both are set to size to their content. ThumbsBorder is a dependency property so it can
 * be set in markup.
 */
using Selvorix.Documents.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Selvorix.XPSViewer
{
    public class ThumbsBehavior:Behavior<Button>
    {
        #region Constructors

        static ThumbsBehavior()
        {
            // Registered with no metadata, so the default is null and no change callback runs.
            ThumbsBorderProperty = DependencyProperty.Register("ThumbsBorder", typeof(Border), typeof(ThumbsBehavior), null);
        }

        #endregion

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Click += new RoutedEventHandler(AssociatedObject_Click);
        }

        void AssociatedObject_Click(object sender, RoutedEventArgs e)
        {
            // Requires ThumbsBorder to be set and its parent to be a Grid with at least three
            // columns; otherwise the click throws.
            var col=(ThumbsBorder.Parent as Grid).ColumnDefinitions[0];
            if (col.Width.Value != 0)
            {
                (ThumbsBorder.Parent as Grid).ColumnDefinitions[0].Width = new GridLength(0);
                (ThumbsBorder.Parent as Grid).ColumnDefinitions[2].Width = new GridLength(0);
            }
            else
            {
                (ThumbsBorder.Parent as Grid).ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Auto);
                (ThumbsBorder.Parent as Grid).ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Auto);
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // A new delegate over the same method and instance compares equal, so this removes the
            // handler added in OnAttached.
            this.AssociatedObject.Click -= new RoutedEventHandler(AssociatedObject_Click);
        }

        public static readonly DependencyProperty ThumbsBorderProperty;
        public Border ThumbsBorder
        {
            get
            {
                return (Border)base.GetValue(ThumbsBorderProperty);
            }
            set
            {
                base.SetValue(ThumbsBorderProperty, value);
            }
        }
    }
}
