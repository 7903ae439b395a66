namespace Selvorix.Documents.IO
{
    using System;
    using System.Globalization;
    using System.Windows.Browser;

    /// <summary>
    /// Provides access to the parts within an unauthenticated, web-hosted package.
    /// </summary>
    /// <remarks>
    /// This type provides the concrete implementation for package access using unauthenticated, web-based packages.
    /// </remarks>
    public class WebPackageReader : IPackageReader, IDisposable
    {
        private Uri packageBaseUri;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPackageReader"/> class.
        /// </summary>
        /// <param name="packageBaseUri">The base URL for the package.  This URL is used as the base URL for all parts in the package.</param>
        /// <exception cref="ArgumentException">
        ///   <paramref name="packageBaseUri"/> is not an absolute URL.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        ///   <paramref name="packageBaseUri"/> is <see langword="null"/>.
        /// </exception>
        public WebPackageReader(Uri packageBaseUri)
        {
            if (packageBaseUri == null)
            {
                throw new ArgumentNullException("packageBaseUri");
            }

            if (!packageBaseUri.IsAbsoluteUri)
            {
                throw new ArgumentException(
                    String.Format(Resources.BaseUriNotAbsolute, packageBaseUri));
            }

            this.PackageBaseUri = packageBaseUri;
        }

        /// <summary>
        /// Gets the base URL for the package.  This URL is used as the base URL for all parts in the package.
        /// </summary>
        public Uri PackageBaseUri
        {
            get { return this.packageBaseUri; }
            private set
            {
                this.packageBaseUri = value;
            }
        }

        /// <summary>
        /// Creates a package part request that reads the contents of a package part.
        /// </summary>
        /// <param name="partUri">The package-relative part URI.</param>
        /// <returns>A new <see cref="IPackagePartRequest"/> for the specified package part.</returns>
        public IPackagePartRequest CreatePartRequest(Uri partUri)
        {
            return new WebPackagePartRequest(this.ResolvePartUri(partUri));
        }

        /// <summary>
        /// Resolves a relative URI to a URI relative to the <see cref="PackageBaseUri"/>.
        /// </summary>
        /// <param name="partUri">A package-relative part URI to resolve.</param>
        /// <returns>A URI relative to the <see cref="PackageBaseUri"/>.</returns>
        public virtual Uri ResolvePartUri(Uri partUri)
        {
            if (partUri == null)
            {
                throw new ArgumentNullException("partUri");
            }

            // The part is joined with a literal "/" rather than resolved by Uri rules, so the base's
            // own trailing "/" (as from CreateAbsoluteBaseUri) is dropped first, and a leading
            // slash on the part does not reset to the host root.
            return new Uri(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", this.PackageBaseUri.ToString().TrimEnd('/'), partUri), UriKind.Absolute);
        }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with deallocating, releasing, 
        /// or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Creates an absolute URI for the <see cref="PackageBaseUri"/> property using the host page URI as the base.
        /// </summary>
        /// <param name="relativeUri">The URI of the package, relative to the URI of the current document.</param>
        /// <returns>An absolute URI for the <see cref="PackageBaseUri"/> property.</returns>
        public static Uri CreateAbsoluteBaseUri(string relativeUri)
        {
            // The trailing slash makes the package path act as a directory, so later relative
            // resolution keeps its last segment instead of replacing it.
            return new Uri(HtmlPage.Document.DocumentUri, relativeUri + "/");
        }
    }
}
