// Stand-in for the maker's framework (bririlin): the named files bundled with the app (res/ beside the program).
using System.IO;
using bririlin.unity.io;

namespace bririlin.unity.util
{
    public class JarInflater
    {
        public int GetSize(string name)
        {
            FileInfo f = new FileInfo(Storage.GetPath(name));
            return f.Exists ? (int) f.Length : -1;
        }

        public byte[] GetData(string name)
        {
            return GetSize(name) == -1 ? null : Storage.Read(0, false, name);
        }
    }
}
