namespace Selvorix.Documents
{
    using System;

    /// <summary>
    /// Type of the content for a part.
    /// </summary>
    public class ContentType
    {
        /// <summary>
        /// Constant for image content type for .png files.
        /// </summary>
        public const string TypeImagePng = "image/png";

        /// <summary>
        /// Constant for image content type for .jpg files.
        /// </summary>
        public const string TypeImageJpg = "image/jpeg";

        /// <summary>
        /// Constant for image content type for .tiff files.
        /// </summary>
        public const string TypeImageTiff = "image/tiff";

        /// <summary>
        /// Constant for image content type for .wdp files (Windows Media Photo),
        /// </summary>
        public const string TypeImageWindowsMediaPhoto = "image/vnd.ms-photo";

        /// <summary>
        /// Constant for image content type for a WriteableBitmap.
        /// </summary>
        internal const string TypeWriteableBitmap = "image/writeablebitmap";

        /// <summary>
        /// Constant for font content type.
        /// </summary>
        public const string TypeFont = "application/vnd.ms-opentype";

        /// <summary>
        /// Constant for obfuscated font content type.
        /// </summary>
        public const string TypeObfuscatedFont = "application/vnd.ms-package.obfuscated-opentype";

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentType"/> class.
        /// </summary>
        internal ContentType()
        {
        }

        /// <summary>
        /// Gets the absolute URI of the part within the package.
        /// </summary>
        public Uri Path
        {
            // Path, Extension and Type can only be set inside this library, so callers see them as
            // read-only.
            get;
            internal set;
        }

        /// <summary>
        /// Gets the extension of the content.
        /// </summary>
        public string Extension
        {
            // Extension is kept alongside Path and Type so a part's content type can be looked up
            // by file extension.
            get;
            internal set;
        }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        public string Type
        {
            // Holds a MIME string such as the constants above, for example "image/png" for PNG
            // parts.
            get;
            internal set;
        }
    }
}
