namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A fixed document of the document sequence: its pages, structure, thumbnail and print ticket.
    /// </summary>
    public class FixedDocument : XpsPart
    {
        /// <summary>
        /// Created only inside the library; the other properties are assigned while the
        /// document part is loaded.
        /// </summary>
        internal FixedDocument(XpsDocument owner, Uri uri)
            : base(owner, uri)
        {
        }

        /// <summary>
        /// Gets the zero-based position of this document in the document sequence.
        /// </summary>
        public int DocumentNumber { get; internal set; }

        /// <summary>
        /// Gets the document structure (outline and stories), or <see langword="null"/>.
        /// </summary>
        public XpsStructure DocumentStructure { get; internal set; }

        /// <summary>
        /// Gets the pages of this document, in order.
        /// </summary>
        public IEnumerable<PageContent> Pages { get; internal set; }

        /// <summary>
        /// Gets the print ticket of this document, or <see langword="null"/>.
        /// </summary>
        public PrintTicket PrintTicket { get; internal set; }

        /// <summary>
        /// Gets the thumbnail of this document, or <see langword="null"/>.
        /// </summary>
        public XpsThumbnail Thumbnail { get; internal set; }
    }
}
