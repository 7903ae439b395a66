using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using Selvorix.Documents.IO;

namespace Selvorix.Documents.Fonts
{
	/// <summary>
	/// Provide helper functions and properties related to glyphs, such as creating a <see cref="GlyphRun"/>.
	/// </summary>
	public static class GlyphHelper
	{
		private static readonly DependencyProperty GlyphRunProperty =
			DependencyProperty.RegisterAttached("GlyphRun", typeof(GlyphRun), typeof(GlyphHelper), null);

		private static readonly DependencyProperty GlyphTypefaceProperty =
			DependencyProperty.RegisterAttached("GlyphTypeface", typeof(GlyphTypeface), typeof(GlyphHelper), null);

		/// <summary>
		/// Create a <see cref="GlyphRun"/> for the specified <seealso cref="Glyphs"/> property. This can be used 
		/// if the specified glyph has enough information in its properties.
		/// </summary>
		/// <param name="glyphs">A <see cref="Glyphs"/> configured object to generate a <see cref="GlyphRun"/>.</param>
		/// <returns>A proper <see cref="GlyphRun"/> object.</returns>
		/// <exception cref="ArgumentNullException">glyphs cannot be null.</exception>
		/// <remarks>(This function can only be used by those glyphs that can see permenant files, such as in
		/// the application's static resources.)
		/// <para>
		/// For those glyphs that the notebooks' fonts are embedded, it is required to extract the stream first.
		/// You can use the other overloading functions to extract font stream by yourself.
		/// </para>
		/// </remarks>
		public static GlyphRun CreateGlyphRun(Glyphs glyphs, Stream fontStream)
		{
			return CreateGlyphRun(glyphs, fontStream, null);
		}

		/// <summary>
		/// Create a <see cref="GlyphRun"/> for the specified <see cref="Glyphs"/> object. This can be used if the 
		/// specified glyph has enough information in its properties.
		/// </summary>
		/// <param name="glyphs">A <see cref="Glyphs"/> configured object to generate a <see cref="GlyphRun"/>.</param>
		/// <returns>A proper <see cref="GlyphRun"/> object.</returns>
		/// <exception cref="ArgumentNullException">glyphs cannot be null.</exception>
		/// <remarks>(This function can only be used by those glyphs that can see permenant files, such as in
		/// the application's static resources.)
		/// <para>
		/// For those glyphs that the notebooks' fonts are embedded, it is required to extract the stream first.
		/// You can use the other overloading functions to extract font stream by yourself.
		/// </para>
		/// </remarks>
		public static GlyphRun CreateGlyphRun(Glyphs glyphs, System.Windows.FrameworkElement relativeTo)
		{
			return CreateGlyphRun(glyphs, null, relativeTo);
		}

        /// <summary>
		/// Create a <see cref="GlyphRun"/> for the specified <seealso cref="Glyphs"/> property. This can be used 
		/// if the specified glyph has enough information in its properties.
		/// </summary>
		/// <param name="glyphs">A <see cref="Glyphs"/> configured object to generate a <see cref="GlyphRun"/>.</param>
		/// <returns>A proper <see cref="GlyphRun"/> object.</returns>
		/// <exception cref="ArgumentNullException">glyphs cannot be null.</exception>
		/// <remarks>(This function can only be used by those glyphs that can see permenant files, such as in
		/// the application's static resources.)
		/// <para>
		/// For those glyphs that the notebooks' fonts are embedded, it is required to extract the stream first.
		/// You can use the other overloading functions to extract font stream by yourself.
		/// </para>
		/// </remarks>
        public static GlyphRun CreateGlyphRun(Glyphs glyphs)
        {
			return CreateGlyphRun(glyphs, null, null);
        }


