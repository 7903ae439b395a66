namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>Contains extension methods for <see cref="ContentType"/>.</summary>
    public static class ContentTypeExtensions
    {
        /// <summary>Returns a value that indicates whether the given content type is that of an image.</summary>
        /// <param name="contentType">Some content type.</param>
        /// <returns>True, if either the content type is that of a JPEG, PNG, TIFF or WDP image.</returns>
        public static bool IsImageContentType(this ContentType contentType)
        {
            if (contentType == null)
                throw new ArgumentNullException("contentType");

            // Exact, case-sensitive comparison, so "IMAGE/PNG" returns false.
            return contentType.Type == "image/jpeg" || contentType.Type == "image/png" ||
                contentType.Type == "image/tiff" || contentType.Type == "image/vnd.ms-photo";
        }

        /// <summary>Returns a value that indicates whether the given content type is that of a font.</summary>
        /// <param name="contentType">Some content type.</param>
        /// <returns>True, if either the content type is that of a OpenType or TrueType font.</returns>
        public static bool IsFontContentType(this ContentType contentType)
        {
            if (contentType == null)
                throw new ArgumentNullException("contentType");

            // Exact, case-sensitive comparison against the two font types.
            return contentType.Type == "application/vnd.ms-opentype" || contentType.Type == "application/x-font-ttf";
        }

        /// <summary>Gets a matching content type instance in the given enumeration of content types.</summary>
        /// <param name="contentTypes">Some content types.</param>
        /// <param name="partUri">The resource URI for which to find the content type.</param>
        /// <returns>If a matching content type exists, it is returned; otherwise null.</returns>
        public static ContentType GetContentType(this IEnumerable<ContentType> contentTypes, Uri partUri)
        {
            // Null content types yield null before partUri is checked, so no exception is thrown
            // in that case.
            if (contentTypes == null)
                return null;

            if (partUri == null)
                throw new ArgumentNullException("partUri");

            // find exact file match
            ContentType result = contentTypes.FirstOrDefault(c => c.Path == partUri);
            // Fallback applies only when no entry's Path equals the URI exactly. An explicit path
            // entry therefore wins over an extension default.
            if (result == null)
            {
                // find default based on file extension
                string extension = Path.GetExtension(partUri.ToString());
                // A URI such as "/Fonts/a.TTF" gives ".TTF" and then "TTF". This matches "ttf",
                // because the comparison ignores case.
                if (extension.StartsWith("."))
                    extension = extension.Substring(1);
                // A URI without an extension gives an empty string here, and the first entry with
                // a matching Extension is returned.
                result = contentTypes
                    .FirstOrDefault(c => extension.Equals(c.Extension, StringComparison.InvariantCultureIgnoreCase));
            }
            return result;
        }
    }
}
