namespace Selvorix.Documents.IO
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Resources;
    using Selvorix.Documents.ComponentModel;

    /// <summary>
    /// Reads one part out of a zipped package (a XAP resource or a zip stream) with
    /// <see cref="Application.GetResourceStream(StreamResourceInfo, Uri)"/>. The part is read when
    /// the request begins, so it completes synchronously.
    /// </summary>
    public class DefaultPackagePartRequest : IPackagePartRequest
    {
        private StreamResourceInfo zipPackage;
        private Uri partUri;
        private bool aborted;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultPackagePartRequest"/> class.
        /// </summary>
        /// <param name="zipPackage">The zipped package.</param>
        /// <param name="partUri">The package-relative URI of the part.</param>
        public DefaultPackagePartRequest(StreamResourceInfo zipPackage, Uri partUri)
        {
            if (zipPackage == null)
            {
                throw new ArgumentNullException("zipPackage");
            }

            if (partUri == null)
            {
                throw new ArgumentNullException("partUri");
            }

            this.zipPackage = zipPackage;
            this.partUri = partUri;
        }

        /// <summary>
        /// Aborts the request; a part not yet read is then not read.
        /// </summary>
        public void Abort()
        {
            this.aborted = true;
        }

        /// <summary>
        /// Reads the part and calls <paramref name="callback"/> before returning.
        /// </summary>
        /// <param name="callback">An optional callback to call when the part is read.</param>
        /// <param name="state">A user-provided state object.</param>
        /// <returns>The completed result, to pass to <see cref="EndLoadPart"/>.</returns>
        public IAsyncResult BeginLoadPart(AsyncCallback callback, object state)
        {
            SyncResult<Stream> result = new SyncResult<Stream>(state);

            try
            {
                if (this.aborted)
                {
                    throw new OperationCancelledException();
                }

                result.Result = ReadPart();
            }
            catch (Exception e)
            {
                result.Error = e;
            }

            result.ResultReady = true;
            result.IsCompleted = true;

            if (callback != null)
            {
                callback(result);
            }

            return result;
        }

        /// <summary>
        /// Returns the part read by <see cref="BeginLoadPart"/>.
        /// </summary>
        /// <param name="result">The result <see cref="BeginLoadPart"/> returned.</param>
        /// <returns>A stream over the part, or <see langword="null"/> when the package has no such part.</returns>
        public Stream EndLoadPart(IAsyncResult result)
        {
            SyncResult<Stream> syncResult = result as SyncResult<Stream>;
            if (syncResult == null || !syncResult.ResultReady)
            {
                throw new ArgumentException("result");
            }

            if (syncResult.Error != null)
            {
                throw syncResult.Error;
            }

            return syncResult.Result;
        }

        private Stream ReadPart()
        {
            // Zip entries are named without a leading slash.
            string name = this.partUri.OriginalString.TrimStart('/');

            // Every request of a package reads through the same zip stream, which
            // GetResourceStream positions; the part is copied out while no other request can move
            // it.
            lock (this.zipPackage)
            {
                StreamResourceInfo part = Application.GetResourceStream(this.zipPackage, new Uri(name, UriKind.Relative));
                if (part == null || part.Stream == null)
                {
                    return null;
                }

                using (Stream stream = part.Stream)
                {
                    return stream.ToMemoryStream();
                }
            }
        }
    }
}
