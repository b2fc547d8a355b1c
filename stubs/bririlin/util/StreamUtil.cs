// Stand-in for the maker's framework (bririlin): big-endian value reading and writing like Java's Data streams.
using System;
using System.IO;
using System.Text;
using bririlin.unity.io;
using java.io;

namespace bririlin.unity.util
{
    public class StreamUtil
    {
        private static int Next(InputStream input)
        {
            int b = input.Read();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return b;
        }

        public static sbyte ReadByte(InputStream input)
        {
            return (sbyte)Next(input);
        }

        public static short ReadShort(InputStream input)
        {
            int h = Next(input);
            return (short)((h << 8) | Next(input));
        }

        public static int ReadInt(InputStream input)
        {
            int v = 0;
            for (int i = 0; i < 4; i++)
            {
                v = (v << 8) | Next(input);
            }
            return v;
        }

        public static long ReadLong(InputStream input)
        {
            long v = 0;
            for (int i = 0; i < 8; i++)
            {
                v = (v << 8) | (long)Next(input);
            }
            return v;
        }

        public static string ReadString(InputStream input)
        {
            int len = (ushort)ReadShort(input);
            return Encoding.UTF8.GetString(ReadBytes(input, len));
        }

        public static byte[] Read(InputStream input, bool withLength)
        {
            if (withLength)
            {
                return ReadBytes(input, ReadInt(input));
            }
            MemoryStream ms = new MemoryStream();
            for (int b = input.Read(); b >= 0; b = input.Read())
            {
                ms.WriteByte((byte)b);
            }
            return ms.ToArray();
        }

        private static byte[] ReadBytes(InputStream input, int len)
        {
            if (len < 0)
            {
                throw new IOException("negative length " + len);
            }
            byte[] r = new byte[len];
            for (int i = 0; i < len; i++)
            {
                r[i] = (byte)Next(input);
            }
            return r;
        }

        public static void WriteByte(ByteListOutputStream output, sbyte v)
        {
            output.Write(v & 0xFF);
        }

        public static void WriteShort(ByteListOutputStream output, short v)
        {
            output.Write((v >> 8) & 0xFF);
            output.Write(v & 0xFF);
        }

        public static void WriteInt(ByteListOutputStream output, int v)
        {
            for (int s = 24; s >= 0; s -= 8)
            {
                output.Write((v >> s) & 0xFF);
            }
        }

        public static void WriteLong(ByteListOutputStream output, long v)
        {
            for (int s = 56; s >= 0; s -= 8)
            {
                output.Write((int)((v >> s) & 0xFF));
            }
        }

        public static void WriteString(ByteListOutputStream output, string v)
        {
            byte[] b = Encoding.UTF8.GetBytes(v);
            if (b.Length > 0xFFFF)
            {
                throw new IOException("string too long: " + b.Length + " bytes");
            }
            WriteShort(output, unchecked((short)b.Length));
            output.Write(b);
        }

        public static void Write(ByteListOutputStream output, byte[] data, bool withLength)
        {
            if (withLength)
            {
                WriteInt(output, data.Length);
            }
            output.Write(data);
        }
    }
}
