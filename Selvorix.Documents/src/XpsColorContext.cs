/*
 * A color-context resource of an XPS document; all behavior comes from XpsResource.
 */
using System;

namespace Selvorix.Documents
{
    public class XpsColorContext : XpsResource
    {
        internal XpsColorContext(XpsDocument document, Uri uri)
            : base(document, uri)
        { }
    }
}
