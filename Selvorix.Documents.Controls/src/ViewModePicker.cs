/*
 * Lets the user choose one view mode from a collection by keeping a template Selector and the
 * SelectedViewMode dependency property in step. Replacing ViewModes rebinds the selector and picks
 * a new selection, preferring a mode marked IsDefault and otherwise the first one. Selection
 * changes travel both ways: the property callback writes the selector's SelectedItem, and the
 * selector's SelectionChanged writes the property.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Selvorix.Documents.Controls
{
    [TemplatePart(Name = "Selector", Type = typeof(Selector))]
    public class ViewModePicker : ControlBase
    {
        static ViewModePicker()
        {
            SelectedViewModeProperty = DependencyProperty.Register(
                "SelectedViewMode",
                typeof(ViewMode),
                typeof(ViewModePicker),
                new PropertyMetadata(null, OnSelectedViewModeChanged));

            ViewModesProperty = DependencyProperty.Register(
                "ViewModes",
                typeof(ViewModeCollection),
                typeof(ViewModePicker),
                new PropertyMetadata(null, OnViewModesChanged));
        }

        /// <summary>
        /// Setting ViewModes here runs OnViewModesChanged, so a new picker already has a
        /// SelectedViewMode while _Selector is still null.
        /// </summary>
        public ViewModePicker()
        {
            DefaultStyleKey = typeof(ViewModePicker);

            // Set up the view modes
            ViewModes = new ViewModeCollection(ViewMode.GetDefaultItems());
        }

        public static readonly DependencyProperty SelectedViewModeProperty;
        public static readonly DependencyProperty ViewModesProperty;

        private Selector _Selector;

        private static void OnSelectedViewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ViewModePicker)d).OnViewModeChanged((ViewMode)e.OldValue, (ViewMode)e.NewValue);
        }

        private static void OnViewModesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ViewModePicker)d).OnViewModesChanged((ViewModeCollection)e.OldValue, (ViewModeCollection)e.NewValue);
        }

        private void OnViewModeChanged(ViewMode oldValue, ViewMode newValue)
        {
            SelectedViewModeChanged();
        }

        /// <summary>
        /// The code rebinds with ViewModes rather than newValue, which is equivalent because inside
        /// this callback both hold the new collection.
        /// </summary>
        private void OnViewModesChanged(ViewModeCollection oldValue, ViewModeCollection newValue)
        {
            // Update the Selector.
            if (this._Selector != null)
                this._Selector.ItemsSource = ViewModes;

            // Re-evaluate the selected view mode.
            if (newValue == null)
            {
                // A null collection clears the selection, which in turn pushes null to the
                // selector.
                SelectedViewMode = null;
            }
            else
            {
                // Try to find the default view mode.
                var viewMode = newValue.FirstOrDefault(m => m.IsDefault);

                // An empty collection gives null here as well, so the selection is cleared.
                if (viewMode == null)
                    viewMode = newValue.FirstOrDefault();

                SelectedViewMode = viewMode;
            }
        }

        /// <summary>
        /// This is called from the SelectedViewMode callback and from OnApplyTemplate, and before a
        /// template is applied the value lives only in the property.
        /// </summary>
        private void SelectedViewModeChanged()
        {
            if (this._Selector != null)
                this._Selector.SelectedItem = this.SelectedViewMode;
        }

        public ViewMode SelectedViewMode
        {
            get { return (ViewMode)GetValue(SelectedViewModeProperty); }
            set { SetValue(SelectedViewModeProperty, value); }
        }

        public ViewModeCollection ViewModes
        {
            get { return (ViewModeCollection)GetValue(ViewModesProperty); }
            set { SetValue(ViewModesProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Remove handler for the previous Selector.
            if (this._Selector != null)
                this._Selector.SelectionChanged -= this.Selector_SelectionChanged;

            // The call passes true, and the lines below use the returned part directly.
            this._Selector = GetTemplateChild<Selector>("Selector", true);

            // Add handler to the Selector.
            this._Selector.ItemsSource = this.ViewModes;
            // The handler is attached after ItemsSource is set, and the following
            // SelectedViewModeChanged then selects the current mode in the new selector.
            this._Selector.SelectionChanged += this.Selector_SelectionChanged;

            // Synchronize the selector.
            SelectedViewModeChanged();
        }

        /// <summary>
        /// Only a change that adds exactly one item updates the property, so clearing the selection
        /// leaves SelectedViewMode as it was. Writing the value back to the selector does not loop,
        /// because dependency property callbacks run only when the value actually changes.
        /// </summary>
        private void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 1)
                this.SelectedViewMode = (ViewMode)e.AddedItems[0];
        }
    }
}
