namespace Selvorix.Documents.IO
{
    using System;
    using System.Windows;
    using System.Windows.Resources;
    using System.IO;
    
    /// <summary>
    /// Facilitates access to parts of the XPS package.
    /// </summary>
    public class DefaultPackageReader : IPackageReader, IDisposable
    {
        /// <summary>
        /// Holds the zipped package stream; part requests read from it, and Dispose closes it.
        /// </summary>
        private StreamResourceInfo _zipPackage;
        private bool _disposed;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPackageReader"/> class
        /// for specified <see cref="Uri"/> that points to an zipped XPS document.
        /// </summary>
        /// <param name="resourceUri">The URL of the zipped XPS document.</param>
        /// <exception cref="ArgumentNullException"><paramref name="resourceUri"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">Resource pointed to by <paramref name="resourceUri"/> cannot be opened because it does not exist.</exception>
        public DefaultPackageReader(Uri resourceUri)
        {
            if (resourceUri == null)
            {
                throw new ArgumentNullException("resourceUri");
            }

            // Application resources look up the URI; a missing resource gives null, which is
            // reported as an ArgumentException.
            var info = Application.GetResourceStream(resourceUri);
            if (info == null)
            {
                throw new ArgumentException(string.Format(Resources.ResourceNotFound, resourceUri));
            }

            _zipPackage = info;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPackageReader"/> class
        /// for specified <see cref="Stream"/> object that presents an zipped XPS document.
        /// </summary>
        /// <param name="zipPackage">The zipped XPS document stream.</param>
        public DefaultPackageReader(Stream zipPackage)
        {
            if (zipPackage == null)
            {
                throw new ArgumentNullException("zipPackage");
            }

            // A stream package has no content type.
            _zipPackage = new StreamResourceInfo(zipPackage, null);
        }

        /// <summary>
        /// Creates the <see cref="IPackagePartRequest"/> to access a part that URI is specified.
        /// </summary>
        /// <param name="partUri">A URI that points to the part.</param>
        /// <returns>A created <see cref="IPackagePartRequest"/>.</returns>
        public IPackagePartRequest CreatePartRequest(Uri partUri)
        {
            // Each request shares the same package stream.
            return new DefaultPackagePartRequest(_zipPackage, partUri);
        }

        /// <summary>
        /// Resolves a URI to another URI which points to a valid package part.
        /// </summary>
        /// <param name="partUri">A URI that points to the package part.</param>
        /// <returns>A resolved URI or <see langword="null"/> if the part pointed by
        /// the input URI cannot be resolved.</returns>
        public Uri ResolvePartUri(Uri partUri)
        {
            // No URI is ever resolved; callers always get null.
            return null;
        }

        /// <summary>
        /// Releases all resources used by the <see cref="DefaultPackageReader"/>.
        /// </summary>
        public void Dispose()
        {
            // The flag makes repeat calls harmless; the package stream closes only once.
            if (!_disposed)
            {
                _disposed = true;
                _zipPackage.Stream.Dispose();
            }
        }
    }
}
