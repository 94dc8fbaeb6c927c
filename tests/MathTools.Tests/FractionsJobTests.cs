/*
 * Exercises the fraction, decimal and random number pages through the phone screen helper,
 * navigating from the main page by taps. Each test checks a normal answer, then retypes one entry
 * on the same screen and taps again. Earlier fields keep their values, so only the changed entry
 * decides the outcome, such as a zero denominator or text where an integer is needed.
 */
using System.Collections.Generic;
using MathTools.Pages;
using Xunit;

namespace MathTools.Tests
{
    public class FractionsJobTests
    {
        [Fact]
        public void FractionToDecimalShowsSevenDecimalsAtMostAndRefusesZero()
        {
            var screen = PhoneSteps.Start("tap Numbers", "tap FractionToDecimal", "type FractionNumerator 1", "type FractionDenominator 3", "tap FractionToDecimalButton");
            // 1/3 is cut to seven decimal places rather than shown at full double precision.
            Assert.Equal("0.3333333", screen.Text("DecimalAnswer"));

            screen.Run("type FractionDenominator 0");
            screen.Run("tap FractionToDecimalButton");
            Assert.Equal("Can't Divide by 0", screen.Text("DecimalAnswer"));
        }

        [Fact]
        public void DecimalToFractionShowsTheFractionAndHowAccurateItIs()
        {
            var screen = PhoneSteps.Start("tap Numbers", "tap DecimalToFraction", "type DecimalEntry 0.333", "tap DecimalToFractionButton");
            // 0.333 maps to 1/3, and 0.333 is 99.9% of 0.3333….
            Assert.Equal(("1", "3", "99.9% Accurate"), (screen.Text("AnswerNumerator"), screen.Text("AnswerDenominator"), screen.Text("Accuracy")));

            screen.Run("type DecimalEntry -2.5");
            screen.Run("tap DecimalToFractionButton");
            // The sign goes on the numerator: -2.5 gives -5/2, which is exact.
            Assert.Equal(("-5", "2", "100% Accurate"), (screen.Text("AnswerNumerator"), screen.Text("AnswerDenominator"), screen.Text("Accuracy")));

            screen.Run("type DecimalEntry 1.41421356");
            screen.Run("tap DecimalToFractionButton");
            // A value that no fraction approximates well enough gets this message in the accuracy
            // label.
            Assert.Equal("Cannot find a satisfactory fraction for an irrational number", screen.Text("Accuracy"));
        }

        [Fact]
        public void FractionSimplifierKeepsTheSignAndRefusesZeroForEitherSign()
        {
            var screen = PhoneSteps.Start("tap Numbers", "tap SimplifyFraction", "type SimplifyFractionNumerator -6", "type SimplifyFractionDenominator 4", "tap SimplifyFractionButton");
            // -6/4 reduces by the common factor 2 to -3/2, keeping the minus sign on the
            // numerator.
            Assert.Equal(("-3", "2"), (screen.Text("SimplifiedFractionAnswerNumerator"), screen.Text("SimplifiedFractionAnswerDenominator")));

            screen.Run("type SimplifyFractionDenominator 0");
            screen.Run("tap SimplifyFractionButton");
            Assert.Equal("Can't Divide by 0", screen.Text("SimplifiedFractionAnswerNumerator"));
        }

        [Fact]
        public void FractionArithmeticUsesTheChosenOperator()
        {
            var screen = PhoneSteps.Start("tap Numbers", "tap FractionArithmetic", "type FirstFractionNumerator 1", "type FirstFractionDenominator 2",
                "type SecondFractionNumerator 3", "type SecondFractionDenominator 4", "tap Subtract", "tap CalculateButton");
            // 1/2 − 3/4 = 2/4 − 3/4 = −1/4; tapping Subtract picks the operator before Calculate
            // is tapped.
            Assert.Equal(("-1", "4"), (screen.Text("AnswerNumerator"), screen.Text("AnswerDenominator")));

            // Switching to Divide and zeroing the second numerator makes the divisor 0/4, which is
            // refused.
            screen.Run("tap Divide");
            screen.Run("type SecondFractionNumerator 0");
            screen.Run("tap CalculateButton");
            Assert.Equal("Can't Divide by 0", screen.Text("AnswerNumerator"));

            // An empty entry is reported as a non-integer rather than read as zero.
            screen.Run("type SecondFractionNumerator ");
            screen.Run("tap CalculateButton");
            Assert.Equal("Enter Integers", screen.Text("AnswerNumerator"));
        }

        [Fact]
        public void RandomNumbersStayBetweenTheLimitsInEitherOrder()
        {
            // The lower limit is typed second, so the page must accept the limits in either order.
            var screen = PhoneSteps.Start("tap Random", "type FirstRandomEntry 7", "type SecondRandomEntry 3");
            var seen = new HashSet<string>();
            for (int i = 0; i < 200; i++)
            {
                screen.Run("tap GenerateNumber");
                seen.Add(screen.Text("RandomNumberLabel"));
            }
            // Both limits are included; with five values and 200 uniform draws, the chance that
            // some value never appears is about 5·(4/5)^200.
            Assert.Equal(new HashSet<string> { "3", "4", "5", "6", "7" }, seen);

            screen.Run("type FirstRandomEntry x");
            screen.Run("tap GenerateNumber");
            Assert.Equal("Enter Integers", screen.Text("RandomNumberLabel"));
        }
    }
}
