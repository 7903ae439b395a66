/*
 * Maps character codes to glyph indices for one platform and encoding pair: the internal indexer
 * setter fills the map and the public getter reads it.
 */
namespace Selvorix.Documents.Fonts
{
    using System.Collections.Generic;

    public class CharacterToGlyphIndexMap
    {
        private Dictionary<int, ushort> charmap;

        internal CharacterToGlyphIndexMap(ushort platformId, ushort encodingId)
        {
            this.charmap = new Dictionary<int, ushort>();

            PlatformId = platformId;
            EncodingId = encodingId;
        }

        public ushort PlatformId
        {
            get;
            private set;
        }

        public ushort EncodingId
        {
            get;
            private set;
        }

        public ushort this[int character]
        {
            get
            {
                ushort result;
                if (!this.charmap.TryGetValue(character, out result))
                {
                    // A character with no entry gets glyph index 0 instead of an exception, so
                    // reading 65 before it was set returns 0.
                    result = 0;
                }

                return result;
            }

            internal set
            {
                // Setting the same character again replaces its earlier glyph index.
                this.charmap[character] = value;
            }
        }
    }
}
