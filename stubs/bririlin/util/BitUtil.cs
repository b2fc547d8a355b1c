// Stand-in for the maker's framework (bririlin): bit flags, and an int as two signed 16-bit halves {high, low}.
namespace bririlin.unity.util
{
    public class BitUtil
    {
        public static bool Check(int v, int mask)
        {
            return (v & mask) != 0;
        }

        public static int On(int v, int mask)
        {
            return v | mask;
        }

        public static int Join(short high, short low)
        {
            return (high << 16) | (low & 0xFFFF);
        }

        public static int[] Split(int v)
        {
            return new int[] { (short)(v >> 16), (short)v };
        }
    }
}
