/*
 * Drives a page where the user types a numerator and denominator, presses a button and sees the
 * reduced fraction, a whole number or a message. Each field's TextChanged runs two handlers: one
 * clears the shown answer and hides the fraction line, and the other caps the text at nine
 * characters by restoring the last accepted value held in number1 or number2. The button handler
 * parses both fields with Numbers.toInt and rejects bad parses. It handles the zero cases and
 * strips signs while counting them. It then passes the absolute values to
 * Fraction.SimplifyFraction and writes the two results into the answer labels.
 */
using MathTools.Controls;
using MathTools.MathFunctions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FractionSimplifierPage : ContentPage
    {
        /// <summary>
        /// Last numerator text of at most nine characters; UpdateNumber1 writes it back when an
        /// edit would go past that length.
        /// </summary>
        private string number1 = "";
        /// <summary>
        /// Same as number1, but for the denominator field and UpdateNumber2.
        /// </summary>
        private string number2 = "";

        #region Create
        public FractionSimplifierPage()
        {
            InitializeComponent();

            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

            SimplifyFractionButton.Clicked += SimplifyFractionButton_Clicked;

            // DeleteAnswer is attached before the length handlers, so every edit clears the
            // previous result, including the restore a length handler makes.
            SimplifyFractionNumerator.TextChanged += DeleteAnswer;
            SimplifyFractionDenominator.TextChanged += DeleteAnswer;

            SimplifyFractionNumerator.TextChanged += UpdateNumber1;
            SimplifyFractionDenominator.TextChanged += UpdateNumber2;

            // Not awaited, so the constructor returns at once and RedrawPage resumes after its
            // delay.
            RedrawPage();
        }

        private async void RedrawPage()
        {
            // After two seconds the Page element is hidden and shown again, then the numerator
            // field takes focus; OnAppearing also focuses it.
            await Task.Delay(2000);

            Page.IsVisible = false;
            Page.IsVisible = true;
            SimplifyFractionNumerator.Focus();
        }
        #endregion

        #region UpdateNumber
        public void UpdateNumber1(object sender, EventArgs e)
        {
            // Typing a tenth character sets Text back to the stored nine-character value, which
            // raises TextChanged again and lands in this first branch.
            if (SimplifyFractionNumerator.Text.Length <= 9)
            {
                number1 = SimplifyFractionNumerator.Text;
            }
            else
            {
                SimplifyFractionNumerator.Text = number1;
            }
        }

        public void UpdateNumber2(object sender, EventArgs e)
        {
            if (SimplifyFractionDenominator.Text.Length <= 9)
            {
                number2 = SimplifyFractionDenominator.Text;
            }
            else
            {
                SimplifyFractionDenominator.Text = number2;
            }
        }
        #endregion

        #region DeleteAnswer
        /// <summary>
        /// Shared by both fields' TextChanged, so a stale answer disappears as soon as either input
        /// changes.
        /// </summary>
        private void DeleteAnswer(System.Object sender, EventArgs e)
        {
            SimplifiedFractionAnswerNumerator.Text = "";
            SimplifiedFractionAnswerDenominator.Text = "";

            Line.IsVisible = false;
        }
        #endregion

        #region InvalidInput
        /// <summary>
        /// Puts the message in the numerator label only and hides the line, so it reads as plain
        /// text rather than a fraction.
        /// </summary>
        private void InvalidInput()
        {
            SimplifiedFractionAnswerNumerator.Text = "Enter Integers";
            SimplifiedFractionAnswerDenominator.Text = "";

            Line.IsVisible = false;
        }
        #endregion

        #region Zero
        /// <summary>
        /// Reached when the numerator is zero and the denominator is not, giving a bare 0.
        /// </summary>
        private void Zero()
        {
            SimplifiedFractionAnswerNumerator.Text = "0";
            SimplifiedFractionAnswerDenominator.Text = "";

            Line.IsVisible = false;
        }
        #endregion

        #region BasicOperations
        private void SimplifyFractionButton_Clicked(System.Object sender, EventArgs e)
        {
            string numeratorText = SimplifyFractionNumerator.Text;
            string denominatorText = SimplifyFractionDenominator.Text;

            // The parsed values are checked below against the raw text before any arithmetic.
            int numerator = Numbers.toInt(numeratorText);
            int denominator = Numbers.toInt(denominatorText);

            int negatives = 0;

            // A parse result of -1, -2 or -3 counts as invalid unless the text is literally that
            // number; for example, text other than "-2" that yields -2 shows "Enter Integers",
            // while typing "-2" itself passes on.
            if (numerator == -1 && string.Compare(numeratorText, "-1", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (numerator == -2 && string.Compare(numeratorText, "-2", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (numerator == -3 && string.Compare(numeratorText, "-3", true) != 0)
            {
                InvalidInput();
                return;
            }

            if (denominator == -1 && string.Compare(denominatorText, "-1", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (denominator == -2 && string.Compare(denominatorText, "-2", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (denominator == -3 && string.Compare(denominatorText, "-3", true) != 0)
            {
                InvalidInput();
                return;
            }

            // The zero-denominator and zero-numerator checks must run before SimplifyFraction
            // is called; the zero-denominator check covers numerators of either sign. A zero
            // numerator is shown as a bare "0" with no fraction line.
            if (denominator == 0)
            {
                SimplifiedFractionAnswerNumerator.Text = "Can't Divide by 0";
                SimplifiedFractionAnswerDenominator.Text = "";
                Line.IsVisible = false;
                return;
            }

            // negatives counts the negative inputs. The minus sign is shown only when exactly one
            // is negative, so -6/-4 becomes 3/2 and -6/4 becomes -3/2.
            if (numerator < 0)
            {
                // Signs are removed here so SimplifyFraction only gets positive values; the sign
                // comes back on output through negatives.
                numerator = numerator * -1;
                negatives++;
            }
            else
            {
                if (numerator == 0)
                {
                    Zero();
                    return;
                }
            }

            if (denominator < 0)
            {
                denominator = denominator * -1;
                negatives++;
            }

            if (numerator == -1 && string.Compare(numeratorText, "-1", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (numerator == -2 && string.Compare(numeratorText, "-2", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (numerator == -3 && string.Compare(numeratorText, "-3", true) != 0)
            {
                InvalidInput();
                return;
            }

            if (denominator == -1 && string.Compare(denominatorText, "-1", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (denominator == -2 && string.Compare(denominatorText, "-2", true) != 0)
            {
                InvalidInput();
                return;
            }
            if (denominator == -3 && string.Compare(denominatorText, "-3", true) != 0)
            {
                InvalidInput();
                return;
            }

            // Answers[0] is shown as the numerator and Answers[1] as the denominator.
            List<long> Answers = Fraction.SimplifyFraction(numerator, denominator);

            if (negatives == 1)
            {
                SimplifiedFractionAnswerNumerator.Text = "-" + Answers[0];
            }
            else
            {
                SimplifiedFractionAnswerNumerator.Text = Answers[0].ToString();
            }

            // A reduced denominator of 1 shows a whole number; for example, if Answers is [3, 1],
            // only "3" appears with no line, or "-3" with one negative input.
            if (Answers[1] == 1)
            {
                SimplifiedFractionAnswerDenominator.Text = "";
                Line.IsVisible = false;
            }
            else
            {
                SimplifiedFractionAnswerDenominator.Text = Answers[1].ToString();
                Line.IsVisible = true;
            }
        }
        #endregion

        /// <summary>
        /// Runs each time the page appears and moves focus to the numerator field so typing can
        /// start straight away.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            SimplifyFractionNumerator.Focus();
        }
    }
}
