// Stand-in for java.util.Random: the same 48-bit LCG, so one seed gives Java's sequence.
using System;
using System.Diagnostics;
using System.Threading;

namespace java.util
{
    /// <summary>
    /// Only NextInt and NextInt(bound) are here, whereas Java's Random also has nextLong,
    /// nextDouble, nextBoolean and nextGaussian.
    /// </summary>
    public class JRandom
    {
        private const long MULTIPLIER = 0x5DEECE66DL;
        private const long ADDEND = 0xBL;
        private const long MASK = (1L << 48) - 1;
        private static long seedUniquifier_ = 8682522807148012L;

        private long seed_;

        /// <summary>
        /// Unseeded, it mixes in Stopwatch ticks, whereas Java uses System.nanoTime.
        /// </summary>
        public JRandom() : this(NextUniquifier() ^ Stopwatch.GetTimestamp())
        {
        }

        public JRandom(long seed)
        {
            SetSeed(seed);
        }

        private static long NextUniquifier()
        {
            long v;
            unchecked
            {
                long old;
                do
                {
                    old = Interlocked.Read(ref seedUniquifier_);
                    v = old * 181783497276652981L;
                } while (Interlocked.CompareExchange(ref seedUniquifier_, v, old) != old);
            }
            return v;
        }

        public void SetSeed(long seed)
        {
            lock (this)
            {
                seed_ = (seed ^ MULTIPLIER) & MASK;
            }
        }

        protected int Next(int bits)
        {
            lock (this)
            {
                seed_ = unchecked(seed_ * MULTIPLIER + ADDEND) & MASK;
                return unchecked((int)(seed_ >> (48 - bits)));
            }
        }

        public int NextInt()
        {
            return Next(32);
        }

        public int NextInt(int bound)
        {
            if (bound <= 0)
            {
                throw new ArgumentException("bound must be positive");
            }
            if ((bound & -bound) == bound)
            {
                return (int)((bound * (long)Next(31)) >> 31);
            }
            int bits, val;
            do
            {
                bits = Next(31);
                val = bits % bound;
            } while (unchecked(bits - val + (bound - 1)) < 0);
            return val;
        }
    }
}
