// Stand-in for java.lang.String's instance methods (substring with an end index, length, getBytes).
using System;
using System.Text;

namespace java.lang
{
    public static class StringEx
    {
        public static string SubstringJ(this string s, int begin)
        {
            return s.Substring(begin);
        }

        public static string SubstringJ(this string s, int begin, int end)
        {
            if (begin < 0 || end > s.Length || begin > end)
            {
                throw new ArgumentOutOfRangeException("begin " + begin + ", end " + end + ", length " + s.Length);
            }
            return s.Substring(begin, end - begin);
        }

        public static int Length(string s)
        {
            return s.Length;
        }

        /// <summary>
        /// Always UTF-8, whereas Java's getBytes() uses the default charset.
        /// </summary>
        public static byte[] GetBytes(string s)
        {
            return Encoding.UTF8.GetBytes(s);
        }
    }
}
