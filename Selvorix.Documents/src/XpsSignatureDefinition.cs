using System;
using Selvorix.Documents;

namespace Selvorix.Documents
{
    /// <summary>
    /// Represents an xml digital signature XML definition part in an xml paper specification (XPS) document.
    /// </summary>
    public class XpsSignatureDefinition : XpsResource
    {
        /// <summary>
        /// Created only inside the library for a part of the given document at the given URI.
        /// </summary>
        internal XpsSignatureDefinition(XpsDocument document, Uri uri)
            : base(document, uri)
        {
        }
    }
}
