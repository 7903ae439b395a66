// Stand-in for SLMitsuControls (a third-party Silverlight page-turn book control), which can't be had
// here: the source of the book's pages, with only the members the viewer (Selvorix.XPSViewer) calls.
namespace SLMitsuControls
{
    /// <summary>
    /// Hands the book its pages: how many there are, and the element that shows each one.
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>
        /// Gets the element that shows the page at the given zero-based index.
        /// </summary>
        /// <param name="index">The index of the page.</param>
        /// <returns>The element to show for the page.</returns>
        object GetItem(int index);

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        /// <returns>The number of pages.</returns>
        int GetCount();
    }
}
