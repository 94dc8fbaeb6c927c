/*
 * Calls the MathFunctions helpers directly, without the phone screen. The tests pin the failure
 * codes of the string parsers, the prime factorization and divisor lists, the cancellable prime
 * listing with its static cache and flag, and the Fraction conversions and arithmetic. The prime
 * listing test changes static state and resets it in a finally block, relying on the tests running
 * one at a time.
 */
using System.Collections.Generic;
using MathTools.MathFunctions;
using Xunit;

namespace MathTools.Tests
{
    public class NumbersTests
    {
        [Fact]
        public void ToIntGivesFailureCodesForEmptyTextNonNumbersAndOutOfRange()
        {
            // toInt reports failure with negatives: -1 for null or empty text, -2 for text that is
            // not a whole number, -3 for a value outside int.
            Assert.Equal(-1, Numbers.toInt(null));
            Assert.Equal(-1, "".toInt());
            Assert.Equal(-2, "abc".toInt());
            Assert.Equal(-2, "1.5".toInt());
            // 2147483648 is one above int.MaxValue, so it overflows; -2147483648 below is exactly
            // int.MinValue and still parses.
            Assert.Equal(-3, "2147483648".toInt());
            Assert.Equal(-3, "-99999999999999999999999".toInt());
            Assert.Equal(-2147483648, "-2147483648".toInt());
        }

        [Fact]
        public void ToULongGivesZeroForAnythingButANonNegativeWholeNumberThatFits()
        {
            Assert.Equal(0UL, Numbers.toULong(null));
            // Zero serves as the failure value: a negative number and 18446744073709551616, one
            // past ulong.MaxValue, both give 0.
            Assert.Equal(0UL, Numbers.toULong("-5"));
            Assert.Equal(0UL, Numbers.toULong("18446744073709551616"));
            Assert.Equal(18446744073709551615UL, Numbers.toULong("18446744073709551615"));
        }
    }

    public class PrimesAndFactorsTests
    {
        [Fact]
        public void PrimeFactorizationKeepsRepeatsAndTheLastLargeFactor()
        {
            // Factors come out ascending with repeats, so 360 gives three 2s and two 3s.
            Assert.Equal(new ulong[] { 2, 2, 2, 3, 3, 5 }, PrimesAndFactors.PrimeFactorizeEfficiently(360));
            Assert.Equal(new ulong[] { 7, 7 }, PrimesAndFactors.PrimeFactorizeEfficiently(49));
            // 1999999999978 = 2 × 999999999989, so the large prime left after dividing out 2 must
            // still be added; 1 has no prime factors at all.
            Assert.Equal(new ulong[] { 2, 999999999989 }, PrimesAndFactors.PrimeFactorizeEfficiently(1999999999978));
            Assert.Empty(PrimesAndFactors.PrimeFactorizeEfficiently(1));
        }

        [Fact]
        public void BothFactorMethodsGiveEveryDivisorAscending()
        {
            Assert.Equal(new ulong[] { 1, 2, 3, 4, 6, 9, 12, 18, 36 }, PrimesAndFactors.NaiveGetFactors(36));
            // Divisors rebuilt from the prime factors must match trial division for a prime (97),
            // distinct primes (1001 = 7·11·13) and repeated powers (4312 = 2³·7²·11).
            foreach (ulong n in new ulong[] { 36, 360, 1001, 97, 2 * 2 * 2 * 7 * 7 * 11 })
                Assert.Equal(PrimesAndFactors.NaiveGetFactors(n),
                    PrimesAndFactors.GetFactorsFromPrimeFactors(PrimesAndFactors.PrimeFactorizeEfficiently(n)));
        }

        [Fact]
        public void ListNPrimesStopsWhenCancelledAndKeepsWhatItFound()
        {
            int count = PrimesAndFactors.ListNPrimes(1000).Count;
            // Primes is the static list the search fills; its 1000th entry, at index 999, is 7919.
            Assert.Equal(7919, PrimesAndFactors.Primes[999]);
            PrimesAndFactors.Cancelled = true;
            try
            {
                // With Cancelled set, asking for 1000 more returns at once with only the primes
                // already found.
                Assert.Equal(count, PrimesAndFactors.ListNPrimes(count + 1000).Count);
            }
            finally
            {
                PrimesAndFactors.Cancelled = false;
            }
            // Asking for 0 primes returns the cached list as it stands.
            Assert.Equal(count, PrimesAndFactors.ListNPrimes(0).Count);
        }
    }

    public class FractionTests
    {
        [Theory]
        [InlineData(0.333, 1, 3)]
        [InlineData(3.14159, 355, 113)]
        [InlineData(0.123, 123, 1000)]
        public void DecimalToFractionTakesTheFirstConvergentThatRoundsToTheValueElseTheExactFraction(double value, long numerator, long denominator)
        {
            var fraction = new Fraction();
            Assert.Equal(new List<long> { numerator, denominator }, fraction.DecimalToFraction(value));
            Assert.False(fraction.SquareRoot);
        }

        [Fact]
        public void SquareRootIsSetOnlyNearAWholeSquareThatIsNotAPerfectSquare()
        {
            var fraction = new Fraction();
            // 1.7320508 squared is just under the whole number 3, which is not a perfect square,
            // so SquareRoot is set; 2.0000001 squared is near 4, a perfect square, so it is not.
            fraction.DecimalToFraction(1.7320508);
            Assert.True(fraction.SquareRoot);
            fraction.DecimalToFraction(2.0000001);
            Assert.False(fraction.SquareRoot);
        }

        [Fact]
        public void ArithmeticGivesLowestTermsWithTheSignOnTheNumerator()
        {
            // Arguments go numerator, numerator, denominator, denominator: 1/2 + 1/3 = 5/6, 1/2 −
            // 3/4 = −1/4, and 1/2 ÷ (−1/4) = −2/1; a zero product comes back as 0/1.
            Assert.Equal(new List<long> { 5, 6 }, Fraction.AddFractions(1, 1, 2, 3));
            Assert.Equal(new List<long> { -1, 4 }, Fraction.SubtractFractions(1, 3, 2, 4));
            Assert.Equal(new List<long> { 1, 2 }, Fraction.MultiplyFractions(2, 3, 3, 4));
            Assert.Equal(new List<long> { -2, 1 }, Fraction.DivideFractions(1, -1, 2, 4));
            Assert.Equal(new List<long> { 0, 1 }, Fraction.MultiplyFractions(0, 3, 5, 4));
            Assert.Equal(new List<long> { 3, 2 }, Fraction.SimplifyFraction(6, 4));
        }
    }
}
