// Stand-in for java.io.ByteArrayInputStream.
using System;

namespace java.io
{
    /// <summary>
    /// Unlike Java's class, this one has only Read and Skip.
    /// </summary>
    public class ByteArrayInputStream : InputStream
    {
        private readonly byte[] buf_;
        private int pos_;

        public ByteArrayInputStream(byte[] buf)
        {
            buf_ = buf;
        }

        public override int Read()
        {
            return pos_ < buf_.Length ? buf_[pos_++] : -1;
        }

        public override long Skip(long n)
        {
            long k = Math.Max(0L, Math.Min(n, buf_.Length - pos_));
            pos_ += (int)k;
            return k;
        }
    }
}
