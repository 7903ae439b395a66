/*
 * Picks an integer key for a glyph typeface and wraps the typeface with it. It checks the
 * typeface's string dictionaries in a fixed order and takes the first key of the first dictionary
 * that is non-null and non-empty. It returns null when every dictionary is null or empty.
 */
using System;
using System.Linq;

namespace Selvorix.Documents.Fonts
{
	/// <summary xml:lang="ja">
	/// <see cref="GlyphTypeface">GlyphTypeface</see> オブジェクトに対する拡張メソッドを定義する静的プロパティを提供します。
	/// </summary>
	/// <summary xml:lang="en">
	/// Provides static methods to form extensions to the <see cref="GlyphTypeface">GlyphTypeface</see> objects.
	/// </summary>
	public static class GlyphTypefaceExtensions
	{
		/// <summary xml:lang="ja">
		/// <see cref="GlyphTypeface">GlyphTypeface</see> から <see cref="GlyphTypefaceLocalized">GlyphTypefaceLocalized</see> を生成します。
		/// </summary>
		/// <summary xml:lang="en">
		/// Creates a <see cref="GlyphTypefaceLocalized">GlyphTypefaceLocalized</see> from the <see cref="GlyphTypeface">GlyphTypeface</see>.
		/// </summary>
		/// <param name="typeface">
		/// <see cref="GlyphTypeface">GlyphTypeface</see>.
		/// </param>
		/// <returns>
		/// <see cref="GlyphTypefaceLocalized">GlyphTypefaceLocalized</see>.
		/// </returns>
		public static GlyphTypefaceLocalized GetDefaultLocalizedTypeface(
			this GlyphTypeface typeface)
		{
			// Checked before the chain below, which reads many of the typeface's members.
			if (typeface == null)
				throw new ArgumentNullException("typeface");

			// -1 means no key was found. The chain leaves it unchanged when every dictionary is
			// null or empty.
			int i = -1;

			if (typeface.Copyrights != null && typeface.Copyrights.Count > 0)
				i = typeface.Copyrights.Keys.First();
			else if (typeface.Descriptions != null && typeface.Descriptions.Count > 0)
				i = typeface.Descriptions.Keys.First();
			else if (typeface.DesignerNames != null && typeface.DesignerNames.Count > 0)
				i = typeface.DesignerNames.Keys.First();
			else if (typeface.DesignerUrls != null && typeface.DesignerUrls.Count > 0)
				i = typeface.DesignerUrls.Keys.First();
			else if (typeface.FaceNames != null && typeface.FaceNames.Count > 0)
				i = typeface.FaceNames.Keys.First();
			else if (typeface.FamilyNames != null && typeface.FamilyNames.Count > 0)
				i = typeface.FamilyNames.Keys.First();
			else if (typeface.LicenseDescriptions != null && typeface.LicenseDescriptions.Count > 0)
				i = typeface.LicenseDescriptions.Keys.First();
			else if (typeface.ManufacturerNames != null && typeface.ManufacturerNames.Count > 0)
				i = typeface.ManufacturerNames.Keys.First();
			else if (typeface.SampleTexts != null && typeface.SampleTexts.Count > 0)
				i = typeface.SampleTexts.Keys.First();
			else if (typeface.Trademarks != null && typeface.Trademarks.Count > 0)
				i = typeface.Trademarks.Keys.First();
			else if (typeface.VendorUrls != null && typeface.VendorUrls.Count > 0)
				i = typeface.VendorUrls.Keys.First();
			else if (typeface.VersionStrings != null && typeface.VersionStrings.Count > 0)
				i = typeface.VersionStrings.Keys.First();

			// The wrapper receives the chosen key along with the typeface.
			if (i != -1)
				return new GlyphTypefaceLocalized(typeface, i);

			// Callers get null rather than an exception when no dictionary supplied a key.
			return null;
		}
	}
}
