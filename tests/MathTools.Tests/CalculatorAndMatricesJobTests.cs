/*
 * Drives the calculator and matrix pages through the phone screen helper: each page is pushed onto
 * the app's navigation stack, then the test types, taps and reads labels. Each test checks a good
 * result first, then reuses the same screen with a zero, blank or non-numeric entry and checks the
 * message that replaces the answer.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace MathTools.Tests
{
    public class CalculatorAndMatricesJobTests
    {
        [Fact]
        public void SimpleCalculatorDividesDecimalsAndRefusesZeroAndText()
        {
            var screen = PhoneSteps.Start();
            screen.App.MainPage.Navigation.PushAsync(new CalculatorPage());
            screen.RunAll("tap SimpleCalculator", "type FirstNumber 7", "type SecondNumber 2", "tap Divide", "tap CalculateButton");
            Assert.Equal("Simple Calculator", screen.Page.Title);
            // 7 divided by 2 shows as 3.5, so the page does not use whole-number division.
            Assert.Equal("3.5", screen.Text("Answer"));

            screen.Run("type SecondNumber 0");
            screen.Run("tap CalculateButton");
            Assert.Equal("Can't Divide by 0", screen.Text("Answer"));

            screen.Run("type SecondNumber x");
            screen.Run("tap CalculateButton");
            Assert.Equal("Enter Numbers", screen.Text("Answer"));
        }

        [Fact]
        public void MatrixMultiplicationOfTheSizesChosen()
        {
            var screen = PhoneSteps.Start();
            screen.App.MainPage.Navigation.PushAsync(new MatricesPage());
            screen.RunAll("tap MatrixMultiplication", "tap CalculateButton");
            // Calculate is refused while any of the four size fields is blank.
            Assert.Equal("All four fields must be filled to continue.", screen.Text("Prompt"));

            // A 2×3 first matrix times a 3×2 second matrix gives a 2×2 result.
            screen.RunAll("type FirstDemension1 2", "type SecondDemension1 3", "type SecondDemension2 2", "tap CalculateButton");
            Assert.Equal("Matrix Multiplication", screen.Page.Title);
            int[] numbers = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            for (int i = 0; i < numbers.Length; i++)
                screen.Run($"type #{i + 1} {numbers[i]}");
            screen.Run("tap MultiplyButton");
            // Entries #1 to #6 fill the first matrix row by row and #7 to #12 the second, so [1 2
            // 3; 4 5 6] times [7 8; 9 10; 11 12] gives 58, 64, 139, 154, read after skipping the
            // first Label on screen.
            Assert.Equal(new[] { "58", "64", "139", "154" },
                screen.Elements().Select(e => e.Element).OfType<Label>().Select(label => label.Text).Skip(1).Take(4));

            // Blanking only the last entry is enough to get the fill-every-field prompt.
            screen.Run("type #12 ");
            screen.Run("tap MultiplyButton");
            Assert.Equal("Fill every field with a number", screen.Text("Prompt"));
        }
    }
}
