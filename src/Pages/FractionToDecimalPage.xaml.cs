/*
 * Converts a fraction typed into two entry fields into a decimal shown on the page. The
 * constructor wires the events: every edit to either field clears the shown answer and caps that
 * field at nine characters by restoring its last accepted text. The button handler reads both
 * fields, parses them, and rejects missing, zero-denominator or unparseable input before
 * formatting the quotient.
 */
using System;
using Xamarin.Forms;

using MathTools.MathFunctions;

namespace MathTools.Pages
{
    public partial class FractionToDecimalPage : ContentPage
    {
        /// <summary>
        /// Last accepted numerator text, never longer than nine characters; an over-long edit is
        /// reset to it.
        /// </summary>
        string number1 = "";
        string number2 = "";

        public FractionToDecimalPage ()
		{
			InitializeComponent();

            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";
            FractionToDecimalButton.Clicked += Button_Clicked;
            FractionNumerator.TextChanged += DeleteAnswer;
            FractionDenominator.TextChanged += DeleteAnswer;
            FractionNumerator.TextChanged += UpdateNumber1;
            FractionDenominator.TextChanged += UpdateNumber2;

            // Not awaited, so the constructor returns at once while the delayed redraw runs later.
            RedrawPage();
		}

        async private void RedrawPage()
        {
            // After two seconds, hiding and reshowing the Page element and then focusing the
            // numerator run on the page as already laid out.
            await System.Threading.Tasks.Task.Delay(2000);

            Page.IsVisible = false;
            Page.IsVisible = true;

            FractionNumerator.Focus();
        }

        public void UpdateNumber1(object sender, EventArgs e)
        {
            // Example: typing a tenth digit after "123456789" sets the text back to "123456789";
            // that assignment raises TextChanged again, and at nine characters it is stored.
            if (FractionNumerator.Text.Length > 9)
            {
                FractionNumerator.Text = number1;
            }
            else
            {
                number1 = FractionNumerator.Text;
            }
        }

        public void UpdateNumber2(object sender, EventArgs e)
        {
            if (FractionDenominator.Text.Length > 9)
            {
                FractionDenominator.Text = number2;
            }
            else
            {
                number2 = FractionDenominator.Text;
            }
        }

        private void DeleteAnswer(object sender, EventArgs e)
        {
            DecimalAnswer.Text = "";
        }

        // Shows the user what input they did wrong
        private void InvalidInput()
        {
            DecimalAnswer.Text = "Enter Integers";
        }

        // Division by zero is undefined
        private void DivideByZero()
        {
            DecimalAnswer.Text = "Can't Divide by 0";
        }

        // Converts the Fraction into a Decimal
        private void Button_Clicked(object sender, EventArgs e)
        {
            // Takes input from the entry fields
            String numeratorText = FractionNumerator.Text;
            String denominatorText = FractionDenominator.Text;

            // Converts the input from a string to an int
            int numerator = Numbers.toInt(numeratorText);
            int denominator = Numbers.toInt(denominatorText);

            // Checks if the user inputs are valid
            if (numeratorText == null || denominatorText == null)
            {
                InvalidInput();
            }
            else if (denominator == 0)
            {
                DivideByZero();
            }
            else if (numerator == -1 && String.Compare(numeratorText, "-1", true) != 0)
            {
                InvalidInput();
            }
            else if (numerator == -2 && String.Compare(numeratorText, "-2", true) != 0)
            {
                InvalidInput();
            }
            else if (numerator == -3 && String.Compare(numeratorText, "-3", true) != 0)
            {
                InvalidInput();
            }
            else if (denominator == -1 && String.Compare(denominatorText, "-1", true) != 0)
            {
                InvalidInput();
            }
            else if (denominator == -2 && String.Compare(denominatorText, "-2", true) != 0)
            {
                InvalidInput();
            }
            else if (denominator == -3 && String.Compare(denominatorText, "-3", true) != 0)
            {
                InvalidInput();
            }
            else
            {
                double solution = Fraction.FractionToDecimal(numerator, denominator);
                // Shows at most seven decimal places without trailing zeros: 0.25 shows as "0.25",
                // 0.333333333 as "0.3333333".
                DecimalAnswer.Text = string.Format("{0:0.#######}", solution);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Focuses the numerator each time the page appears, as well as after the delayed
            // redraw.
            FractionNumerator.Focus();
        }
    }
}
