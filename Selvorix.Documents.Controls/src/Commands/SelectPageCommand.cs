namespace Selvorix.Documents.Controls.Commands
{
    using Selvorix.Documents;

    /// <summary>
    /// Provides functionality for selecting the page that the specified selection resides upon.
    /// </summary>
    public class SelectPageCommand : SelectionCommand
    {
        /// <summary>
        /// Gets a value indicating whether this command requires selected text to be executable. 
        /// </summary>
        /// <value><c>true</c> if selected text is required to execute this command, otherwise <c>false</c>.</value>
        protected override bool RequiresSelectedText
        {
            get
            {
                // False: this command works on an empty selection and needs only a non-null,
                // enabled Selection.
                return false;
            }
        }

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected override void OnExecute(object parameter)
        {
            var pageNumber = this.Selection.TextContainer.PageNumber;
            // Spans the whole current page, from offset 0 to int.MaxValue as an end no real offset
            // exceeds. For example, page 3 selects (3, 0) to (3, int.MaxValue).
            this.Selection.Select(new TextPointer(pageNumber, 0), new TextPointer(pageNumber, int.MaxValue));
        }
    }
}
