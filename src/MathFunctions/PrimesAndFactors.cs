using System.Collections.Generic;
using System.Linq;

namespace MathTools.MathFunctions
{
    public static class PrimesAndFactors
    {
        /// <summary>
        /// Set from the UI thread to stop a running ListNPrimes on its worker thread.
        /// </summary>
        public static volatile bool Cancelled;

        /// <summary>
        /// The primes found so far, ascending; kept between runs.
        /// </summary>
        public static List<int> Primes = new List<int>();

        /// <summary>
        /// Extends Primes until it holds n primes or Cancelled is set. Each candidate is divided
        /// only by the primes found already, up to its square root.
        /// </summary>
        public static List<int> ListNPrimes(int n)
        {
            int candidate = Primes.Count == 0 ? 2 : Primes[Primes.Count - 1] + 1;
            for (; Primes.Count < n && !Cancelled; candidate++)
            {
                bool isPrime = true;
                for (int i = 0; i < Primes.Count && Primes[i] <= candidate / Primes[i]; i++)
                {
                    if (candidate % Primes[i] == 0)
                    {
                        isPrime = false;
                        break;
                    }
                }
                if (isPrime)
                    Primes.Add(candidate);
            }
            return Primes;
        }

        /// <summary>
        /// The prime factors of n, ascending, with repeats: 360 gives 2, 2, 2, 3, 3, 5 and 1 gives
        /// none. Trial division up to the square root of what remains.
        /// </summary>
        public static List<ulong> PrimeFactorizeEfficiently(ulong n)
        {
            var primeFactors = new List<ulong>();
            for (ulong divisor = 2; divisor <= n / divisor; divisor += divisor == 2 ? 1UL : 2UL)
            {
                while (n % divisor == 0)
                {
                    primeFactors.Add(divisor);
                    n /= divisor;
                }
            }
            if (n > 1)
                primeFactors.Add(n);
            return primeFactors;
        }

        public static double Average(List<ulong> primeFactors)
        {
            return primeFactors.Average(factor => (double)factor);
        }

        /// <summary>
        /// Every divisor of the number whose prime factors (ascending, with repeats) are given,
        /// ascending. Each prime multiplies the divisors made before it, and a repeated prime
        /// multiplies only those that the same prime made last.
        /// </summary>
        public static List<ulong> GetFactorsFromPrimeFactors(List<ulong> primeFactors)
        {
            var factors = new List<ulong> { 1 };
            int count = 1;
            for (int i = 0; i < primeFactors.Count; i++)
            {
                if (i == 0 || primeFactors[i] != primeFactors[i - 1])
                    count = factors.Count;
                int first = factors.Count - count;
                for (int j = first; j < first + count; j++)
                    factors.Add(factors[j] * primeFactors[i]);
            }
            factors.Sort();
            return factors;
        }

        /// <summary>
        /// Every divisor of n, ascending, by trial division up to its square root.
        /// </summary>
        public static List<ulong> NaiveGetFactors(ulong n)
        {
            var factors = new List<ulong>();
            var largeFactors = new List<ulong>();
            for (ulong divisor = 1; divisor <= n / divisor; divisor++)
            {
                if (n % divisor == 0)
                {
                    factors.Add(divisor);
                    if (divisor != n / divisor)
                        largeFactors.Insert(0, n / divisor);
                }
            }
            factors.AddRange(largeFactors);
            return factors;
        }

        /// <summary>
        /// The greatest common divisor, by Euclid's algorithm; GCD(0, 0) is 0.
        /// </summary>
        public static ulong GCD(ulong a, ulong b)
        {
            while (b != 0)
            {
                ulong remainder = a % b;
                a = b;
                b = remainder;
            }
            return a;
        }
    }
}
