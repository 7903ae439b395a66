namespace Selvorix.Documents
{
    /// <summary>
    /// Defines the contract for a class that is to determine the visible parts of a FixedDocument.
    /// </summary>
    public interface IPageFilter
    {
        /// <summary>
        /// Determines whether a page is currently rendered as a result of the visible and buffered area of a DocumentViewer.
        /// </summary>
        /// <remarks>
        /// The viewport in which the page is rendered starts at offset X="0" Y="0" and has the size of the document viewer.
        /// <br/>When a custom class needs information of the documentS whole layout, e.g. for the determination of page flows, this class shall also implement <see cref="IFixedDocumentLayout"/>.
        /// </remarks>
        bool IsPageVisible(PageContent page);
    }
}
