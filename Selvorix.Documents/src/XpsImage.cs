/*
 * Wraps an image resource of an XPS document by its URI.
 */
using System;

namespace Selvorix.Documents
{
    public class XpsImage : XpsResource
    {
        internal XpsImage(XpsDocument document, Uri uri)
            : base(document, uri)
        {
        }
    }

}
