namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using Selvorix.Documents.DocumentStructures;

    /// <summary>
    /// Xps Document Structure.
    /// </summary>
    public class XpsStructure : XpsResource
    {
        /// <summary>
        /// Container that stores the Story Fragment(s) of the document content and the links
        /// that relate the fragment(s) to a specific place in the overall layout of the document.
        /// </summary>
        private IEnumerable<Story> documentContent;

        /// <summary>
        /// Container that stores the Outline Entry(s) of the document.
        /// </summary>
        private IEnumerable<OutlineEntry> documentOutline;

        /// <summary>
        /// Initializes a new instance of the <see cref="XpsStructure"/> class.
        /// </summary>
        internal XpsStructure(XpsDocument document, Uri uri)
            : base(document, uri)
        {
        }

        /// <summary>
        /// Gets the Story Fragment(s) of the document content.
        /// </summary>
        public IEnumerable<Story> DocumentContent
        {
            get
            {
                // Returns null until the library assigns story content, so callers should expect
                // null for documents without structure.
                return this.documentContent;
            }

            internal set
            {
                this.documentContent = value;
            }
        }

        /// <summary>
        /// Gets the OutlineEntry(s) of the document.
        /// </summary>
        public IEnumerable<OutlineEntry> DocumentOutline
        {
            get
            {
                // Returns null until the library assigns outline entries, so callers should expect
                // null.
                return this.documentOutline;
            }

            internal set
            {
                this.documentOutline = value;
            }
        }
    }
}
