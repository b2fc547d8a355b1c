// Stand-in for java.lang.String's static helpers (text is UTF-8).
using System.Text;

namespace java.lang
{
    public class JString
    {
        /// <summary>
        /// Always UTF-8, whereas Java's constructor uses the default charset.
        /// </summary>
        public static string New(byte[] data)
        {
            return Encoding.UTF8.GetString(data);
        }

        public static string ValueOf(int v)
        {
            return v.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ValueOf(long v)
        {
            return v.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ValueOf(object o)
        {
            return o == null ? "null" : o.ToString();
        }
    }
}
