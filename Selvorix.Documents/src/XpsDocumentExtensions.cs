using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvorix.Documents
{
    /// <summary>
    /// Page and link lookups over the fixed documents of an XpsDocument.
    /// </summary>
    public static class XpsDocumentExtensions
    {
        #region Methods

        /// <summary>
        /// Enumerate the pages in the order they appear in the documents
        /// </summary>
        /// <returns>Pages in the document</returns>
        public static IEnumerable<PageContent> AllPages(this XpsDocument document)
        {
            // The iterator runs lazily, so this null check throws on the first enumeration, not
            // when AllPages is called.
            if (document == null)
                throw new ArgumentNullException("document");

            foreach (var fixedDoc in document.FixedDocumentSequence.FixedDocuments)
            {
                foreach (var page in fixedDoc.Pages)
                    yield return page;
            }
        }

        /// <summary>
        /// Get the page with the specified page number
        /// </summary>
        /// <param name="pageNumber">Page number (1-based)</param>
        /// <returns>Page content or null if the page number is invalid</returns>
        public static PageContent GetPage(this XpsDocument document, int pageNumber)
        {
            // Page numbers are 1-based; 0, negative numbers and numbers past the last page return
            // null. For example, page 3 is element 2.
            return document.AllPages().ElementAtOrDefault(pageNumber - 1);
        }

        /// <summary>
        /// Try to parse the specified URI into a link target
        /// </summary>
        /// <param name="uri">URI to parse</param>
        /// <param name="linkTarget">Link target</param>
        /// <returns>True if the URI could be parsed; otherwise, false</returns>
        public static bool TryParseLinkTarget(this XpsDocument document, Uri uri, out LinkTarget linkTarget)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            if (uri == null)
                throw new ArgumentNullException("uri");

            linkTarget = null;

            // A URI with no '#' or with more than one '#' gives a number of parts other than 2,
            // and no target is found.
            var parts = uri.OriginalString.Split('#');
            if (parts.Length == 2)
            {
                // The part before '#' is taken as a relative URI; a null or empty string there
                // would make this constructor throw.
                var docUri = new Uri(parts[0], UriKind.Relative);

                // The first search looks for a target with the given name inside the fixed
                // document whose URI matches the part before '#'.
                linkTarget = document.FixedDocumentSequence.FixedDocuments
                    .SelectMany(fixedDoc => fixedDoc.Pages, (fixedDoc, page) => new { fixedDoc, page })
                    .SelectMany(pagePair => pagePair.page.LinkTargets, (pagePair, target) => new { pagePair, target })
                    .Where(pair => pair.pagePair.fixedDoc.Uri == docUri && pair.target.Name == parts[1])
                    .Select(pair => pair.target)
                    .FirstOrDefault();

                // If that finds nothing, any page in any document with a target of that name is
                // used, the first one in page order.
                if (linkTarget == null)
                {
                    linkTarget = document.AllPages()
                        .SelectMany(page => page.LinkTargets, (page, target) => new { page, target })
                        .Where(pair => pair.target.Name == parts[1])
                        .Select(pair => pair.target)
                        .FirstOrDefault();
                }
            }

            return linkTarget != null;
        }

        #endregion
    }
}
