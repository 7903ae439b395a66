namespace Selvorix.Documents.IO
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Contextual information relevant to loading a particular page.
    /// </summary>
    internal class PageProcessorContext : ProcessorContext
    {
        #region Private fields

        // list of relationships
        private Dictionary<Uri, string> relationships;

        private PageContent parentPage;

        private XpsClient xpsClient;
        private LoadFixedPageSettings pageSettings;

        private FixedPageWriter pageWriter;

        #endregion Private fields

        #region Constructor

        /// <summary>
        /// Constructor taking current client, parent page and load settings.
        /// </summary>
        /// <param name="client">The client to issue resource creation calls into.</param>
        /// <param name="parent">The current parent page</param>
        /// <param name="settings">loadsettings</param>
        public PageProcessorContext(XpsClient client, PageContent parent, LoadFixedPageSettings settings)
            : base(settings)
        {
            // The same settings object goes to the base for warning filtering and is kept here in
            // its page-specific type.
            ParentPage = parent; 
            Client = client;
            PageSettings = settings;
        }

        #endregion Constructor

        #region Public properties

        public PageContent ParentPage
        {
            get { return this.parentPage; }
            private set { this.parentPage = value; }
        }

        public XpsClient Client
        {
            get { return this.xpsClient; }
            private set { this.xpsClient = value; }
        }

        public LoadFixedPageSettings PageSettings
        {
            get { return this.pageSettings; }
            private set { this.pageSettings = value; }
        }

        /// <summary>
        /// The only settable property after construction, so the writer can be attached once the
        /// context exists.
        /// </summary>
        public FixedPageWriter PageWriter
        {
            get { return this.pageWriter; }
            set { this.pageWriter = value; }
        }

        public XpsDocument PackageOwner
        {
            // Throws if the context was built with a null parent page.
            get { return this.ParentPage.Owner; }
        }

        /// <summary>
        /// Reports whether the map exists without creating it; reading
        /// Relationships creates it.
        /// </summary>
        public bool HasRelationships
        {
            get { return this.relationships != null; }
        }

        public Dictionary<Uri, string> Relationships
        {
            get{
                // Lazily created on first read, so callers always get a non-null map.
                if (this.relationships == null)
                {
                    this.relationships = new Dictionary<Uri, string>();
                }
                return this.relationships;
            }
        }
        #endregion Public properties
    }
}
