// Stand-in for the host that renders an XPS page to an image. MuPDF's mutool reads XPS and draws
// a page to PNG; it must be on the PATH (Debian: mupdf-tools).
namespace Selvorix.Office2Silverlight
{
    /// <summary>
    /// Draws pages of an XPS document into PNG files.
    /// </summary>
    internal static class XpsPageRenderer
    {
        /// <summary>
        /// Draws page pageNumber (1-based) of xpsPath, width pixels wide, into pngPath.
        /// </summary>
        public static void RenderPage(string xpsPath, int pageNumber, int width, string pngPath)
        {
            OfficeXpsPrinter.Run("mutool", string.Format("draw -q -w {0} -o \"{1}\" \"{2}\" {3}", width, pngPath, xpsPath, pageNumber));
        }

        /// <summary>
        /// Draws every page of xpsPath, width pixels wide, into PNG files named by pngPattern,
        /// whose %d is the page number (1-based).
        /// </summary>
        public static void RenderPages(string xpsPath, int width, string pngPattern)
        {
            OfficeXpsPrinter.Run("mutool", string.Format("draw -q -w {0} -o \"{1}\" \"{2}\"", width, pngPattern, xpsPath));
        }
    }
}
