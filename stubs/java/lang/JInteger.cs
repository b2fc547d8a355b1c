// Stand-in for java.lang.Integer: the parse the game calls.
using System.Globalization;

namespace java.lang
{
    public class JInteger
    {
        public static int ParseInt(string s)
        {
            return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }
    }
}
