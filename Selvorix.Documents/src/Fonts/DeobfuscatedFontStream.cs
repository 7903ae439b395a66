namespace Selvorix.Documents.Fonts
{
    using System;
    using System.IO;
    using Selvorix.Documents.IO;

    /// <summary>This stream is capable of reading obfuscated font data with a proper header.</summary>
    public class DeobfuscatedFontStream : HeaderedStream
    {
        /// <summary>
        /// The decoded header is passed to the base stream, which presents it in place of the
        /// scrambled leading bytes.
        /// </summary>
        private DeobfuscatedFontStream(Stream source, byte[] header)
            : base(source, header, true)
        {
        }

        /// <summary>
        /// Creates a new instance and returns it. The source stream's position must point to the 
        /// beginning of the file, which means its length must be at least 32 bytes. It is assumed 
        /// that the source stream contains an OpenType font and the Position property points to 
        /// the first byte of the font. The source stream must be readable and seekable.
        /// </summary>
        /// <param name="source">This stream will contain the actual font, but not the XPS obfuscation.</param>
        /// <param name="fontFileName">
        /// Without path but full name from the XPS source. Must be a valid GUID.
        /// </param>
        public static DeobfuscatedFontStream Create(Stream source, string fontFileName)
        {
            source.VerifyReadAndSeek();

            // The file name without its extension must parse as a GUID. For example, "{...}.odttf"
            // becomes "{...}".
            var guid = Path.GetFileNameWithoutExtension(fontFileName);
            Guid g;
            try
            {
                g = new Guid(guid);
            }
            catch (Exception)
            {
                // Any parse failure is reported as an ArgumentException naming the file.
                throw new ArgumentException(string.Format(Resources.InvalidObfuscatedFontFileName, fontFileName));
            }

            // Saved so the caller's position can be restored after the header is read.
            long pos = source.Position;

            // first, read the table at the beginning of the file
            source.Seek(0, SeekOrigin.Begin);
            byte[] header = new byte[32];
            source.Read(header, 0, 32);

            // next, create an array of keys by breaking up 
            // the GUID into 16 bytes, starting from the most 
            // significant digit to the least significant digit.
            // Convert.ToByte() will parse out a byte from a string.
            byte[] key = new byte[16];
            // Format "N" gives 32 hex digits with no separators, so each key byte comes from one
            // pair of digits, in string order.
            var hex = g.ToString("N");
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }

            // Next, use XOR to decrypt the first 32 bytes.
            for (int i = 0; i < 32; i++)
            {
                // The key is applied in reverse and repeats every 16 bytes. Byte 0 uses key[15],
                // byte 15 uses key[0], and byte 17 uses key[14].
                header[i] = (byte)(header[i] ^ key[16 - i % 16 - 1]);
            }

            // Restores the original position so the returned stream starts reading where the
            // caller left off.
            source.Seek(pos, SeekOrigin.Begin);
            return new DeobfuscatedFontStream(source, header);
        }
    }
}
