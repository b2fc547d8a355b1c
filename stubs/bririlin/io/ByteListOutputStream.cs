// Stand-in for the maker's framework (bririlin): a growing byte buffer that save data is written into.
using System;
using System.IO;

namespace bririlin.unity.io
{
    public class ByteListOutputStream
    {
        private readonly MemoryStream buf_ = new MemoryStream();

        public int Size()
        {
            return (int)buf_.Length;
        }

        public void Write(int b)
        {
            buf_.WriteByte((byte)b);
        }

        public void Write(byte[] b)
        {
            buf_.Write(b, 0, b.Length);
        }

        public byte[] ToByteArray()
        {
            return buf_.ToArray();
        }

        public byte[] ToByteArray(int off, int len)
        {
            if (off < 0 || len < 0 || off + len > buf_.Length)
            {
                throw new ArgumentOutOfRangeException("off " + off + ", len " + len + ", size " + buf_.Length);
            }
            byte[] r = new byte[len];
            Array.Copy(buf_.GetBuffer(), off, r, 0, len);
            return r;
        }
    }
}
