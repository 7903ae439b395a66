namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// A resource part of an XPS document (font, image, color profile, thumbnail, structure or
    /// signature definition), loaded on demand through <see cref="IO.XpsClient.LoadResourceAsync(XpsResource)"/>.
    /// </summary>
    public class XpsResource : XpsPartBase
    {
        /// <summary>
        /// Created only inside the library, for a part of an existing document.
        /// </summary>
        internal XpsResource(XpsDocument document, Uri uri)
            : base(document, uri)
        {
        }
    }
}
