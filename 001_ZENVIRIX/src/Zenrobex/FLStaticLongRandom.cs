/*
 * Linear congruential generator on a long: Next replaces value with abs(1103515245 * value +
 * 12345) and returns it. NextRange folds that result into [min, max], and the default seed comes
 * from DateTime.Now.ToBinary.
 */
using System;
using Zenrobex;


namespace Zenrobex
{
    public class FLStaticLongRandom : IObfuscatorInclude
    {
        private long value;

        public static FLStaticLongRandom Instance = new FLStaticLongRandom();

        public long Value { get { return value; } }

        public long Seed { set { this.value = value; } }

        public FLStaticLongRandom()
        {
            value = DateTime.Now.ToBinary();
        }

        public FLStaticLongRandom(long seed)
        {
            this.value = seed;
        }

        public static long NextValue(long value)
        {
            return Math.Abs(1103515245L * value + 12345);
        }

        public long Next()
        {
            value = NextValue(value);
            return value;
        }

        public long NextRange(long min, long max)
        {
            long value;

            // Takes the remainder, then adds the offset: Next() = 17 with min 1 and max 6 gives 17
            // % 6 = 5, returning 6.
            Math.DivRem(Next(), max - min + 1, out value);

            return value + min;
        }
    }
}
