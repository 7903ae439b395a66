namespace Selvorix.Documents.Controls.Commands
{
    using Selvorix.Documents.Annotations;


    /// <summary>
    /// Provides functionality for removing highlights that are associated with the current selection.
    /// </summary>
    public class ClearHighlightCommand : SelectionCommand
    {
        /// <summary>
        /// Gets a value indicating whether this command requires selected text to be executable. 
        /// </summary>
        /// <value><c>true</c> if selected text is required to execute this command, otherwise <c>false</c>.</value>
        protected override bool RequiresSelectedText
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Called when the command is executed.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        protected override void OnExecute(object parameter)
        {
            var annotationService = AnnotationService.GetService(this.Selection.TextContainer);
            // With no annotation service, or a disabled one, nothing happens and the selection is
            // left as it was.
            if (annotationService != null && annotationService.IsEnabled)
            {
                AnnotationHelper.ClearHighlightsForSelection(annotationService);

                // The selection is dropped only on the path where highlights were cleared.
                this.Selection.Unselect();
            }
        }
    }
}
