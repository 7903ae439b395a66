namespace Selvorix.Documents.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;


    /// <summary>
    /// Provides a UI for navigating navigation history.
    /// </summary>
    [TemplatePart(Name = "Forward", Type = typeof(Button))]
    [TemplatePart(Name = "Back", Type = typeof(Button))]
    public class HistoryNavigator : ControlBase
    {
        /// <summary>
        /// Identifies the History dependency property.
        /// </summary>
        public static readonly DependencyProperty HistoryProperty = DependencyProperty.Register(
            "History", typeof(NavigationHistory), typeof(HistoryNavigator), new PropertyMetadata(OnHistoryPropertyChanged));
        private Button forwardButton;
        private Button backwardButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryNavigator"/> class.
        /// </summary>
        public HistoryNavigator()
        {
            this.DefaultStyleKey = typeof(HistoryNavigator);
        }

        private static void OnHistoryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HistoryNavigator)d).OnHistoryPropertyChanged((NavigationHistory)e.OldValue, (NavigationHistory)e.NewValue);
        }

        /// <summary>
        /// Moves the PropertyChanged subscription to the new history, so a replaced history no
        /// longer drives the buttons.
        /// </summary>
        private void OnHistoryPropertyChanged(NavigationHistory oldValue, NavigationHistory newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= History_PropertyChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += History_PropertyChanged;
            }

            // Safe before the template is applied, because UpdateButtons skips buttons that are
            // not there.
            this.UpdateButtons();
        }

        /// <summary>
        /// Each button is optional. Without a History both buttons are disabled; otherwise they
        /// follow CanGoBack and CanGoForward.
        /// </summary>
        private void UpdateButtons()
        {
            if (this.backwardButton != null)
            {
                if (this.History != null)
                {
                    this.backwardButton.IsEnabled = this.History.CanGoBack;
                }
                else
                {
                    this.backwardButton.IsEnabled = false;
                }
            }

            if (this.forwardButton != null)
            {
                if (this.History != null)
                {
                    this.forwardButton.IsEnabled = this.History.CanGoForward;
                }
                else
                {
                    this.forwardButton.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Any property change on the history refreshes both buttons.
        /// </summary>
        private void History_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.UpdateButtons();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            // Reached only through the Back button, which UpdateButtons disables when History is
            // null or CanGoBack is false.
            this.History.GoBack();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            this.History.GoForward();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // OnApplyTemplate can run again with a new template. Handlers are removed from the old
            // buttons before the fields are replaced, so the old buttons stop navigating.
            if (this.backwardButton != null)
            {
                this.backwardButton.Click -= PreviousButton_Click;
            }

            if (this.forwardButton != null)
            {
                this.forwardButton.Click -= NextButton_Click;
            }

            this.backwardButton = this.GetTemplateChild<Button>("Back", false);
            this.forwardButton = this.GetTemplateChild<Button>("Forward", false);

            // Either template part may be absent. A missing button is simply not wired.
            if (this.backwardButton != null)
            {
                this.backwardButton.Click += PreviousButton_Click;
            }

            if (this.forwardButton != null)
            {
                this.forwardButton.Click += NextButton_Click;
            }

            // The buttons may be new, so their enabled state is synced with the current History.
            this.UpdateButtons();
        }

        /// <summary>
        /// Gets or sets the <see cref="NavigationHistory"/> component.
        /// </summary>
        /// <value>The history component to view.</value>
        public NavigationHistory History
        {
            get
            {
                return (NavigationHistory)this.GetValue(HistoryProperty);
            }

            set
            {
                this.SetValue(HistoryProperty, value);
            }
        }
    }
}
