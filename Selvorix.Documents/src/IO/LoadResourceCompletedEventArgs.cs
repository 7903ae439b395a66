namespace Selvorix.Documents.IO
{
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Event arguments for Load Resource.
    /// </summary>
    public class LoadResourceCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Backing field for the Stream property.
        /// </summary>
        private Stream stream;

        /// <summary>
        /// The resource being loaded.
        /// </summary>
        private XpsResource resource;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadResourceCompletedEventArgs"/> class.
        /// </summary>
        public LoadResourceCompletedEventArgs(System.Exception error, bool cancelled, XpsResource resource, Stream stream, object userState)
            : base(error, cancelled, userState)
        {
            this.Resource = resource;
            // The stream is stored directly, so it is only reachable through the Stream getter
            // below.
            this.stream = stream;
        }

        /// <summary>
        /// Gets the Resource that is being loaded.
        /// </summary>
        public XpsResource Resource
        {
            get
            {
                return this.resource;
            }

            private set
            {
                this.resource = value;
            }
        }

        /// <summary>
        /// Gets the stream associated with the Load Resource request.
        /// </summary>
        public Stream Stream
        {
            get
            {
                // This rethrows if the load failed or was cancelled, so callers should check Error
                // and Cancelled before reading Stream.
                this.RaiseExceptionIfNecessary();
                return this.stream;
            }
        }
    }
}
