namespace Selvorix.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// This class provides methods for verifying the format of parts in packages.
    /// </summary>
    public static class UriHelper
    {
        /// <summary>
        /// Gets a string representing the specified URI, with its URI fragment, if any, truncated.
        /// </summary>
        /// <param name="uri">The specified URI.</param>
        /// <returns>A string representing the specified URI, with its URI fragment truncated.</returns>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="uri"/> parameter is <see langword="null"/>.
        /// </exception>
        public static string GetUriStringWithoutFragment(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            return GetUriStringWithoutFragment(uri.ToString());
        }

        /// <summary>
        /// Gets a string representing the specified URI string, with its URI fragment, if any, truncated.
        /// </summary>
        /// <param name="uri">The specified URI string.</param>
        /// <returns>A string representing the specified URI string, with its URI fragment truncated.</returns>
        /// <exception cref="ArgumentNullException">
        ///     The <paramref name="uri"/> parameter is <see langword="null"/>.
        /// </exception>
        public static string GetUriStringWithoutFragment(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            int fragmentIndex = uri.IndexOf('#');
            if (fragmentIndex != -1)
            {
                return uri.Substring(0, fragmentIndex);
            }

            return uri;
        }

        /// <summary>
        /// Gets the file name portion of the specified URI.
        /// </summary>
        /// <param name="uri">The specified URI.</param>
        /// <returns>The file name of the specified URI.</returns>
        public static string GetFileName(this Uri uri)
        {
            return Path.GetFileName(UriHelper.GetUriStringWithoutFragment(uri));
        }

        /// <summary>
        /// Determines whether the specified URI has the same prefix as the pack URI scheme for a component.
        /// </summary>
        /// <param name="uri">The specified URI.</param>
        /// <returns>
        /// <see langword="true"/> if the specified URI has the same prefix as the pack URI scheme for a component; otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="uri"/> parameter is <see langword="null"/>.
        /// </exception>
        public static bool IsComponentUri(this Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            string uriString = uri.ToString();
            // A leading slash is skipped so "/x.component/..." and "x.component/..." are treated
            // alike; an empty URI string throws IndexOutOfRangeException on the first character
            // check.
            int startIndex = 0;

            // Check whether uri contains a leading slash, and skip if so.
            if (uriString[0] == '/')
            {
                startIndex = 1;
            }

            // Check whether the first path segment in uri is of the form xxxx.component.
            int slashIndex = uriString.IndexOf('/', startIndex);
            // A string with no slash after the first segment, such as "x.component", is not a
            // component URI, because the segment must be followed by a path.
            if (slashIndex > 0)
            {
                string firstSegment = uriString.Substring(startIndex, slashIndex - startIndex);
                if (firstSegment.EndsWith(PackUriHelper.ComponentExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified URI represents a system typeface, that is, an absolute pack URI, whose authority is the font file name (see <see cref="Fonts.GlyphTypefaceInfo.Uri"/>).
        /// </summary>
        /// <param name="uri">The specified URI to check.</param>
        /// <returns>
        /// <see langword="true"/> if the specified URI represents a system typeface; otherwise, <see langword="false"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     Thrown if <paramref name="uri"/> is <see langword="null"/>.
        /// </exception>
        public static bool IsSystemTypefaceUri(this Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            // Only the scheme is checked here, so any absolute pack URI counts, whatever its
            // authority.
            return uri.IsAbsoluteUri && uri.Scheme == PackUriHelper.UriSchemePack;
        }

        /// <summary>
        /// Gets an enumerable sequence of URIs for the package parts comprising the specified font.
        /// </summary>
        /// <param name="partUri">The URI string identifying the font part.</param>
        /// <param name="index">The zero-based index into the font collection for the specified part.</param>
        /// <returns>An enumerable sequence of package part URIs.</returns>
        public static IEnumerable<Uri> GetFontPartUrisForIndex(string partUri, int index)
        {
            // Any fragment already present is dropped so the index fragment added below is the
            // only one.
            partUri = UriHelper.GetUriStringWithoutFragment(partUri);

            // Index 0 also yields the bare part URI so that a font referenced without a fragment
            // still matches the first face of a collection; for "font.odttf" and 0 the sequence is
            // "font.odttf" then "font.odttf#0", and for 2 it is only "font.odttf#2".
            if (index == 0)
            {
                yield return new Uri(partUri, UriKind.Relative);
            }

            yield return new Uri(partUri + "#" + index.ToString(CultureInfo.InvariantCulture), UriKind.Relative);
        }

        /// <summary>
        /// Creates a new <see cref="Uri"/> representing a part.
        /// </summary>
        /// <param name="partUri">The URI string from which to create the part URI.</param>
        /// <returns>A <see cref="Uri"/> representation of the specified URI string.</returns>
        public static Uri CreatePartUri(string partUri)
        {
            if (partUri == null)
            {
                throw new ArgumentNullException("partUri");
            }

            // Split the partUri and canonicalise it.
            string[] segments = partUri.Split(
                new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < segments.Length; i++)
            {
                // Check for '.' and '..'.
                if (segments[i] == ".")
                {
                    // A "." is blanked rather than removed so the indexes used by the ".." search
                    // stay valid; blank entries are skipped when the string is rebuilt.
                    segments[i] = String.Empty;
                }
                else if (segments[i] == "..")
                {
                    // A ".." cancels the nearest earlier segment that is still live and is not
                    // itself an unresolved ".."; with none, the ".." stays in the output, so
                    // "a/../../b" becomes "../b".
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (segments[j].Length > 0 && segments[j] != "..")
                        {
                            segments[i] = String.Empty;
                            segments[j] = String.Empty;
                            break;
                        }
                    }
                }
            }

            // Construct the canonicalised uriString.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < segments.Length; i++)
            {
                if (segments[i].Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('/');
                    }

                    sb.Append(segments[i]);
                }
            }

            // The result is always relative; for "a/./b/../c" it is "a/c".
            return new Uri(sb.ToString(), UriKind.Relative);
        }

        /// <summary>
        /// Creates a new <see cref="Uri"/> representing a part using an optional base URI.
        /// </summary>
        /// <param name="baseUri">The optional base URI from which to create the part URI.</param>
        /// <param name="partUri">The URI string from which to create the part URI.</param>
        /// <returns>A <see cref="Uri"/> representing the specfied base and part URI strings.</returns>
        public static Uri CreatePartUri(string baseUri, string partUri)
        {
            Uri uri;

            // An absolute part URI is returned unchanged and ignores the base.
            if (Uri.TryCreate(partUri, UriKind.Absolute, out uri))
            {
                return uri;
            }
            else if (!String.IsNullOrEmpty(baseUri) && !partUri.StartsWith("/"))
            {
                return CreatePartUri(Path.GetDirectoryName(baseUri) + '/' + CreatePartUri(partUri));
            }

            return CreatePartUri(partUri);
        }

        /// <summary>
        /// Creates a new <see cref="Uri"/> representing a part using an optional base URI.
        /// </summary>
        /// <param name="baseUri">The optional base URI from which to create the part URI.</param>
        /// <param name="partUri">The URI string from which to create the part URI.</param>
        /// <returns>A <see cref="Uri"/> representing the specfied base and part URI strings.</returns>
        public static Uri CreatePartUri(Uri baseUri, string partUri)
        {
            return CreatePartUri(baseUri.OriginalString, partUri);
        }

        /// <summary>
        /// Creates a relationship URI for the specified relationship part.
        /// </summary>
        /// <param name="partUri">The URI of the relationship part for which to create a relationship URI.</param>
        /// <returns>The relationship URI for the specified relationship part.</returns>
        public static Uri CreateRelationshipUri(Uri partUri)
        {
            return CreateRelationshipUri(partUri.OriginalString);
        }

        /// <summary>
        /// Creates a relationship URI for the specified relationship part.
        /// </summary>
        /// <param name="partUri">The URI of the relationship part for which to create a relationship URI.</param>
        /// <returns>The relationship URI for the specified relationship part.</returns>
        public static Uri CreateRelationshipUri(string partUri)
        {
            string fileName = Path.GetFileName(partUri);
            // The backslash is accepted because CreatePartUri splits on both slash kinds; for
            // "pages/1.fpage" this gives "pages/_rels/1.fpage.rels".
            return CreatePartUri(partUri, String.Format(CultureInfo.InvariantCulture, "_rels\\{0}.rels", fileName));
        }
    }
}
