using System;
using System.IO;
using System.Collections.Generic;
using Selvorix.Documents.IO;

namespace Selvorix.Documents.Fonts
{
	/// <summary>
	/// Parses a TrueType/OpenType font
	/// </summary>
    public static class FontParser
    {
		#region Public Methods

		/// <summary>
		/// Check if a font is a valid TrueType/OpenType font
		/// </summary>
		public static bool IsValidFontStream(Stream fontStream)
		{
			fontStream.VerifyReadAndSeek();

			fontStream.Seek(0, SeekOrigin.Begin);
			byte[] header = ReadBytes(fontStream, 4);
			uint signature = ConvertBigEndianToUInt32(header, 0);
			return signature == 0x00010000 /* TrueType */
				|| signature == 0x4F54544F /* CFF /OpenType */
				|| signature == 0x74746366; /* TrueType Collection */
		}

		/// <summary>
		/// Parse TrueType/OpenType font information
		/// </summary>
		public static FontInfo ParseFontInfo(Stream fontStream)
		{
			fontStream.VerifyReadAndSeek();

			fontStream.Seek(0, SeekOrigin.Begin);
			byte[] header = ReadBytes(fontStream, 12);
			uint signature = ConvertBigEndianToUInt32(header, 0);
			if (signature == 0x00010000 /* TrueType */)
			{
				FontInfo font = new FontInfo();
				font.FontType = FontType.TrueType;
				font.FontCount = 1;
				font.Initialize(fontStream);
				return font;
			}
			else if (signature == 0x4F54544F /* CFF /OpenType */ )
			{
				FontInfo font = new FontInfo();
				font.FontType = FontType.PostScript;
				font.FontCount = 1;
				font.Initialize(fontStream);
				return font;
			}
			else if (signature == 0x74746366 /* TrueType Collection */ )
			{
				FontInfo font = new FontInfo();
				font.FontType = FontType.TrueTypeCollection;
				font.FontCount = (int)ConvertBigEndianToUInt32(header, 8);
				font.Initialize(fontStream);
				return font;
			}
			else
			{
				throw new ArgumentException(Resources.InvalidOpenTypeFontStream);
			}
		}


