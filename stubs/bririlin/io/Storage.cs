// Stand-in for the maker's framework (bririlin): the app's bundled data files, read from res/ beside the program.
using System;
using System.IO;

namespace bririlin.unity.io
{
    public class Storage
    {
        public static byte[] Read(int kind, bool cache, string name)
        {
            return File.ReadAllBytes(GetPath(name));
        }

        internal static string GetPath(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "res", name);
        }
    }
}
