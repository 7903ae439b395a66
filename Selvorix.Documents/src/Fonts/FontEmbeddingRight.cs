using System;


namespace Selvorix.Documents.Fonts
{
    /// <summary>
    /// Reflects the embedding rights of a font.
    /// </summary>
    /// <remarks>
    /// See <see href="http://www.microsoft.com/typography/otspec/os2.htm"/> for more information on the values and
    /// what they mean.
    /// </remarks>
    [Flags]
    public enum FontEmbeddingRight
    {
        /// <summary>
        /// The font may be permanently installed.
        /// </summary>
        Installable = 0x00,

        /// <summary>
        /// The font is for restricted licences.
        /// </summary>
        RestrictedLicense = 0x02,

        /// <summary>
        /// The font may be used for printing and preview.
        /// </summary>
        PreviewAndPrint = 0x04,

        /// <summary>
        /// Editing of the font with its embeddings is allowed.
        /// </summary>
        EditableEmbedding = 0x08,

        /// <summary>
        /// No subsetting is allowed.
        /// </summary>
        NoSubsetting = 0x100,

        /// <summary>
        /// Only bitmaps may be embedded.
        /// </summary>
        BitmapEmbeddingOnly = 0x200,
    }
}
