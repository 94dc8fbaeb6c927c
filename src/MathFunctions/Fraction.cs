using System;
using System.Collections.Generic;
using System.Globalization;

namespace MathTools.MathFunctions
{
    public class Fraction
    {
        /// <summary>
        /// Set by DecimalToFraction when the value looks like a cut-off square root, such as
        /// 1.41421356; no fraction is meant for it then.
        /// </summary>
        public bool SquareRoot { get; private set; }

        /// <summary>
        /// Turns a positive value that isn't whole into {numerator, denominator}. The value is
        /// read as N/D, D = 10^k for its k decimals as typed; the answer is the first continued
        /// fraction convergent p/q of N/D with q·q &lt; D that rounds to the value at k decimals
        /// (0.333 gives 1/3), else N/D in lowest terms (0.123 gives 123/1000).
        /// </summary>
        public List<long> DecimalToFraction(double value)
        {
            double square = value * value;
            double whole = Math.Round(square);
            double root = Math.Round(Math.Sqrt(whole));
            SquareRoot = Math.Abs(square - whole) < 1e-6 && root * root != whole;

            decimal typed = decimal.Parse(value.ToString("R", CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture);
            int decimals = (decimal.GetBits(typed)[3] >> 16) & 0xFF;
            long denominator = (long)Math.Pow(10, decimals);
            long numerator = (long)(typed * denominator);

            // p/q are the convergents, rest/divisor the remainders of Euclid's algorithm on N/D.
            long p = 1, q = 0, previousP = 0, previousQ = 1;
            long rest = numerator, divisor = denominator;
            while (divisor != 0)
            {
                long term = rest / divisor;
                long nextP = term * p + previousP, nextQ = term * q + previousQ;
                if (nextQ * nextQ >= denominator)
                    break;
                if (Math.Abs(numerator * nextQ - nextP * denominator) * 2 < nextQ)
                    return new List<long> { nextP, nextQ };
                previousP = p;
                previousQ = q;
                p = nextP;
                q = nextQ;
                long remainder = rest - term * divisor;
                rest = divisor;
                divisor = remainder;
            }
            return LowestTerms(numerator, denominator);
        }

        public static double FractionToDecimal(int numerator, int denominator)
        {
            return (double)numerator / denominator;
        }

        public static List<long> SimplifyFraction(int numerator, int denominator)
        {
            return LowestTerms(numerator, denominator);
        }

        /// <summary>
        /// The four operations take both numerators and then both denominators, as
        /// FractionArithmeticPage passes them: n1/d1 and n2/d2.
        /// </summary>
        public static List<long> AddFractions(int n1, int n2, int d1, int d2)
        {
            return LowestTerms((long)n1 * d2 + (long)n2 * d1, (long)d1 * d2);
        }

        public static List<long> SubtractFractions(int n1, int n2, int d1, int d2)
        {
            return LowestTerms((long)n1 * d2 - (long)n2 * d1, (long)d1 * d2);
        }

        public static List<long> MultiplyFractions(int n1, int n2, int d1, int d2)
        {
            return LowestTerms((long)n1 * n2, (long)d1 * d2);
        }

        public static List<long> DivideFractions(int n1, int n2, int d1, int d2)
        {
            return LowestTerms((long)n1 * d2, (long)d1 * n2);
        }

        /// <summary>
        /// Lowest terms with the sign on the numerator and the denominator positive.
        /// </summary>
        static List<long> LowestTerms(long numerator, long denominator)
        {
            long divisor = (long)PrimesAndFactors.GCD((ulong)Math.Abs(numerator), (ulong)Math.Abs(denominator)) * Math.Sign(denominator);
            return new List<long> { numerator / divisor, denominator / divisor };
        }
    }
}
