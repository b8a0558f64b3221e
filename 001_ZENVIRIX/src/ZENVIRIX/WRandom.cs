using System;

namespace ZENVIRIX
{
    /// <summary>
    /// Seeded generator for battle rolls. A seed always gives the same sequence, so every side
    /// that runs the battle rules with the same seed rolls the same values; Srand restarts the
    /// sequence from a new seed.
    /// </summary>
    public class WRandom
    {
        private Random m_random;
        private int m_seed;

        public WRandom(int seed)
        {
            Srand(seed);
        }

        public int Seed
        {
            get { return m_seed; }
        }

        public void Srand(int seed)
        {
            m_seed = seed;
            m_random = new Random(seed);
        }

        /// <summary>
        /// minValue is included and maxValue is not, so Next(0, 2) gives 0 or 1.
        /// </summary>
        public int Next(int minValue, int maxValue)
        {
            return m_random.Next(minValue, maxValue);
        }
    }
}
