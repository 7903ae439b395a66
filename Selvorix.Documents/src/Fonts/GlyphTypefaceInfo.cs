/*
 * Builds a lookup of the installed system glyph typefaces, keyed by lowercased font file name, and
 * resolves file names or system-typeface URIs against it. The table is filled once by the static
 * field initializer. TryGetTypeface(Uri) checks the URI, takes its host as the file name and
 * passes it to the string overload. That overload lowercases the name before the lookup, so
 * matching ignores case. Each entry wraps one glyph typeface, builds its URI lazily from file name
 * and version, and can create a FontSource from it.
 */
using System;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace Selvorix.Documents.Fonts
{
    public class GlyphTypefaceInfo
    {
        /// <summary>
        /// Built before the class is first used; every key is a lowercased file name, so lookups
        /// must lowercase too.
        /// </summary>
        static Dictionary<string, GlyphTypefaceInfo> systemTypefaces = CreateSystemTypefacesDictionary();

        System.Windows.Media.GlyphTypeface typeface;

        Uri uri;

        private GlyphTypefaceInfo(System.Windows.Media.GlyphTypeface typeface)
        {
            this.typeface = typeface;
            FontFileName = typeface.FontFileName;
            Version = typeface.Version;
        }

        static Dictionary<string, GlyphTypefaceInfo> CreateSystemTypefacesDictionary()
        {
            var typefacesByFileName = new Dictionary<string, GlyphTypefaceInfo>();
            foreach (var typeface in System.Windows.Media.Fonts.SystemTypefaces)
            {
                System.Windows.Media.GlyphTypeface glyphTypeface;
                // Typefaces that yield no glyph typeface are skipped and can never be found by
                // TryGetTypeface.
                if (typeface.TryGetGlyphTypeface(out glyphTypeface))
                {
                    var info = new GlyphTypefaceInfo(glyphTypeface);
                    string fontFileName = info.FontFileName.ToLowerInvariant();
                    // Indexer assignment instead of Add means a repeated file name overwrites the
                    // earlier entry rather than throwing; the last one enumerated wins.
                    typefacesByFileName[fontFileName] = info;
                }
            }
            return typefacesByFileName;
        }

        public string FontFileName { get; private set; }

        public double Version { get; private set; }

        public Uri Uri
        {
            get
            {
                // Built on first access and then reused; the invariant culture keeps the version's
                // decimal point fixed, e.g. 2.5 formats as "2.5", never "2,5".
                if (uri == null)
                {
                    uri = new Uri(string.Format(UriFormats.SystemTypeface, FontFileName, Version.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        UriKind.Absolute);
                }
                return uri;
            }
        }

        public FontSource CreateFontSource()
        {
            return new FontSource(typeface);
        }

        public static bool TryGetTypeface(Uri uri, out GlyphTypefaceInfo typeface)
        {
            if (!UriHelper.IsSystemTypefaceUri(uri))
                throw new ArgumentException(string.Format(Resources.NotSystemTypefaceUri, uri));
            var fileName = uri.Host;
            return TryGetTypeface(fileName, out typeface);
        }

        public static bool TryGetTypeface(string fontFileName, out GlyphTypefaceInfo typeface)
        {
            if(fontFileName==null)
                throw new ArgumentNullException("fontFileName");
            // Matches the lowercasing applied to the keys in CreateSystemTypefacesDictionary.
            fontFileName = fontFileName.ToLowerInvariant();
            return systemTypefaces.TryGetValue(fontFileName, out typeface);
        }
    }
}
