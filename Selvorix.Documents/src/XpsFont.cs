using System;
using Selvorix.Documents.Serialization;

namespace Selvorix.Documents
{
    // An XpsFont is a wrapper for the underlying XPS font resource.
    public class XpsFont : XpsResource
    {
        /// <summary>
        /// Created only inside the assembly, so fonts are wrapped for an existing document rather
        /// than built by callers.
        /// </summary>
        internal XpsFont(XpsDocument document, Uri uri)
            : base(document, uri)
        {
        }
    }
}
