using System;
using System.IO;


namespace Selvorix.Documents.IO
{
    /// <summary>
    /// Handles a part specified op by a call to <see cref="IPackageReader.CreatePartRequest"/>.
    /// </summary>
    /// <remarks>
    /// Retrieving parts is divided into creating a request and loading the part, because certain ways of
    /// loading require additional (expensive) resources that can be discarded by
    /// by simply not loading the part.
    /// <para>Access to the package is not granted until <see cref="IPackagePartRequest.EndLoadPart"/>
    /// has been called. Calling <see cref="IPackagePartRequest.Abort"/> allows aborting a successfull
    /// request. Once <see cref="IPackagePartRequest.EndLoadPart"/> has been called access is granted
    /// automatically.</para>
    /// </remarks>
    public interface IPackagePartRequest
    {
        /// <summary>
        /// Aborts the request and closes all associated resources.
        /// </summary>
        /// <remarks>
        /// Use only when the request should not be processed as it
        /// may block the package.
        /// <para>This call is optional, after retrieving a <see cref="Stream"/> with
        /// <see cref="EndLoadPart"/> the request is automatically released when the
        /// stream is closed.</para>
        /// </remarks>
        void Abort();

        /// <summary>
        /// Begins asynchronously requesting a package part.
        /// </summary>
        /// <param name="callback">An optional <see cref="AsyncCallback"/> to call when the operation completes.</param>
        /// <param name="state">A user-provided state object that distinguishes this particular asynchronous loading operation from other loadings.</param>
        /// <returns>An <see cref="IAsyncResult"/> object that represents the asynchronous loading operation.</returns>
        IAsyncResult BeginLoadPart(AsyncCallback callback, object state);

        /// <summary>
        /// Completes a request that retrieved a package part.
        /// </summary>
        /// <param name="result">The result of the asynchronous request from the call to <see cref="BeginLoadPart"/>.</param>
        /// <returns>A stream pointing at the requested part.</returns>
        Stream EndLoadPart(IAsyncResult result);
    }
}
