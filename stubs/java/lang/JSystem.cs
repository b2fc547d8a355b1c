// Stand-in for java.lang.System: clock, array copy, gc.
using System;

namespace java.lang
{
    public class JSystem
    {
        public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length)
        {
            Array.Copy(src, srcPos, dest, destPos, length);
        }

        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Forces a collection, whereas Java's System.gc only suggests one.
        /// </summary>
        public static void Gc()
        {
            GC.Collect();
        }
    }
}
