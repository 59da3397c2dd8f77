using System.IO;
using System.IO.Compression;

namespace Agilent.Vee.FileUtils
{
    /// <summary>
    /// VeeZipStream is similar to GZipStream, except it sets a special header in place of the gzip magic
    /// word. This magic word identifies that the stream is compressed and prevents users from accidentally
    /// using ungzip/gunzip malfunction.
    /// VeeZipStream is a wrapper around the .Net GZipStream and passing the request thru.
    /// </summary>
    public class VeeZipStream : Stream
    {
        private GZipStream m_gzipStream;
        private GzipHeaderFilterStream m_baseStream;

        /// <summary>
        /// Constructor
        /// This constructor takes the underlying stream we're wrapping as well as the compression mode we want and sets
        /// up our GZipStream IO to the filtered stream we've also setup.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="compressionMode"></param>
        public VeeZipStream(Stream stream, CompressionMode compressionMode)
        {
            // The gzip stream reads from and writes to this filter, which sits between it and the
            // caller's stream. The header swap therefore sees the compressed bytes.
            m_baseStream = new GzipHeaderFilterStream(stream);
            // Disposing the GZipStream closes the filter, which closes the caller's stream, so
            // disposing VeeZipStream also closes the stream passed in.
            m_gzipStream = new GZipStream(m_baseStream, compressionMode);
        }

        #region Stream - Explicit Wrapping

