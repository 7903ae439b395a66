/*
 * Holds font-wide metrics, per-glyph advances and name strings for one typeface, all assigned
 * inside the assembly and read publicly. Per-glyph advances are keyed by ushort glyph index, and
 * every name dictionary is keyed by an int. Metrics are stored as doubles, and counts and raw
 * table values as integers.
 */
namespace Selvorix.Documents.Fonts
{
    using System;
    using System.Collections.Generic;

    public class GlyphTypeface
    {
        internal GlyphTypeface()
        {
        }

        public double Ascender { get; internal set; }

        /// <summary>
        /// Keyed by ushort glyph index, the same type that GlyphRun.GlyphIndices uses.
        /// </summary>
        public IDictionary<ushort, double> AdvanceHeights { get; internal set; }

        public IDictionary<ushort, double> AdvanceWidths { get; internal set; }

        /// <summary>
        /// Nullable, so an absent value stays distinct from a cap height of zero.
        /// </summary>
        public double? CapHeight { get; internal set; }

        public CharacterToGlyphIndexMap[] CharacterToGlyphMaps { get; internal set; }

        public IDictionary<int, string> Copyrights { get; internal set; }

        public double Descender { get; internal set; }

        public IDictionary<int, string> Descriptions { get; internal set; }

        public IDictionary<int, string> DesignerNames { get; internal set; }

        public IDictionary<int, string> DesignerUrls { get; internal set; }

        public FontEmbeddingRight EmbeddingRights { get; internal set; }

        public IDictionary<int, string> FaceNames { get; internal set; }

        public IDictionary<int, string> FamilyNames { get; internal set; }

        public Uri FontUri { get; internal set; }

        /// <summary>
        /// An int, while HorizontalMetricCount is a ushort; the two counts are kept separately.
        /// </summary>
        public int GlyphCount { get; internal set; }

        /// <summary>
        /// Number of advance entries in the hmtx table.
        /// </summary>
        public ushort HorizontalMetricCount { get; internal set; }

        /// <summary>
        /// Held as a raw ushort rather than a bool, and visible only inside the assembly.
        /// </summary>
        internal ushort IsFixedPitch { get; set; }

        public IDictionary<int, string> LicenseDescriptions { get; internal set; }

        public double LineGap { get; internal set; }

        public IDictionary<int, string> ManufacturerNames { get; internal set; }

        /// <summary>
        /// Raw value read from the post table.
        /// </summary>
        public ushort Quality { get; internal set; }

        /// <summary>
        /// Nullable like CapHeight and XHeight, so a missing value differs from zero.
        /// </summary>
        internal ushort? SerifStyle { get; set; }

        public IDictionary<int, string> SampleTexts { get; internal set; }

        internal ushort Style { get; set; }

        public IDictionary<int, string> Trademarks { get; internal set; }

        /// <summary>
        /// Design units per em; the metrics above are divided by it, so they are in ems.
        /// </summary>
        public ushort UnitsPerEm { get; internal set; }

        public IDictionary<int, string> VendorUrls { get; internal set; }

        public IDictionary<int, string> VersionStrings { get; internal set; }

        public double? XHeight { get; internal set; }
    }
}
