using System;


namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Provides read access to parts of a package.
    /// </summary>
    /// <remarks>
    /// A package sole purpose is to bundle other resources into an archive.
    /// <para>Streams returned by different calls to this interface are independent of one another.</para>
    /// </remarks>
    public interface IPackageReader : IDisposable
    {
        /// <summary>
        /// Creates a request for the part specified by the Uri.
        /// </summary>
        /// <remarks>
        /// Use <see cref="IPackagePartRequest.BeginLoadPart"/> to load the actual part.
        /// </remarks>
        /// <param name="partUri">Identifies the part that shall be retrieved.</param>
        /// <returns>Request holding the requested part if successfull.</returns>
        IPackagePartRequest CreatePartRequest(Uri partUri);

        /// <summary>
        /// Resolves a part uri into an absolute path.
        /// </summary>
        /// <param name="partUri">The part uri to resolve.</param>
        /// <returns>The resolved path to a part uri.</returns>
        Uri ResolvePartUri(Uri partUri);
    }
}
