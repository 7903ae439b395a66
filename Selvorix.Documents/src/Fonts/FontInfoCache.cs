/*
 * Caches parsed font data by URI. AddFontFace parses a font stream once and stores a FontSource
 * and a GlyphTypeface under each URI that names one of its faces, and the TryGet and Contains
 * methods only read those two maps. The cache takes ownership of every stream passed to
 * AddFontFace and disposes them all together in Dispose.
 */
namespace Selvorix.Documents.Fonts
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Documents;
    using System.IO;

    internal class FontInfoCache :  IDisposable
    {
        private Dictionary<Uri, FontSource> _fonts;
        private Dictionary<Uri, GlyphTypeface> _faces;
        private List<Stream> _streams;

        public FontInfoCache()
        {
            _fonts = new Dictionary<Uri, FontSource>();
            _faces = new Dictionary<Uri, GlyphTypeface>();
            _streams = new List<Stream>();
        }

        public void Dispose()
        {
            // A null _streams marks the cache as disposed, so a second Dispose call does nothing.
            if (_streams != null)
            {
                _fonts.Clear();
                _faces.Clear();
                foreach (var stream in _streams)
                {
                    stream.Dispose();
                }

                _streams = null;
            }
        }

        public bool ContainsFontFace(Uri uri)
        {
            return _faces.ContainsKey(uri);
        }

        public void AddFontFace(Uri uri, Stream stream)
        {            
            var info = FontParser.ParseFontInfo(stream);
            var uriString = UriHelper.GetUriStringWithoutFragment(uri);

            // The stream is kept open here so that Dispose can release it later, after the parsed
            // sources and faces are no longer needed.
            _streams.Add(stream);

            for (int index = 0; index < info.FontCount; index++)
            {
                var fontSource = FontParser.ParseFontSource(info, index);
                var face = FontParser.ParseFontFace(info, index);

                // TrueType collections contain multiple typefaces that are accessed with a URI fragment (#) appended to the
                // name of the block.
                if (info.FontType == FontType.TrueTypeCollection)
                {
                    // Each face index of a collection is registered under every URI that
                    // GetFontPartUrisForIndex yields for that index, built from the URI without
                    // its fragment, so a lookup by any of those URIs finds the same source and
                    // face.
                    foreach (var targetUri in UriHelper.GetFontPartUrisForIndex(uriString, index))
                    {
                        _fonts[targetUri] = fontSource;
                        _faces[targetUri] = face;
                    }
                }
                else
                {
                    // Other fonts are stored under the URI exactly as given, and adding the same
                    // URI again replaces the earlier entries.
                    _fonts[uri] = fontSource;
                    _faces[uri] = face;
                }
            }
        }

        public bool TryGetFontSource(Uri uri, out FontSource fontSource)
        {
            return _fonts.TryGetValue(uri, out fontSource);
        }

        public bool TryGetFontFace(Uri uri, out GlyphTypeface face)
        {
            return _faces.TryGetValue(uri, out face);
        }
    }
}