		/// <summary>
		/// Create a <see cref="GlyphRun"/> for the specified <seealso cref="Glyphs"/> property. This can be used 
		/// if the specified glyph has enough information in its properties.
		/// </summary>
		/// <param name="glyphs">A <see cref="Glyphs"/> configured object to generate a <see cref="GlyphRun"/>.</param>
		/// <returns>A proper <see cref="GlyphRun"/> object.</returns>
		/// <exception cref="ArgumentNullException">glyphs cannot be null.</exception>
		/// <remarks>(This function can only be used by those glyphs that can see permenant files, such as in
		/// the application's static resources.)
		/// <para>
		/// For those glyphs that the notebooks' fonts are embedded, it is required to extract the stream first.
		/// You can use the other overloading functions to extract font stream by yourself.
		/// </para>
		/// </remarks>
		public static GlyphRun CreateGlyphRun(Glyphs glyphs, Stream fontStream, FrameworkElement relativeTo)
		{
            if (glyphs == null)
			{
				throw new ArgumentNullException(Resources.GlyphCannotBeNull);
			}

			// Find the GlyphTypeface information, found in properties or we will create one here
			GlyphTypeface fontFace = GlyphHelper.GetGlyphTypeface(glyphs);

			// Due to unknown reason, all GlyphsTypeface has to be manually
			// loaded.
			if (fontFace == null)
			{
				// <Glyph> can be non-embedded OpenFace font, therefore one may provid a document contains
				// its working font URI and stream.
				if ((glyphs.FontUri == null || glyphs.FontUri.OriginalString.Length == 0) && fontStream == null)
				{
					return null;
				}

                if (fontStream != null)
                {
                    FontInfo fontinfo = FontParser.ParseFontInfo(fontStream);
                    fontFace = FontParser.ParseFontFace(fontinfo, 0);
                }
                else
                {
					// Documents may not have multi-face fonts, thus we extract the first one.
                    System.Windows.Resources.StreamResourceInfo streamResourceInfo = Application.GetResourceStream(glyphs.FontUri);

                    if (streamResourceInfo != null)
                    {
                        using (Stream stream = streamResourceInfo.Stream)
                        {
                            FontInfo fontinfo = FontParser.ParseFontInfo(streamResourceInfo.Stream);
                            fontFace = FontParser.ParseFontFace(fontinfo, 0);
                        }
                    }
                    else
                    {
                        return null;
                    }

                }
			}

			// The point that we use as the origin for glyphs
			GlyphRun glyphsRun = new GlyphRun();
			glyphsRun.GlyphTypeface = fontFace;

			double height = glyphs.FontRenderingEmSize * (fontFace.Ascender - fontFace.Descender + fontFace.LineGap);
			// Add support for extending glyphs.
			var topLeft = new Point(glyphs.OriginX, glyphs.OriginY - fontFace.Ascender * glyphs.FontRenderingEmSize);
			var bottomRight = new Point(glyphs.OriginX + glyphs.ActualWidth, glyphs.OriginY - fontFace.Descender * glyphs.FontRenderingEmSize);
			if (relativeTo != null)
			{
				var transform = glyphs.SafeTransformToVisual(relativeTo);
				if (transform != null)
				{
					topLeft = transform.Transform(topLeft);
					bottomRight = transform.Transform(bottomRight);
				}
			}
			glyphsRun.Bounds = new Rect(topLeft, bottomRight);
			glyphsRun.FontRenderingEmSize = glyphs.FontRenderingEmSize;
			glyphsRun.EmScale = glyphsRun.Bounds.Width / glyphs.ActualWidth;

			string decodedString = FixedPage.GetText(glyphs);

			if (decodedString == null)
			{
				decodedString = GlyphHelper.DecodeIndicString(glyphs.UnicodeString);
			}

			glyphsRun.Characters = (decodedString == null) ? new char[0] : decodedString.ToCharArray();

			GlyphHelper.PopulateGlyphIndices(glyphs, glyphsRun, decodedString);

			return glyphsRun;
		}

