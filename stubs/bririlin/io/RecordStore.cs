// Stand-in for the maker's framework (bririlin): the phone's record stores, one file each in GAME_SAVE_DIR (default ./save); records count from 0.
using System;
using System.Collections.Generic;
using System.IO;

namespace bririlin.unity.io
{
    public class RecordStore
    {
        private static readonly object lock_ = new object();
        private readonly int id_;
        private bool open_ = true;

        private RecordStore(int id)
        {
            id_ = id;
        }

        internal static string SaveDir()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
            return string.IsNullOrEmpty(dir) ? "save" : dir;
        }

        private static string StorePath(int id)
        {
            return Path.Combine(SaveDir(), "recordstore" + id + ".dat");
        }

        private static List<byte[]> LoadStore(int id)
        {
            string path = StorePath(id);
            if (!File.Exists(path))
            {
                throw new IOException("record store " + id + " does not exist");
            }
            List<byte[]> recs = new List<byte[]>();
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                int n = r.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    int len = r.ReadInt32();
                    byte[] b = r.ReadBytes(len);
                    if (b.Length != len)
                    {
                        throw new EndOfStreamException("record store " + id + " is truncated");
                    }
                    recs.Add(b);
                }
            }
            return recs;
        }

        private static void SaveStore(int id, List<byte[]> recs)
        {
            string path = StorePath(id);
            Directory.CreateDirectory(SaveDir());
            string tmp = path + ".tmp";
            using (BinaryWriter w = new BinaryWriter(File.Create(tmp)))
            {
                w.Write(recs.Count);
                foreach (byte[] b in recs)
                {
                    w.Write(b.Length);
                    w.Write(b);
                }
            }
            File.Move(tmp, path, true);
        }

        private static byte[] Get(List<byte[]> recs, int id, int rec)
        {
            if (rec < 0 || rec >= recs.Count)
            {
                throw new IOException("record " + rec + " of store " + id + " does not exist");
            }
            return recs[rec];
        }

        public static void CreateRecordStore()
        {
            lock (lock_)
            {
                Directory.CreateDirectory(SaveDir());
            }
        }

        public static RecordStore OpenRecordStore(int id)
        {
            lock (lock_)
            {
                if (!File.Exists(StorePath(id)))
                {
                    SaveStore(id, new List<byte[]>());
                }
                return new RecordStore(id);
            }
        }

        public static byte[] ReadRecord(int store, int rec)
        {
            lock (lock_)
            {
                return (byte[])Get(LoadStore(store), store, rec).Clone();
            }
        }

        public static void WriteRecord(int store, int rec, byte[] data)
        {
            lock (lock_)
            {
                List<byte[]> recs = LoadStore(store);
                Get(recs, store, rec);
                recs[rec] = (byte[])data.Clone();
                SaveStore(store, recs);
            }
        }

        private void CheckOpen()
        {
            if (!open_)
            {
                throw new InvalidOperationException("record store " + id_ + " is closed");
            }
        }

        public void AddRecord(int size)
        {
            AddRecord(new byte[size]);
        }

        public void AddRecord(byte[] data)
        {
            lock (lock_)
            {
                CheckOpen();
                List<byte[]> recs = LoadStore(id_);
                recs.Add((byte[])data.Clone());
                SaveStore(id_, recs);
            }
        }

        public int GetNumRecords()
        {
            lock (lock_)
            {
                CheckOpen();
                return LoadStore(id_).Count;
            }
        }

        public int GetRecordSize(int rec)
        {
            lock (lock_)
            {
                CheckOpen();
                return Get(LoadStore(id_), id_, rec).Length;
            }
        }

        public byte[] ReadRecord(int rec)
        {
            CheckOpen();
            return ReadRecord(id_, rec);
        }

        public void WriteRecord(int rec, byte[] data)
        {
            CheckOpen();
            WriteRecord(id_, rec, data);
        }

        public void CloseRecordStore()
        {
            open_ = false;
        }
    }
}
