// Stand-in for the maker's framework (bririlin): the phone's scratch-pad areas, one file each (scratchpad<n>.dat) in the save folder.
using System;
using System.IO;

namespace bririlin.unity.io
{
    public class ScratchPad
    {
        private static readonly object lock_ = new object();

        private static string PadPath(int sp)
        {
            return Path.Combine(RecordStore.SaveDir(), "scratchpad" + sp + ".dat");
        }

        public static int GetSPSize(int sp)
        {
            lock (lock_)
            {
                FileInfo f = new FileInfo(PadPath(sp));
                return f.Exists ? (int)f.Length : 0;
            }
        }

        public static byte[] ReadByteArray(int sp, int off, int len)
        {
            lock (lock_)
            {
                string path = PadPath(sp);
                byte[] all = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                if (off < 0 || len < 0 || off + len > all.Length)
                {
                    throw new IOException("scratch pad " + sp + ": " + off + "+" + len + " is beyond its " + all.Length + " bytes");
                }
                byte[] r = new byte[len];
                Array.Copy(all, off, r, 0, len);
                return r;
            }
        }

        public static void WriteByteArray(int sp, int off, byte[] data)
        {
            lock (lock_)
            {
                Directory.CreateDirectory(RecordStore.SaveDir());
                using (FileStream f = new FileStream(PadPath(sp), FileMode.OpenOrCreate, FileAccess.Write))
                {
                    f.Seek(off, SeekOrigin.Begin);
                    f.Write(data, 0, data.Length);
                }
            }
        }
    }
}