		internal static string DecodeIndicString(string text)
		{
			if (text == null)
			{
				return null;
			}

			System.Text.StringBuilder characters = new System.Text.StringBuilder();

			for (int i = 0; i < text.Length; i++)
			{
				char character = text[i];
				// Private use characters do not function as character code, but as glyph directly.
				if (character > 0xF000)
				{
					character = (char)(0xF120 - character);
					if (character == 0x0100)
					{
						character = (char)0x0020;
					}
				}

				characters.Append(character);
			}

			return characters.ToString();
		}

		/// <summary>
		/// Gets the glyph run from specified glyphs. It will load the glyphs if it is not loaded yet.
		/// </summary>
		/// <param name="glyphs">Glyphs object.</param>
		/// <returns>Glyph run of the glyphs specified.</returns>
		/// <remarks>Use this function when do sorting, highlighting, and etc.</remarks>
		internal static GlyphRun GetGlyphRun(Glyphs glyphs)
		{
			return (GlyphRun)glyphs.GetValue(GlyphRunProperty);
		}

		internal static void SetGlyphRun(Glyphs glyphs, GlyphRun glyphsRun)
		{
			glyphs.SetValue(GlyphRunProperty, glyphsRun);
		}

		/// <summary>
		/// Gets the glyph typeface of specified glyphs.
		/// </summary>
		/// <param name="glyphs">Gylpphs object.</param>
		/// <returns>Glyph typeface of specified glyphs.</returns>
		internal static GlyphTypeface GetGlyphTypeface(Glyphs glyphs)
		{
			return (GlyphTypeface)glyphs.GetValue(GlyphTypefaceProperty);
		}

		internal static void SetGlyphTypeface(Glyphs glyphs, GlyphTypeface fontFace)
		{
			glyphs.SetValue(GlyphTypefaceProperty, fontFace);
		}

		/// <summary>
		/// A helper function to rebuild the font glyphruns
		/// </summary>
		/// <returns>True if the glyphs font file can be found, otherwise false.</returns>
		internal static bool RebuildGlyphRun(Glyphs glyphs, FrameworkElement relativeTo)
		{
			GlyphRun glyphsRun = CreateGlyphRun(glyphs, relativeTo);

			if (glyphsRun != null)
			{
				GlyphHelper.SetGlyphRun(glyphs, glyphsRun);

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// For read support only, we have to massage the glyph run objects to make texts.
		/// </summary>
		private static void PopulateGlyphIndices(Glyphs glyphs, GlyphRun glyphsRun, string decodedString)
		{
			// Add support for extending glyphs.
			double emScale = glyphsRun.Bounds.Width / glyphs.ActualWidth;

            // Parse Indices
			GlyphIndexPoint[] glyphIndices = ParserHelper.ParseIndices(glyphs);

			glyphsRun.AdvanceWidths = new double[glyphIndices.Length];
			glyphsRun.GlyphIndices = new ushort[glyphIndices.Length];

			for (int i = 0; i < glyphIndices.Length; i++)
			{
				ushort? index = glyphIndices[i].GlyphIndex;
				double? width = glyphIndices[i].Advance;

				char? character = null;
				if (decodedString != null && i < decodedString.Length)
				{
					character = decodedString[i];
				}

				// Use character look up to find index
				if (!width.HasValue)
				{
					if (!index.HasValue && character.HasValue)
					{
						foreach (CharacterToGlyphIndexMap map in glyphsRun.GlyphTypeface.CharacterToGlyphMaps)
						{
							index = map[character.Value];
							break;
						}
					}

					// If the font does not have the selected character, we will use the origin character.
					double value;
					if (index.HasValue && glyphsRun.GlyphTypeface.AdvanceWidths.TryGetValue(index.Value, out value))
					{
						width = value;
					}
				}

				// Always  attempt to populate array. Not always doing this can break some implementations of Find.
				glyphsRun.AdvanceWidths[i] = width ?? glyphsRun.GlyphTypeface.AdvanceWidths[0];

				glyphsRun.GlyphIndices[i] = index ?? 0;
			}
		}
	}
}
