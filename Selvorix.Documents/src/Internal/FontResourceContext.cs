/*
 * Pairs a relative path with a map from each font URI to its stream resource info.
 */
namespace Selvorix.Documents.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Resources;

    internal class FontResourceContext
    {
        public string RelativePath { get; set; }

        public Dictionary<Uri, StreamResourceInfo> FontResources { get; set; }
    }
}
