namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// Represents a Color Context resource within an Xps Package.
    /// </summary>
    public class ColorContext
    {
        /// <summary>
        /// Profile URI.
        /// </summary>
        private Uri profileUri;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorContext"/> class.
        /// </summary>
        /// <param name="profileUri">URI of the color profile within the XPS Document.</param>
        internal ColorContext(Uri profileUri)
        {
            // Assigned once at construction; the setter is private, so the profile URI never
            // changes afterwards.
            this.ProfileUri = profileUri;
        }

        /// <summary>
        /// Gets the URI to the color profile.
        /// </summary>
        public Uri ProfileUri
        {
            get
            {
                return this.profileUri;
            }

            private set
            {
                this.profileUri = value;
            }
        }
    }
}
