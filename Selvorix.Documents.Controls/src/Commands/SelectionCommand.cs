namespace Selvorix.Documents.Controls.Commands
{
    using System.Windows;

    using Selvorix.Documents;

    /// <summary>
    /// Provides command handling for manipulating the selected text.
    /// </summary>
    public abstract class SelectionCommand : CommandBase
    {
        /// <summary>
        /// Identifies the Selection dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty = 
            DependencyProperty.Register("Selection", typeof(TextSelection), typeof(SelectionCommand), new PropertyMetadata(OnSelectionPropertyChanged));


        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionCommand"/> class.
        /// </summary>
        protected SelectionCommand()
        {
        }

        /// <summary>
        /// Gets or sets the target selection.
        /// </summary>
        /// <value>The selection on which to preform the actions.</value>
        public TextSelection Selection
        {
            get
            {
                return (TextSelection)this.GetValue(SelectionProperty);
            }

            set
            {
                this.SetValue(SelectionProperty, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this command requires selected text to be executable. 
        /// </summary>
        /// <value><c>true</c> if selected text is required to execute this command, otherwise <c>false</c>.</value>
        protected abstract bool RequiresSelectedText
        {
            get;
        }

        /// <summary>
        /// Determines whether this command can be executed.
        /// </summary>
        /// <param name="parameter">A System.Object used by the command's logic to determine whether the command can execute.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public override bool CanExecute(object parameter)
        {
            // Executable only with a non-null, enabled selection. When RequiresSelectedText is
            // true the selection must also be non-empty, so the check reduces to Selection != null
            // && IsEnabled && (!RequiresSelectedText || !IsEmpty).
            return this.Selection != null && this.Selection.IsEnabled && ((this.RequiresSelectedText && !this.Selection.IsEmpty) || !this.RequiresSelectedText);
        }

        private static void OnSelectionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SelectionCommand)d).OnSelectionPropertyChanged((TextSelection)e.OldValue, (TextSelection)e.NewValue);
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old selection to the new one. Without
        /// the unsubscribe, a replaced selection would keep raising CanExecuteChanged on this
        /// command.
        /// </summary>
        private void OnSelectionPropertyChanged(TextSelection oldValue, TextSelection newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= SelectionPropertyChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += SelectionPropertyChanged;
            }

            // Raised even when the new value is null, so bound controls see the command become
            // unavailable.
            this.OnCanExecuteChanged();
        }

        /// <summary>
        /// Any property change on the selection re-queries CanExecute, whichever property it was.
        /// </summary>
        private void SelectionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.OnCanExecuteChanged();
        }
    }
}
