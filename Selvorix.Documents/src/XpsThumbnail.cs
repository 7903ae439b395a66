/*
 * A thumbnail resource of an XPS document; all behavior comes from XpsResource.
 */
using System;

namespace Selvorix.Documents
{
    public class XpsThumbnail : XpsResource
    {
        internal XpsThumbnail(XpsDocument document, Uri uri)
            : base(document, uri)
        { }
    }
}
