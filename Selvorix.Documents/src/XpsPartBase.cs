namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// A part of an XPS package: the document that owns it and its URI within the package.
    /// </summary>
    public abstract class XpsPartBase
    {
        private XpsDocument owner;
        private Uri uri;

        /// <summary>
        /// Initializes a new instance of the <see cref="XpsPartBase"/> class.
        /// </summary>
        /// <param name="owner">The document that owns the part; <see langword="null"/> for the document itself.</param>
        /// <param name="uri">The package-relative URI of the part; <see langword="null"/> for the document itself.</param>
        protected XpsPartBase(XpsDocument owner, Uri uri)
        {
            this.owner = owner;
            this.uri = uri;
        }

        /// <summary>
        /// Gets the document that owns this part.
        /// </summary>
        public XpsDocument Owner
        {
            get { return this.owner; }
        }

        /// <summary>
        /// Gets the package-relative URI of this part.
        /// </summary>
        public Uri Uri
        {
            get { return this.uri; }
        }
    }
}
