namespace Selvorix.Documents.IO
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Resources;

    /// <summary>
    /// What the page parser hands from the loading thread to the UI thread: the page as
    /// Silverlight XAML, and the image parts it shows, not yet decoded.
    /// </summary>
    internal class PackageReaderResult
    {
        public PackageReaderResult(string xaml, IDictionary<Uri, StreamResourceInfo> images)
        {
            this.Xaml = xaml;
            this.Images = images;
        }

        /// <summary>
        /// Gets the page markup, for <c>XamlReader.Load</c> (which takes a string in Silverlight).
        /// </summary>
        public string Xaml { get; private set; }

        /// <summary>
        /// Gets the image parts of the page, keyed by the part URI that the page's image brushes
        /// carry in <see cref="FixedPage.GetImageUri"/>.
        /// </summary>
        public IDictionary<Uri, StreamResourceInfo> Images { get; private set; }
    }
}
