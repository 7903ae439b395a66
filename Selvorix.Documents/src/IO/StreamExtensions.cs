using System;
using System.IO;

namespace Selvorix.Documents.IO
{
    public static class StreamExtensions
    {
        #region Methods

        /// <summary>
        /// Throws an exception if the stream is null or does not have read access
        /// </summary>
        /// <param name="stream">Stream to verify</param>
        public static void VerifyRead(this Stream stream)
        {
            // VerifyRead checks for null before CanRead, so a null stream throws
            // ArgumentNullException rather than a NullReferenceException.
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (!stream.CanRead)
                throw new ArgumentException(Resources.StreamNotReadable);
        }

        /// <summary>
        /// Throws an exception if the stream is null or does not have read and seek access
        /// </summary>
        /// <param name="stream">Stream to verify</param>
        public static void VerifyReadAndSeek(this Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (!stream.CanRead)
                throw new ArgumentException(Resources.StreamNotReadable);
            // Seek access is checked only after read access, so a stream lacking both reports that
            // it is not readable.
            if (!stream.CanSeek)
                throw new ArgumentException(Resources.StreamNotSeekable);
        }

        /// <summary>
        /// Throws an exception if the stream is null or does not have write access
        /// </summary>
        /// <param name="stream">Stream to verify</param>
        public static void VerifyWrite(this Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (!stream.CanWrite)
                throw new ArgumentException(Resources.StreamNotWritable);
        }

        /// <summary>
        /// Throws an exception if the stream is null or does not have write and seek access
        /// </summary>
        /// <param name="stream">Stream to verify</param>
        public static void VerifyWriteAndSeek(this Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (!stream.CanWrite)
                throw new ArgumentException(Resources.StreamNotWritable);
            // As with reading, missing write access is reported before missing seek access.
            if (!stream.CanSeek)
                throw new ArgumentException(Resources.StreamNotSeekable);
        }

        /// <summary>
        /// Read the specified number of bytes from the stream
        /// </summary>
        /// <param name="stream">Stream to read from</param>
        /// <param name="length">Number of bytes to read</param>
        /// <returns>Bytes read from the stream</returns>
        public static byte[] ReadBytes(this Stream stream, int length)
        {
            var buffer = new byte[length];
            // A single Read call may return fewer bytes than asked for even before the end of the
            // stream, so only a stream that ends first throws here.
            if (ReadFully(stream, buffer) != length)
                throw new IOException(Resources.UnexpectedEndOfStream);
            return buffer;
        }

        /// <summary>
        /// Reads until the buffer is full or the stream ends
        /// </summary>
        /// <returns>Number of bytes read</returns>
        private static int ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0, read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
                offset += read;
            return offset;
        }

        /// <summary>
        /// Peek at the next byte in the stream
        /// </summary>
        /// <param name="stream">Stream to peek</param>
        /// <returns>The next byte in the stream, or -1 if the end of the stream was reached</returns>
        public static int PeekByte(this Stream stream)
        {
            var data = stream.ReadByte();
            // At the end of the stream nothing was consumed, so no seek back is made; otherwise
            // the position moves back one byte. The stream must support seeking.
            if (data != -1)
                stream.Seek(-1, SeekOrigin.Current);
            return data;
        }

        /// <summary>
        /// Copies with a 4096-byte buffer.
        /// </summary>
        public static MemoryStream ToMemoryStream(this Stream stream)
        {
            return ToMemoryStream(stream, 4096);
        }

        public static MemoryStream ToMemoryStream(this Stream stream, int bufferSize)
        {
            var outStream = new System.IO.MemoryStream();
            // The copy starts at the source's current position, not at its beginning.
            stream.CopyTo(outStream, bufferSize);
            // The position is reset so the caller reads the copy from its start.
            outStream.Seek(0, SeekOrigin.Begin);
            return outStream;
        }

        /// <summary>
        /// Verify if the next bytes in the stream match the specified data
        /// </summary>
        /// <param name="stream">Stream to verify</param>
        /// <param name="data">Data to verify</param>
        /// <returns>True if the data matches; otherwise, false</returns>
        public static bool IsMatch(this Stream stream, params int[] data)
        {
            stream.VerifyRead();
            var bytes = new byte[data.Length];
            // The bytes are consumed even when they do not match; the position is not restored.
            if (ReadFully(stream, bytes) != data.Length)
                return false;
            for (int i = 0; i < data.Length; i++)
                if (bytes[i] != data[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Match the specified data in the stream
        /// </summary>
        /// <param name="stream">Stream to match</param>
        /// <param name="data">Data to match</param>
        public static void Match(this Stream stream, params int[] data)
        {
            stream.VerifyRead();
            var bytes = new byte[data.Length];
            if (ReadFully(stream, bytes) != data.Length)
                throw new IOException(Resources.UnexpectedEndOfStream);
            for (int i = 0; i < data.Length; i++)
                if (bytes[i] != data[i])
                    throw new IOException(string.Format(Resources.UnexpectedStreamData, i));
        }
        #endregion
    }
}
