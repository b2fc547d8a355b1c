// Stand-in for java.lang.Long: the parse the game calls.
using System.Globalization;

namespace java.lang
{
    public class JLong
    {
        public static long ParseLong(string s)
        {
            return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }
    }
}
