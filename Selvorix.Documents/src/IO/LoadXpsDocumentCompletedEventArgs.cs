namespace Selvorix.Documents.IO
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Markup;

    /// <summary>
    /// Represents an arguments class for the XpsDocument.LoadXpsAsync completion event.
    /// </summary>
    public class LoadXpsDocumentCompletedEventArgs : AsyncCompletedEventArgs
    {
        private XpsDocument _xpsDocument;

        public LoadXpsDocumentCompletedEventArgs(Exception error, bool cancelled, XpsDocument document, object userState)
            : base(error, cancelled, userState)
        {
            _xpsDocument = document;
        }

        /// <summary>
        /// Gets the loaded XPS document.
        /// </summary>
        public XpsDocument Document
        {
            get
            {
                // Throws the load error, or an InvalidOperationException if cancelled, instead of
                // returning a partial or null document.
                RaiseExceptionIfNecessary();
                return _xpsDocument;
            }
        }
    }

    /// <summary>
    /// Represents the configuration settings to load FixedPage content.
    /// </summary>
    public class LoadFixedPageSettings : LoadSettings
    {
        private bool _includeStoryFragments;
        /// <summary>
        /// Defaults to false, so images load synchronously unless a caller opts in.
        /// </summary>
        private bool _allowAsyncLoadImage;

        /// <summary>
        /// Gets or sets a value indicates whether to load the FixedPage.StructureInfo, default value is false.
        /// </summary>
        public bool IncludeStoryFragments
        {
            get { return _includeStoryFragments; }
            set { _includeStoryFragments = value; }
        }

        public bool AllowAsyncLoadImage
        {
            get { return _allowAsyncLoadImage; }
            set { _allowAsyncLoadImage = value; }
        }

        /// <summary>
        /// Virtual so subclasses can supply a custom writer; each call returns a new writer
        /// appending to the given builder.
        /// </summary>
        public virtual FixedPageWriter CreatePageWriter(StringBuilder output)
        {
            return new FixedPageWriter(output);
        }
    }
}
