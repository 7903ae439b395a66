/*
 * Lets callers switch pages, bring a link target or text position into view, and read the
 * selection or a span of text.
 */
using System.Windows;

namespace Selvorix.Documents
{
    /// <summary>
    /// Фасад для RichTextBox и DocumentViewer.
    /// </summary>
    public interface ITextContainer
    {
        int PageNumber { get; set; }

        void BringIntoView(LinkTarget linkTarget);

        void BringIntoView(TextPointer position);

        void OnAnnotationServiceChanged();

        TextSelection Selection { get; }

        /// <summary>
        /// Both pointers are passed by ref, so an implementation can reassign them.
        /// </summary>
        string GetText(ref TextPointer position1, ref TextPointer position2);
    }
}
