// Stand-in for java.lang.Math: the functions the game calls.
using System;

namespace java.lang
{
    /// <summary>
    /// Abs of -0f returns -0f here, unlike Java, which returns +0f.
    /// </summary>
    public class JMath
    {
        public static int Abs(int a)
        {
            return a < 0 ? -a : a;
        }

        public static long Abs(long a)
        {
            return a < 0 ? -a : a;
        }

        public static float Abs(float a)
        {
            return a < 0 ? -a : a;
        }

        public static double Sin(double a)
        {
            return Math.Sin(a);
        }

        public static double ToRadians(double deg)
        {
            return deg / 180.0 * Math.PI;
        }
    }
}