		/// <summary>
		/// Gets the font source of the specific face index from parsed font infor. This
		/// method is used to support TrueTypeCollection.
		/// </summary>
		public static System.Windows.Documents.FontSource ParseFontSource(FontInfo font, int fontIndex)
		{
			if (font == null)
			{
				throw new ArgumentNullException(Resources.FontCannotBeNull);
			}

			if (fontIndex < 0 || fontIndex >= font.FontCount)
			{
				throw new ArgumentOutOfRangeException(Resources.FontIndexOutOfRange);
			}

			// We currently only support OpenType fonts from Font Stream
			if (font.FontCount == 1)
			{
                font.FontStream.Seek(0, SeekOrigin.Begin);
                return new System.Windows.Documents.FontSource(font.FontStream);
			}
			else
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Gets the glyph typeface of the specific face index from parsed font infor. This
		/// method is used to support TrueTypeCollection.
		/// </summary>
		public static GlyphTypeface ParseFontFace(FontInfo font, int fontIndex)
		{
			if (font == null)
			{
				throw new ArgumentNullException(Resources.FontCannotBeNull);
			}

			if (fontIndex < 0 || fontIndex >= font.FontCount)
			{
				throw new ArgumentOutOfRangeException(Resources.FontIndexOutOfRange);
			}

			Stream stream = font.FontStream;
			uint offset = 0;

			// Find the directory offset according to the font
			// type and font index
			if (font.FontType == FontType.TrueTypeCollection)
			{
				stream.Seek(12, SeekOrigin.Begin);
				byte[] directoryOffsets = ReadBytes(stream, 4 * font.FontCount);
				offset = ConvertBigEndianToUInt32(directoryOffsets, 4 * fontIndex);
			}

			// Read the offset portion of the TTC
			stream.Seek(offset, SeekOrigin.Begin);
			byte[] ttcData = ReadBytes(stream, 12);

			uint sfntVersion = ConvertBigEndianToUInt32(ttcData, 0);
			if (
				sfntVersion != 0x00010000
				&& sfntVersion != 0x4F54544F
				&& sfntVersion != 0x74746366
			   )
			{
				throw new IOException(Resources.InvalidOpenTypeFontStream);
			}

			ushort numTables = ConvertBigEndianToUInt16(ttcData, 4);

			TableDictionary tables = new TableDictionary();

			byte[] tableData;
			string tag;

			for (int i = 0; i < numTables; i++)
			{

				// Seek to the sorted directory entries
				tableData = ReadBytes(stream, 16);

				// Read the directory tag
				tag = new string(new char[] { ((char)tableData[0]), ((char)tableData[1]), ((char)tableData[2]), ((char)tableData[3]) });

				if (IsSupportedFontTag(tag))
				{
					// Find table offsets and size
					long current = stream.Position;

					uint offsetInStream = ConvertBigEndianToUInt32(tableData, 8);
					uint size = ConvertBigEndianToUInt32(tableData, 12);

					// Read the table data
					stream.Seek(offsetInStream, SeekOrigin.Begin);
					tables[tag] = ReadBytes(stream, (int)size);

					// Recover the position
					stream.Seek(current, SeekOrigin.Begin);
				}
			}

			GlyphTypeface glyph = new GlyphTypeface();
			ParseMetrics(glyph, tables);
			ParseCharacterMaps(glyph, tables);
			ParseGlyphCount(glyph, tables);
			ParseAdvanceWidths(glyph, tables);
			ParseNames(glyph, tables);
			ParseQuality(glyph, tables);
			ParseAdvanceHeights(glyph, tables);
			return glyph;
		}

		#endregion

		#region Private Methods

		private static bool IsSupportedFontTag(string tag)
		{
			// TrueType settings
			return tag == "head" || tag == "hhea" || tag == "maxp" || tag == "OS/2" || tag == "name"
				|| tag == "cmap" || tag == "hmtx" || tag == "post" || tag == "vhea" || tag == "vmtx";
		}

		private static void ParseMetrics(GlyphTypeface font, TableDictionary tables)
		{
			byte[] headerTable = tables["head"];
			byte[] horizontalHeaderTable = tables["hhea"];
			byte[] osTable = tables["OS/2"];

			font.HorizontalMetricCount = ConvertBigEndianToUInt16(horizontalHeaderTable, 34);
			font.UnitsPerEm = ConvertBigEndianToUInt16(headerTable, 18);
			double horizontalAscender = ConvertBigEndianToInt16(horizontalHeaderTable, 4);
			double horizontalDescender = ConvertBigEndianToInt16(horizontalHeaderTable, 6);
			double horizontalLineGap = ConvertBigEndianToInt16(horizontalHeaderTable, 8);

			if (osTable != null)
			{
				font.EmbeddingRights = (FontEmbeddingRight)ConvertBigEndianToUInt16(osTable, 8);

				ushort version = ConvertBigEndianToUInt16(osTable, 0);
				if (version >= 2)
				{
					font.XHeight = ConvertBigEndianToInt16(osTable, 86 /* bytes 86-87 */);
					font.CapHeight = ConvertBigEndianToInt16(osTable, 88 /* bytes 88-89 */);
				}
			}

			// Find the vertical metrics
			if (osTable != null && (ConvertBigEndianToUInt16(osTable, 62) & 0x0080 ) != 0)
			{
				short typoAscender = ConvertBigEndianToInt16(osTable, 68);
				short typoDescender = ConvertBigEndianToInt16(osTable, 70);
				short typoLineGap = ConvertBigEndianToInt16(osTable, 72);
				font.Ascender = typoAscender + typoLineGap;
				font.Descender = typoDescender;
				font.LineGap = typoLineGap;

			}
			else
			{

				double ascender;
				double descender;
				double lineGap;

				if (osTable != null)
				{
					ascender = ConvertBigEndianToInt16(osTable, 74);
					descender = -ConvertBigEndianToInt16(osTable, 76);
					lineGap = horizontalLineGap;
				}
				else
				{
					ascender = horizontalAscender;
					descender = horizontalDescender;
					lineGap = horizontalLineGap;
				}

				font.Ascender = ascender;
				font.Descender = descender;
				font.LineGap = horizontalLineGap;
			}

			font.Ascender = font.Ascender / ((double)font.UnitsPerEm);
			font.CapHeight = font.CapHeight / ((double)font.UnitsPerEm);
			font.Descender = font.Descender / ((double)font.UnitsPerEm);
			font.LineGap = font.LineGap / ((double)font.UnitsPerEm);
			font.XHeight = font.XHeight / ((double)font.UnitsPerEm);
		}

		private static void ParseCharacterMaps(GlyphTypeface font, TableDictionary tables)
		{
			byte[] cmap = tables["cmap"];

			if (cmap != null)
			{
				List<CharacterToGlyphIndexMap> maps = new List<CharacterToGlyphIndexMap>();

				ushort numberOfSubtables = ConvertBigEndianToUInt16(cmap, 2);

				for (int i = 0; i < numberOfSubtables; i++)
				{
					ushort platformID = ConvertBigEndianToUInt16(cmap, i * 8 + 4);
					ushort encodingID = ConvertBigEndianToUInt16(cmap, i * 8 + 6);

					CharacterToGlyphIndexMap map = new CharacterToGlyphIndexMap(platformID, encodingID);
					maps.Add(map);

					// Offset is from the start of the table
					int offset = (int)ConvertBigEndianToUInt32(cmap, i * 8 + 8);

					ushort format = ConvertBigEndianToUInt16(cmap, offset);

					if (format == 0)
					{
						// Format 0: Byte encoding table
						// Format 0 header contains 6 unsigned short
						//4 bytes: Subtable format, always set to zero.
						// 2 bytes: Table length in bytes.
						// 2 bytes: Version number (starts at 0).
						for (int j = 0; j < 256; j++)
						{
							map[j] = cmap[j + offset + 6];

						}
					}
					else if (format == 4)
					{
						// Format 4: Segment mapping to delta values
						//  16-bit (2-byte) entities are used in this format.
						// 
						//    Type  Name             Description
						//0   	uint16  format         	Format number is set to 4
						//2   	uint16  length         	This is the length in bytes of the subtable.
						//4   	uint16  language       	Please see “Note on the language field in ‘cmap’ subtables“ in this document.
						//6   	uint16  segCountX2     	2 × segCount.
						//8   	uint16  searchRange    	Maximum power of 2 less than or equal to segCount, times 2 ((2**floor(log2(segCount))) * 2, 
						//                             	where “**” is an exponentiation operator)
						//10   	uint16  entrySelector  	Log2 of the maximum power of 2 less than or equal to numTables 
						//                               	(log2(searchRange/2), which is equal to floor(log2(segCount)))
						//12   	uint16  rangeShift     	segCount times 2, minus searchRange ((segCount * 2) - searchRange)

						//14   	uint16  endCount[segCount]          	End characterCode for each segment, last=0xFFFF.
						//   	uint16  reservedPad                 	Set to 0.
						//   	uint16  startCount[segCount]        	Start character code for each segment.
						//   	uint16  idDelta[segCount]           	Delta for all character codes in segment.
						//   	uint16  idRangeOffset[segCount]     	Offsets into glyphIdArray or 0
						//   	uint16  glyphIdArray[ ]             	Glyph index array (arbitrary length)

						int segment = ConvertBigEndianToUInt16(cmap, offset + 6) / 2;
						for (int j = 0; j < segment; j++)
						{
							int idOffset = offset + 16 + (segment * 2) + j * 2;
							int rangeOffset = offset + 16 + (segment * 6) + j * 2;

							ushort endCode = ConvertBigEndianToUInt16(cmap, offset + 14 + j * 2);
							ushort startCode = ConvertBigEndianToUInt16(cmap, idOffset);
							ushort idDelta = ConvertBigEndianToUInt16(cmap, offset + 16 + (segment * 4) + j * 2);
							ushort idRangeOffset = ConvertBigEndianToUInt16(cmap, rangeOffset);

							if (idRangeOffset == 0)
							{
								// From startCode to endCode, based on idDelta
								for (int k = startCode; k <= endCode; k++)
								{
									map[k] = (ushort)(idDelta + k);
								}
							}
							else
							{
								for (int k = startCode; k <= endCode; k++)
								{
									// The glyph index array can be found at idRangeOffset + &idRangeOffset + (idRangeOffset[i] / 2) + (c - startCode[i])
									ushort glyphId = ConvertBigEndianToUInt16(cmap, rangeOffset + 2 * (k -startCode) + idRangeOffset);
									// A nonzero glyph index found this way is offset by idDelta too
									map[k] = glyphId == 0 ? glyphId : (ushort)(glyphId + idDelta);
								}

							}
						}
					}
					else if (format == 6)
					{
						// Format 6: Trimmed table mapping
						// 
						// Type  Name  Description 
						//  2 	uint16  format       	Format number is set to 6 
						//  2 	uint16  length       	This is the length in bytes of the subtable. 
						//  2 	uint16  language     	Please see “Note on the language field in ‘cmap’ subtables” in this document. 
						//  2 	uint16  firstCode   	First character code of subrange. 
						//2 	uint16  entryCount   	Number of character codes in subrange. 
						//2 	uint16  glyphIdArray[entryCount]          	Array of glyph index values for character codes in the range. 

						ushort firstCode = ConvertBigEndianToUInt16(cmap, offset + 6);
						ushort entryCount = ConvertBigEndianToUInt16(cmap, offset + 8);

						for (int j = 0; j < entryCount; j++)
						{
							ushort glyphId = ConvertBigEndianToUInt16(cmap, offset + 10 + j * 2);
							map[firstCode + j] = glyphId;

						}
					}
					else if (format == 12)
					{
						// 12: Segmented coverage, not parsed
						//    Type  Name  Description 
						//  2 	uint16	            Format, set to 12 
						//  2 	reserved 	        initialized to 0 
						//  4 	uint32	            Length in bytes 
						//  4	uint32	            Language code for this encoding subtable,;
						//                           if not known set to 0.
						//                           See note at end of this section) 
						//  4	uint32	            nGroups 
						//  4 x 3 Bytes	            Array of groups 

						//  4 	uint32	            Starting character code for group 
						//  4 	uint32	            Endinging character code for group 
						//  4 	uint32	            Glyph index corresponding to the starting character code 
					}
					else if (format == 14)
					{
						// Format 14: Unicode Variation Sequences, not parsed
					}
					else
					{
						throw new NotSupportedException(string.Format(Resources.UnsupportedFontCmapFormat, format));
					}


				}

				font.CharacterToGlyphMaps = maps.ToArray();
			}
		}

		private static void ParseGlyphCount(GlyphTypeface font, TableDictionary tables)
		{
			byte[] maxp = tables["maxp"];
			// Glyph Count
			//       Type  Name              
			//4   Fixed 	version 0x00005000 for version 0.5 0x00010000 for version 1.0 
			//2 	uint16  numGlyphs   	the number of glyphs in the font   

			if (maxp != null)
			{
				// Read GlyphCount Payload
				font.GlyphCount = ConvertBigEndianToUInt16(maxp, 4);
			}
		}

		private static void ParseNames(GlyphTypeface font, TableDictionary tables)
		{
			byte[] name = tables["name"];

			if (name != null)
			{
				ushort format = ConvertBigEndianToUInt16(name, 0);
				ushort count = ConvertBigEndianToUInt16(name, 2);
				ushort storageOffset = ConvertBigEndianToUInt16(name, 4);

				for (int i = 0; i < count; i++)
				{
					// Read the platform ID for this name string - only Windows names are used
					int? nameEncoding = DecideNameEncoding(name, i * 12 + 6);

					if (nameEncoding.HasValue)
					{
						ushort nameType = ConvertBigEndianToUInt16(name, i * 12 + 12);
						IDictionary<int, string> nameString = GetNameDictionary(font, nameType);

						if (nameString != null)
						{
							ushort nameLength = ConvertBigEndianToUInt16(name, i * 12 + 14);
							ushort nameOffset = ConvertBigEndianToUInt16(name, i * 12 + 16);

							if (storageOffset + nameOffset + nameLength <= name.Length)
							{
								string nameValue = System.Text.Encoding.BigEndianUnicode.GetString(name, storageOffset + nameOffset, nameLength);
								nameString[nameEncoding.Value] = nameValue;
							}
						}
					}
				}
			}
		}

		// http://www.microsoft.com/typography/otspec/name.htm
		private static IDictionary<int, string> GetNameDictionary(GlyphTypeface font, ushort nameType)
		{
			// Examine the name ID.
			if (nameType == 0)
			{
				// Copyright.
				if (font.Copyrights == null)
				{
					font.Copyrights = new Dictionary<int, string>();
				}

				return font.Copyrights;
			}
			else if (nameType == 1)
			{
				// Family Name.
				if (font.FamilyNames == null)
				{
					font.FamilyNames = new Dictionary<int, string>();
				}

				return font.FamilyNames;
			}
			else if (nameType == 2)
			{
				// Subfamily Name.
				if (font.FaceNames == null)
				{
					font.FaceNames = new Dictionary<int, string>();
				}

				return font.FaceNames;
			}
			else if (nameType == 5)
			{
				// Version.
				if (font.VersionStrings == null)
				{
					font.VersionStrings = new Dictionary<int, string>();
				}

				return font.VersionStrings;
			}
			else if (nameType == 7)
			{
				// Trademark.
				if (font.Trademarks == null)
				{
					font.Trademarks = new Dictionary<int, string>();
				}

				return font.Trademarks;
			}
			else if (nameType == 8)
			{
				// Manufacturer.
				if (font.ManufacturerNames == null)
				{
					font.ManufacturerNames = new Dictionary<int, string>();
				}

				return font.ManufacturerNames;
			}
			else if (nameType == 9)
			{
				// Designer.
				if (font.DesignerNames == null)
				{
					font.DesignerNames = new Dictionary<int, string>();
				}

				return font.DesignerNames;
			}
			else if (nameType == 10)
			{
				// Description.
				if (font.Descriptions == null)
				{
					font.Descriptions = new Dictionary<int, string>();
				}

				return font.Descriptions;
			}
			else if (nameType == 11)
			{
				// Vendor URL.
				if (font.VendorUrls == null)
				{
					font.VendorUrls = new Dictionary<int, string>();
				}

				return font.VendorUrls;
			}
			else if (nameType == 12)
			{
				// Designer URL.
				if (font.DesignerUrls == null)
				{
					font.DesignerUrls = new Dictionary<int, string>();
				}

				return font.DesignerUrls;
			}
			else if (nameType == 13)
			{
				// License Description.
				if (font.LicenseDescriptions == null)
				{
					font.LicenseDescriptions = new Dictionary<int, string>();
				}

				return font.LicenseDescriptions;
			}
			else if (nameType == 19)
			{
				// Sample Text.
				if (font.SampleTexts == null)
				{
					font.SampleTexts = new Dictionary<int, string>();
				}

				return font.SampleTexts;
			}

			return null;
		}

		private static int? DecideNameEncoding(byte[] buffer, int recordOffset)
		{
			// A name record starts with the platform ID.
			//       Type  Name
			// 2 	uint16 platformID
			// 2 	uint16 encodingID  
			// 2 	uint16 languageID 
			// 2 	uint16 nameID   
			// 2 	uint16 length 
			// 2 	uint16 offset
			// Only Windows platform (3) names with a language ID below 0x8000 are used.
			ushort platformID = ConvertBigEndianToUInt16(buffer, recordOffset);
			ushort encodingID = ConvertBigEndianToUInt16(buffer, recordOffset + 2);
			ushort nameLanguage = ConvertBigEndianToUInt16(buffer, recordOffset + 4);

			if (nameLanguage < 0x8000)
			{
				if (platformID == 3)
				{
					return nameLanguage;
				}
			}

			return null;
		}

		private static void ParseQuality(GlyphTypeface font, TableDictionary tables)
		{
			byte[] post = tables["post"];

			// Version 3 post tables end after their 32-byte header
			if (post != null && post.Length >= 36)
			{
				font.Quality = ConvertBigEndianToUInt16(post, 34);
			}
		}

		private static void ParseAdvanceWidths(GlyphTypeface font, TableDictionary tables)
		{
			byte[] hmtx = tables["hmtx"];

			//2 	uint16	    Advance width, in font design units.
			//2 	int16	    Left sidebearing, in font design units.

			if (hmtx != null)
			{
				font.AdvanceWidths = new Dictionary<ushort, double>();
				// Glyphs past the long metrics reuse the last advance width
				for (ushort i = 0; i < Math.Max(font.GlyphCount, font.HorizontalMetricCount); i++)
				{
					double value = ConvertBigEndianToUInt16(hmtx, Math.Min(i, font.HorizontalMetricCount - 1) * 4) / ((double)font.UnitsPerEm);
					font.AdvanceWidths[i] = value;
				}
			}
		}

		private static void ParseAdvanceHeights(GlyphTypeface font, TableDictionary tables)
		{
			byte[] vmtx = tables["vmtx"];
			byte[] vhea = tables["vhea"];

			//2 	uint16	    Advance height, in font design units.
			//2 	int16	    Top sidebearing, in font design units.

			if (vmtx != null && vhea != null)
			{
				font.AdvanceHeights = new Dictionary<ushort, double>();
				// The long vertical metric count is in vhea; glyphs past it reuse the last advance height
				int verticalMetricCount = ConvertBigEndianToUInt16(vhea, 34);
				for (ushort i = 0; i < Math.Max(font.GlyphCount, verticalMetricCount); i++)
				{
					double value = ConvertBigEndianToUInt16(vmtx, Math.Min(i, verticalMetricCount - 1) * 4) / ((double)font.UnitsPerEm);
					font.AdvanceHeights[i] = value;
				}
			}
		}

        // Read a fixed number of bytes it from the stream
        private static byte[] ReadBytes(Stream stream, int length)
        {
            if (length < 0 || length > stream.Length - stream.Position)
            {
                throw new IOException(Resources.UnexpectedEndOfStream);
            }

            byte[] buffer = new byte[length];
            if (stream.Read(buffer, 0, length) == length)
            {
                return buffer;
			}
			else
			{
				throw new IOException(Resources.UnexpectedEndOfStream);
			}
        }

        // Convert two bytes big-endian to ushort
        private static ushort ConvertBigEndianToUInt16(byte[] buffer, int offset)
        {
            return (ushort)(buffer[offset + 1] | (buffer[offset + 0] << 8));
        }

		// Convert two bytes big-endian to short
		private static short ConvertBigEndianToInt16(byte[] buffer, int offset)
		{
			return (short)(buffer[offset + 1] | (buffer[offset + 0] << 8));
		}

        // Convert four bytes big-endian to uint
        private static uint ConvertBigEndianToUInt32(byte[] buffer, int offset)
        {
            return (uint)(buffer[offset + 3] | buffer[offset + 2] << 8 | buffer[offset + 1] << 16 | buffer[offset + 0] << 24);
        }

        // Table dictionary with an indexer that returns null for missing tags.
		private class TableDictionary
        {
            private System.Collections.Generic.Dictionary<string, byte[]> dictionary;

            public TableDictionary() { dictionary = new System.Collections.Generic.Dictionary<string, byte[]>(); }

			public byte[] this[string key]
            {
                get
                {
                    byte[] value;
                    if (dictionary.TryGetValue(key, out value))
                    {
                        return value;
                    }

                    return null;
                }
                set { dictionary[key] = value; }
            }
        }

		#endregion
    }
}