        /// <summary>
        /// See Stream
        /// </summary>
        public override bool CanRead
        {
            get { return m_gzipStream.CanRead; }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        public override bool CanSeek
        {
            get { return m_gzipStream.CanSeek; }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        public override bool CanWrite
        {
            get { return m_gzipStream.CanWrite; }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Closing the gzip stream writes the last compressed block and trailer. After that
                // the field is null, and any further call throws NullReferenceException.
                if (disposing && m_gzipStream != null)
                    m_gzipStream.Close();
                m_gzipStream = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        public override void Flush()
        {
            m_gzipStream.Flush();
        }

        /// <summary>
        /// See Stream
        /// </summary>
        public override long Length
        {
            // GZipStream does not support Length, Position, Seek or SetLength. Calls to them throw
            // NotSupportedException.
            get { return m_gzipStream.Length; }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        public override long Position
        {
            get
            {
                return m_gzipStream.Position;
            }
            set
            {
                m_gzipStream.Position = value;
            }
        }

        /// <summary>
        /// See Stream
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public override long Seek(long offset, SeekOrigin origin)
        {

            return m_gzipStream.Seek(offset, origin);
        }

        /// <summary>
        /// See Stream
        /// </summary>
        /// <param name="value"></param>
        public override void SetLength(long value)
        {
            m_gzipStream.SetLength(value);
        }

        /// <summary>
        /// See Stream
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            return m_gzipStream.Read(buffer, offset, count);
        }

        /// <summary>
        /// Writes a sequence of bytes to the current stream and advances the current position within 
        /// this stream by the number of bytes written.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            m_gzipStream.Write(buffer, offset, count);
        }

        #endregion

        /// <summary>
        /// Returns true if the given header matches the VeeZip magic header.
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public static bool IsValidVeeZipHeader(byte[] header)
        {
            // Only an array of exactly two bytes can match, so pass just the first two bytes of
            // the data. A null header throws.
            if (header.Length != s_magicVeeZipHeader.Length)
            {
                return false;
            }

            bool matched = true;
            for (int i = 0; i < s_magicVeeZipHeader.Length; i++)
            {
                if (header[i] != s_magicVeeZipHeader[i])
                {
                    matched = false;
                    break;
                }
            }
            return matched;
        }

        /// <summary>
        /// Magic header written in place of the gzip header.
        /// </summary>
        private static readonly byte[] s_magicVeeZipHeader = new byte[] { 0x19, 0x63 };

        /// <summary>
        /// Standard gzip magic header.
        /// </summary>

        private static readonly byte[] s_magicGZipHeader = new byte[] { 0x1f, 0x8b };

        /// <summary>
        /// This class overrides the Read and Write functions of the stream we're wrapping to filter the magic gzip header.
        /// The magic stream passed to us will be the one that is saved with VeeZipStreams. When we read-in from that stream
        /// we'll convert the first two bytes to look like a GZip stream. Similarly when we write we'll convert GZip up top VeeZip.
        /// </summary>

        private class GzipHeaderFilterStream : Stream
        {
            private Stream m_baseStream;

            /// <summary>
            /// Constructor. We only need to wrap the stream (base class) and do the remaining work in our overrides.
            /// </summary>
            /// <param name="stream"></param>
            public GzipHeaderFilterStream(Stream stream)
            {
                // The filter owns the wrapped stream and closes it when it is disposed.
                m_baseStream = stream;
            }

            #region Stream - Explicit Wrapping

            /// <summary>
            /// See Stream
            /// </summary>
            public override bool CanRead
            {
                get { return m_baseStream.CanRead; }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            public override bool CanSeek
            {
                get { return m_baseStream.CanSeek; }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            public override bool CanWrite
            {
                get { return m_baseStream.CanWrite; }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing && m_baseStream != null)
                        m_baseStream.Close();
                    m_baseStream = null;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            public override void Flush()
            {
                m_baseStream.Flush();
            }

            /// <summary>
            /// See Stream
            /// </summary>
            public override long Length
            {
                get { return m_baseStream.Length; }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            public override long Position
            {
                get
                {
                    return m_baseStream.Position;
                }
                set
                {
                    m_baseStream.Position = value;
                }
            }

            /// <summary>
            /// See Stream
            /// </summary>
            /// <param name="offset"></param>
            /// <param name="origin"></param>
            /// <returns></returns>
            public override long Seek(long offset, SeekOrigin origin)
            {

                return m_baseStream.Seek(offset, origin);
            }

            /// <summary>
            /// See Stream
            /// </summary>
            /// <param name="value"></param>
            public override void SetLength(long value)
            {
                m_baseStream.SetLength(value);
            }

            #endregion

            /// <summary>
            /// This is the read function we override. First we call the underlying read and save the position of the 
            /// stream. Then we update the header (if necessary) and return the stream.
            /// </summary>
            /// <param name="buffer"></param>
            /// <param name="offset"></param>
            /// <param name="count"></param>
            /// <returns></returns>
            public override int Read(byte[] buffer, int offset, int count)
            {
                // The position is taken before the read because the swap depends on where this
                // buffer starts in the stream. The wrapped stream must therefore support Position.
                long streamPosition = m_baseStream.Position;
                int numberBytesRead = m_baseStream.Read(buffer, offset, count);

                // Only bytes at stream positions 0 and 1 are replaced. A read that starts at
                // position 2 or later passes through unchanged.
                UpdateHeader(buffer, offset, count, streamPosition, true);
                return numberBytesRead;
            }

            /// <summary>
            /// This is our write function. Since a Caller will call this prior to advancing our position we need to look
            /// at the current stream position to see if we'll change any of the VeeZip bytes into GZip bytes.
            /// Essentially we transpose back these to bytes into the GZip header style.
            /// </summary>
            /// <param name="buffer"></param>
            /// <param name="offset"></param>
            /// <param name="count"></param>
            public override void Write(byte[] buffer, int offset, int count)
            {
                // The header is swapped before the write so that the stored data carries the
                // custom header. The caller's buffer is changed in place.
                UpdateHeader(buffer, offset, count, m_baseStream.Position, false);

                m_baseStream.Write(buffer, offset, count);
            }

            /// <summary>
            /// This is the work-horse of the GzipHeaderFilterStream - this performs the Read/Write transpose of the 
            /// first two VeeZip header bytes.  This is used by both Read and Write to detect and swap the byte in either
            /// direction.
            /// </summary>
            /// <param name="buffer"></param>
            /// <param name="offset"></param>
            /// <param name="count"></param>
            /// <param name="currentStreamPosition"></param>
            /// <param name="reading"></param>
            private void UpdateHeader(byte[] buffer, int offset, int count,
                long currentStreamPosition, bool reading)
            {
                // The loop runs from the buffer's stream position up to the header length, limited
                // by count. A call at position 1 with count 10 replaces only buffer[offset].
                for (long localOffset = currentStreamPosition; (localOffset < s_magicVeeZipHeader.Length) && (count > 0); localOffset++, count--)
                {
                    // This maps a stream position to a buffer index. Position 1 in a call that
                    // starts at position 0 lands at offset + 1.
                    long bufferIndex = offset + (localOffset - currentStreamPosition);
                    if (reading)
                    {
                        // Reading puts back the standard gzip magic so GZipStream accepts the
                        // data.
                        buffer[bufferIndex] = VeeZipStream.s_magicGZipHeader[localOffset];
                    }
                    else // presumably writing
                    {
                        // Writing replaces the gzip magic produced by GZipStream with the custom
                        // header.
                        buffer[bufferIndex] = VeeZipStream.s_magicVeeZipHeader[localOffset];
                    }
                }
            }

        }
    }
}
