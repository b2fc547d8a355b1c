// Stand-in for the maker's framework (bririlin): the debug log, written to standard error only when print_ is on.
using System;

namespace bririlin.unity.util
{
    public class Log
    {
        public static bool print_;

        public static void Info(object msg)
        {
            if (print_)
            {
                Console.Error.WriteLine(msg);
            }
        }

        public static void Info(string msg, Exception e)
        {
            if (print_)
            {
                Console.Error.WriteLine(e == null ? msg : msg + " " + e);
            }
        }
    }
}
