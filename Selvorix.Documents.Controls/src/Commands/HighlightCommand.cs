namespace Selvorix.Documents.Controls.Commands
{
    using System;
    using System.Windows.Media;

    using Selvorix.Documents.Annotations;


    /// <summary>
    /// Provides functionality for highlighting the currently selected text.
    /// </summary>
    public class HighlightCommand : SelectionCommand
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
            // Accepts a boxed Color directly; for any other parameter, the as-cast gives null.
            var value = parameter as Nullable<Color>;
            if (value == null)
            {
                // A string parameter is parsed as XAML color text. A null, empty or non-string
                // parameter leaves the color null, and null is passed on to the helper as it is.
                value = ColorHelper.ColorFromString(parameter as string);
            }

            var annotationService = AnnotationService.GetService(this.Selection.TextContainer);
            // With no annotation service, or a disabled one, no highlight is made and the
            // selection is kept.
            if (annotationService != null && annotationService.IsEnabled)
            {
                AnnotationHelper.CreateHighlightForSelection(annotationService, null, value);

                // The selection is cleared only after the highlight has been created from it.
                this.Selection.Unselect();
            }
        }
    }
}
