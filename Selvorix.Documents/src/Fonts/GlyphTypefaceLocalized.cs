using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Selvorix.Documents;

namespace Selvorix.Documents.Fonts
{
    /// <summary>
    /// Views a GlyphTypeface through one language: texts are looked up under LCID, while metrics
    /// come from Source unchanged.
    /// </summary>
    public class GlyphTypefaceLocalized
    {
        /// <summary>
        /// source must not be null, since every property reads through it; lcid is stored as given
        /// and not validated.
        /// </summary>
        public GlyphTypefaceLocalized(GlyphTypeface source, int lcid)
        {
            Source = source;
            LCID = lcid;
        }

        /// <summary>
        /// Gives null, never an exception, when the table is null or lacks LCID. No other language
        /// is tried: a table keyed only by 1033 yields null when LCID is 1031.
        /// </summary>
        string GetDictionaryItem(IDictionary<int, string> values)
        {
            string value;
            // The null test short-circuits, so TryGetValue is only reached on an existing table.
            return ((values != null) && values.TryGetValue(LCID, out value)) ? value : null;
        }

        public GlyphTypeface Source
        {
            get { return _source; }
            private set { _source = value; }
        }

        /// <summary>
        /// Windows language locale identifier (LCID)
        /// </summary>
        public int LCID
        {
            get { return _lcid; }
            private set { _lcid = value; }
        }

        /// <summary>
        /// Gets the ascent of the typeface.
        /// </summary>
        public double Ascender
        {
            // Metrics, glyph maps and embedding rights do not depend on LCID; they read straight
            // from Source.
            get { return Source.Ascender; }
        }

        /// <summary>
        /// Gets the advance heights for each glyph in the typeface.
        /// </summary>
        public IDictionary<ushort, double> AdvanceHeights
        {
            get { return Source.AdvanceHeights; }
        }

        /// <summary>
        /// Gets the advance widths for each glyph in the typeface.
        /// </summary>
        public IDictionary<ushort, double> AdvanceWidths
        {
            get { return Source.AdvanceWidths; }
        }

        /// <summary>
        /// Gets the cap height of the typeface.
        /// </summary>
        public double? CapHeight
        {
            get { return Source.CapHeight; }
        }

        /// <summary>
        /// Gets the character to glyph index maps.
        /// </summary>
        public CharacterToGlyphIndexMap[] CharacterToGlyphMaps
        {
            get { return Source.CharacterToGlyphMaps; }
        }

        /// <summary>
        /// Gets copyright notice.
        /// </summary>
        public string Copyright
        {
            // Like every text property here, this is null when the font has no entry for LCID.
            get { return GetDictionaryItem(Source.Copyrights); }
        }

        /// <summary>
        /// Gets the descender of the typeface.
        /// </summary>
        public double Descender
        {
            get { return Source.Descender; }
        }

        /// <summary>
        /// Gets description.
        /// </summary>
        public string Description
        {
            get { return GetDictionaryItem(Source.Descriptions); }
        }

        /// <summary>
        /// Gets designer name.
        /// </summary>
        public string DesignerName
        {
            get { return GetDictionaryItem(Source.DesignerNames); }
        }

        /// <summary>
        /// Gets designer URL.
        /// </summary>
        public string DesignerUrl
        {
            get { return GetDictionaryItem(Source.DesignerUrls); }
        }

        /// <summary>
        /// Gets a value that indicates the embedding rights of the typeface.
        /// </summary>
        public FontEmbeddingRight EmbeddingRights
        {
            get { return Source.EmbeddingRights; }
        }

        public string FaceName
        {
            // Null when no face name exists for LCID; a caller that needs a display name must
            // supply its own fallback.
            get { return GetDictionaryItem(Source.FaceNames); }
        }
        
        public string FamilyName
        {
            // Null when no family name exists for LCID.
            get { return GetDictionaryItem(Source.FamilyNames); }
        }

        /// <summary>
        /// Gets the URI to the font file.
        /// </summary>
        public Uri FontUri
        {
            get { return Source.FontUri; }
        }

        /// <summary>
        /// Gets the glyph count.
        /// </summary>
        public int GlyphCount
        {
            get { return Source.GlyphCount; }
        }

        /// <summary>
        /// Gets license description.
        /// </summary>
        public string LicenseDescription
        {
            get { return GetDictionaryItem(Source.LicenseDescriptions); }
        }

        /// <summary>
        /// Gets the recommended line spacing.
        /// </summary>
        public double LineGap
        {
            get { return Source.LineGap; }
        }

        /// <summary>
        /// Gets manufacturer name.
        /// </summary>
        public string ManufacturerName
        {
            get { return GetDictionaryItem(Source.ManufacturerNames); }
        }

        /// <summary>
        /// Gets sample text.
        /// </summary>
        public string SampleText
        {
            get { return GetDictionaryItem(Source.SampleTexts); }
        }

        /// <summary>
        /// gets trademark, if any.
        /// </summary>
        public string Trademark
        {
            get { return GetDictionaryItem(Source.Trademarks); }
        }
        
        /// <summary>
        /// Gets vendor URL.
        /// </summary>
        public string VendorUrl
        {
            get { return GetDictionaryItem(Source.VendorUrls); }
        }

        /// <summary>
        /// Gets the version number of the typeface.
        /// </summary>
        public string VersionString
        {
            get { return GetDictionaryItem(Source.VersionStrings); }
        }

        /// <summary>
        /// Gets the x-height of the typeface.
        /// </summary>
        public double? XHeight
        {
            get { return Source.XHeight; }
        }
		
		GlyphTypeface _source;

		int _lcid;
	}
}
