// Stand-in for java.lang.Runtime: the managed heap's sizes.
using System;

namespace java.lang
{
    /// <summary>
    /// Only Java Runtime's memory sizes are here.
    /// </summary>
    public class JRuntime
    {
        private static readonly JRuntime runtime_ = new JRuntime();

        public static JRuntime GetRuntime()
        {
            return runtime_;
        }

        public long TotalMemory()
        {
            return Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GC.GetTotalMemory(false));
        }

        public long FreeMemory()
        {
            return Math.Max(0L, TotalMemory() - GC.GetTotalMemory(false));
        }
    }
}
