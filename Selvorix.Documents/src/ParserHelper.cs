/*
 * Converts attribute strings from fixed-page markup into colors, color profile references,
 * rectangles, matrices, static resource keys, glyph index entries and path bounds, and turns image
 * resource streams into bitmaps. Each Try method first sets its out value to a default and reports
 * failure through its return value. The numeric parsers catch format errors instead of throwing.
 * Numbers use the invariant culture, so commas act only as separators. ParseIndices builds on
 * ParseIndex, splitting a Glyphs element's Indices on semicolons.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

using Selvorix.Documents.Fonts;
using System.Globalization;
using System.IO;

namespace Selvorix.Documents
{
	public static class ParserHelper
	{
		#region Public Methods

		/// <summary>
		/// Accepts an optional leading '#' followed by six hex digits (RGB, fully opaque) or eight
		/// (ARGB), and any other length returns false. For example "#80FF0000" yields alpha 128,
		/// red 255, green 0, blue 0.
		/// </summary>
		public static bool TryParseColor(string value, out Color color)
		{
			bool valid = false;

            color = new Color();

			if (!string.IsNullOrEmpty(value))
			{
                byte alpha = 255;

				if (value.StartsWith("#"))
				{
					value = value.Substring(1);
				}

				// Digits that are not hexadecimal make the value invalid rather than throw.
				uint digits;
				// More than eight hex digits overflow uint, so they also return false here.
				if (!uint.TryParse(value, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out digits))
				{
					return false;
				}

				// The first two of eight digits are alpha, and stripping them leaves the six RGB
				// digits for the next step.
				if (value.Length == 8)
				{
                    alpha = Convert.ToByte(value.Substring(0, 2), 16);
					value = value.Substring(2);
				}

                if (value.Length == 6)
				{
                    byte r = Convert.ToByte(value.Substring(0, 2), 16);
                    byte g = Convert.ToByte(value.Substring(2, 2), 16);
                    byte b = Convert.ToByte(value.Substring(4, 2), 16);

                    color = Color.FromArgb(alpha, r, g, b);
					valid = true;
				}
			}

			return valid;
		}

		public static bool TryParseColorContext(string value, out ColorContext colorContext)
		{
			colorContext = null;

			if (value != null && value.StartsWith("ms-color-profile:"))
			{
				// 17 is the length of "ms-color-profile:". The file name runs from there to the
				// first space, or to the end if there is none.
				int indexOf = value.IndexOf(' ', 17);
				string colorContextFileName = value.Substring(17);

				if (indexOf != -1)
				{
					colorContextFileName = value.Substring(17, indexOf - 17);
				}

                colorContext = new ColorContext(UriHelper.CreatePartUri(colorContextFileName));

				return true;
			}

			return false;
		}

		/// <summary>
		/// Expects x, y, width and height as in "0,0,100,50". A parse error, a count other than
		/// four, or a negative size that makes the Rect constructor throw leaves Rect.Empty and
		/// returns false.
		/// </summary>
		public static bool TryParseRect(string value, out Rect rect)
		{
			rect = Rect.Empty;

			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					double[] rectParts = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

					if (rectParts.Length == 4)
					{
						rect = new Rect(rectParts[0], rectParts[1], rectParts[2], rectParts[3]);

						return true;
					}
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Expects six numbers in Matrix constructor order, M11, M12, M21, M22, OffsetX, OffsetY.
		/// On failure the matrix stays Identity.
		/// </summary>
		public static bool TryParseMatrix(string value, out Matrix matrix)
		{
			matrix = Matrix.Identity;

			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					double[] matrixParts = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

					if (matrixParts.Length == 6)
					{
						matrix = new Matrix(matrixParts[0], matrixParts[1], matrixParts[2], matrixParts[3], matrixParts[4], matrixParts[5]);

						return true;
					}
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		public static bool TryParseStaticResourceKey(string value, out string resourceKey)
		{
			resourceKey = null;

			if (!string.IsNullOrEmpty(value) && value.StartsWith("{StaticResource ") && value.EndsWith("}"))
			{
				// 16 is the length of "{StaticResource ", so "{StaticResource Brush1}" becomes
				// "Brush1".
				resourceKey = value.Substring(16, value.Length - 17);

				return true;
			}

			return false;
		}

		/// <summary>
		/// An entry is "glyphIndex,advance". Either part may be missing or unparsable and then
		/// keeps its default. The advance is divided by 100, so "12,50" gives glyph 12 with advance
		/// 0.5.
		/// </summary>
		public static GlyphIndexPoint ParseIndex(string value)
		{
			GlyphIndexPoint index = new GlyphIndexPoint();

			if (!string.IsNullOrEmpty(value))
			{
				string[] tuple = value.Split(',');

				ushort glyphIndex;
                if (ushort.TryParse(tuple[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out glyphIndex))
				{
                    index.GlyphIndex = glyphIndex;
				}

				double advance = 0;
				if (tuple.Length > 1 && double.TryParse(tuple[1], NumberStyles.Number | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out advance))
				{
                    index.Advance = advance / 100;
				}
			}

			return index;
		}

		public static GlyphIndexPoint[] ParseIndices(Glyphs glyphs)
		{
			if (glyphs == null)
			{
				throw new ArgumentNullException("glyphs");
			}

			string[] indicesString = null;
			int length = 0;
			if (glyphs.UnicodeString != null)
			{
				length = glyphs.UnicodeString.Length;
			}

			if (glyphs.Indices != null)
			{
				indicesString = glyphs.Indices.Split(';');

				// The array takes the larger of the two lengths, so characters without an index
				// entry get a slot left at the element type's default.
				length = Math.Max(length, indicesString.Length);
			}

			GlyphIndexPoint[] indices = new GlyphIndexPoint[length];

			if (indicesString != null)
			{
				for (int i = 0; i < indicesString.Length; i++)
				{
                    indices[i] = ParserHelper.ParseIndex(indicesString[i]);
				}
			}

			return indices;
		}

		#endregion Public Methods

        public static bool TryParsePathBounds(string pathData, out Rect bounds)
        {
            bounds = new Rect();

            // Only the separators ' ', 'L' and 'Z' are split on. Tokens without exactly one comma
            // are skipped, while a pair that fails to parse makes the method return false.
            if (!string.IsNullOrEmpty(pathData) && pathData.StartsWith("M"))
            {
                // The corners start at opposite extremes so that the first point replaces both.
                Point topLeft = new Point(double.MaxValue, double.MaxValue);
                Point bottomRight = new Point(double.MinValue, double.MinValue);

                try
                {
                    string[] pathParts = pathData.Substring(1).Split(new char[] { ' ', 'L', 'Z' });

                    foreach (string pair in pathParts)
                    {
                        string[] pointParts = pair.Split(',');

                        if (pointParts.Length == 2)
                        {
                            Point point = new Point();

                            point.X = double.Parse(pointParts[0], CultureInfo.InvariantCulture);
                            point.Y = double.Parse(pointParts[1], CultureInfo.InvariantCulture);

                            if (topLeft.X > point.X)
                            {
                                topLeft.X = point.X;
                            }
                            if (topLeft.Y > point.Y)
                            {
                                topLeft.Y = point.Y;
                            }

                            if (bottomRight.X < point.X)
                            {
                                bottomRight.X = point.X;
                            }
                            if (bottomRight.Y < point.Y)
                            {
                                bottomRight.Y = point.Y;
                            }
                        }
                    }

                    // For "M0,0 L10,5 L3,8Z" the corners become (0,0) and (10,8).
                    bounds = new Rect(topLeft, bottomRight);

                    return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// An empty stream gives null. Inline images are decoded by hand, and any other content
        /// type is passed to BitmapImage.SetSource.
        /// </summary>
        static internal BitmapSource CreateBitmap(StreamResourceInfo sri)
        {
            if (sri.Stream.Length == 0L)
            {
                return null;
            }
            else if (sri.ContentType == FixedPage.InlineImageType)
            {
                byte[] header = new byte[8];
                Stream imageStream = sri.Stream;

                // Both values are little-endian, so the bytes 02 00 00 00 03 00 00 00 mean width 2
                // and height 3.
                imageStream.Read(header, 0, 8);

                // Read the width/height from the first 8 bytes
                int width = header[0] | (header[1] << 8) | (header[2] << 16) | (header[3] << 24);
                int height = header[4] | (header[5] << 8) | (header[6] << 16) | (header[7] << 24);

                // The pixel data (3 bytes per pixel) must be present in the stream
                if (width <= 0 || height <= 0 || (long)width * height * 3L > imageStream.Length - imageStream.Position)
                {
                    // The size product is computed as a long so that large dimensions cannot wrap.
                    // A 2 by 3 image needs 18 bytes after the header.
                    return null;
                }

                WriteableBitmap image = new WriteableBitmap(width, height);

                for (int i = 0; i < image.Pixels.Length; i++)
                {
                    byte[] buffer = new byte[3];

                    imageStream.Read(buffer, 0, 3);

                    // The three bytes are red, green and blue, packed into an opaque ARGB int.
                    image.Pixels[i] = unchecked((int)0xFF000000) | (buffer[0] << 16) | (buffer[1] << 8) | (buffer[2]);
                }

                // Invalidate makes the bitmap show the pixels written directly into Pixels.
                image.Invalidate();

                return image;
            }
            else
            {
                BitmapImage bmp = new BitmapImage();
                bmp.SetSource(sri.Stream);

                return bmp;
            }
        }
	}
}
