// Stand-in for the maker's framework (bririlin): padding, <n> argument replacement and splitting of strings.
using System;

namespace bririlin.unity.util
{
    public class StringUtil
    {
        public static string FormatString(string str, int len)
        {
            return FormatString(str, len, ' ');
        }

        public static string FormatString(string str, int len, char c)
        {
            return str.Length >= len ? str : new string(c, len - str.Length) + str;
        }

        public static string Replace(string text, string arg)
        {
            string[] args = Split(arg, "\t");
            for (int i = 0; i < args.Length; i++)
            {
                text = Replace(text, "<" + i + ">", args[i]);
            }
            return text;
        }

        public static string Replace(string text, string oldStr, string newStr)
        {
            return oldStr.Length == 0 ? text : text.Replace(oldStr, newStr, StringComparison.Ordinal);
        }

        public static string[] Split(string text, string sep)
        {
            return text.Split(sep, StringSplitOptions.None);
        }
    }
}
