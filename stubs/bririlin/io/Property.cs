// Stand-in for the maker's framework (bririlin): a save record of ints, lngs, strs and bytes, sized by its default tables.
// Layout (big-endian, StreamUtil): MAGIC, the header table p (count + values; must match on Load), then each array as count + values.
using System.IO;
using bririlin.unity.util;
using java.io;

namespace bririlin.unity.io
{
    public class Property
    {
        private const int MAGIC = 0x50524F50;
        private readonly int[] header_;
        public int[] ints;
        public long[] lngs;
        public string[] strs;
        public sbyte[] bytes;

        public Property(int[] p, int[] i, long[] l, string[] s, sbyte[] b)
        {
            header_ = p == null ? new int[0] : (int[])p.Clone();
            ints = i == null ? new int[0] : (int[])i.Clone();
            lngs = l == null ? new long[0] : (long[])l.Clone();
            strs = s == null ? new string[0] : (string[])s.Clone();
            bytes = b == null ? new sbyte[0] : (sbyte[])b.Clone();
        }

        public void Load(byte[] data)
        {
            Load(new ByteArrayInputStream(data));
        }

        public void Load(InputStream input)
        {
            if (StreamUtil.ReadInt(input) != MAGIC)
            {
                throw new IOException("not a Property record");
            }
            int n = StreamUtil.ReadInt(input);
            bool same = n == header_.Length;
            for (int k = 0; k < n; k++)
            {
                int v = StreamUtil.ReadInt(input);
                same = same && header_[k] == v;
            }
            if (!same)
            {
                throw new IOException("Property header does not match");
            }
            int[] ni = (int[])ints.Clone();
            long[] nl = (long[])lngs.Clone();
            string[] ns = (string[])strs.Clone();
            sbyte[] nb = (sbyte[])bytes.Clone();
            n = StreamUtil.ReadInt(input);
            for (int k = 0; k < n; k++)
            {
                int v = StreamUtil.ReadInt(input);
                if (k < ni.Length) ni[k] = v;
            }
            n = StreamUtil.ReadInt(input);
            for (int k = 0; k < n; k++)
            {
                long v = StreamUtil.ReadLong(input);
                if (k < nl.Length) nl[k] = v;
            }
            n = StreamUtil.ReadInt(input);
            for (int k = 0; k < n; k++)
            {
                string v = StreamUtil.ReadByte(input) == 0 ? null : StreamUtil.ReadString(input);
                if (k < ns.Length) ns[k] = v;
            }
            n = StreamUtil.ReadInt(input);
            for (int k = 0; k < n; k++)
            {
                sbyte v = StreamUtil.ReadByte(input);
                if (k < nb.Length) nb[k] = v;
            }
            ints = ni;
            lngs = nl;
            strs = ns;
            bytes = nb;
        }

        public byte[] Save()
        {
            ByteListOutputStream output = new ByteListOutputStream();
            Save(output);
            return output.ToByteArray();
        }

        public void Save(ByteListOutputStream output)
        {
            StreamUtil.WriteInt(output, MAGIC);
            StreamUtil.WriteInt(output, header_.Length);
            foreach (int v in header_) StreamUtil.WriteInt(output, v);
            StreamUtil.WriteInt(output, ints.Length);
            foreach (int v in ints) StreamUtil.WriteInt(output, v);
            StreamUtil.WriteInt(output, lngs.Length);
            foreach (long v in lngs) StreamUtil.WriteLong(output, v);
            StreamUtil.WriteInt(output, strs.Length);
            foreach (string v in strs)
            {
                StreamUtil.WriteByte(output, (sbyte)(v == null ? 0 : 1));
                if (v != null) StreamUtil.WriteString(output, v);
            }
            StreamUtil.WriteInt(output, bytes.Length);
            foreach (sbyte v in bytes) StreamUtil.WriteByte(output, v);
        }
    }
}
