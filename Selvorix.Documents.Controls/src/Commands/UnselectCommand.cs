namespace Selvorix.Documents.Controls.Commands
{
    /// <summary>
    /// Provides functionality for removing the selection from the document.
    /// </summary>
    public class UnselectCommand : SelectionCommand
    {
        /// <summary>
        /// Gets a value indicating whether this command requires selected text to be executable. 
        /// </summary>
        /// <value><c>true</c> if selected text is required to execute this command, otherwise <c>false</c>.</value>
        protected override bool RequiresSelectedText
        {
            get
            {
                // Unselecting only makes sense with something selected, so an empty selection
                // disables this command.
                return true;
            }
        }

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected override void OnExecute(object parameter)
        {
            // Relies on CanExecute having found a non-null Selection. If it runs without that
            // check, a null Selection throws here.
            this.Selection.Unselect();
        }
    }
}
