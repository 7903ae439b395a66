namespace Selvorix.Documents.IO
{
    using System;
    using System.IO;
    using System.Net;

    /// <summary>
    /// Downloads one part of a web-hosted package from its absolute URL.
    /// </summary>
    public class WebPackagePartRequest : IPackagePartRequest
    {
        private HttpWebRequest request;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPackagePartRequest"/> class.
        /// </summary>
        /// <param name="partUri">The absolute URL of the part.</param>
        public WebPackagePartRequest(Uri partUri)
        {
            if (partUri == null)
            {
                throw new ArgumentNullException("partUri");
            }

            this.request = (HttpWebRequest)WebRequest.Create(partUri);
        }

        /// <summary>
        /// Aborts the download.
        /// </summary>
        public void Abort()
        {
            this.request.Abort();
        }

        /// <summary>
        /// Begins downloading the part.
        /// </summary>
        /// <param name="callback">An optional callback to call when the download completes.</param>
        /// <param name="state">A user-provided state object.</param>
        /// <returns>The pending result, to pass to <see cref="EndLoadPart"/>.</returns>
        public IAsyncResult BeginLoadPart(AsyncCallback callback, object state)
        {
            return this.request.BeginGetResponse(callback, state);
        }

        /// <summary>
        /// Completes the download.
        /// </summary>
        /// <param name="result">The result <see cref="BeginLoadPart"/> returned.</param>
        /// <returns>A stream over the part, or <see langword="null"/> when the server has no such part.</returns>
        public Stream EndLoadPart(IAsyncResult result)
        {
            try
            {
                WebResponse response = this.request.EndGetResponse(result);
                return response.GetResponseStream();
            }
            catch (WebException e)
            {
                // A missing part is not an error: the client then looks for its pieces.
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }

                throw;
            }
        }
    }
}
