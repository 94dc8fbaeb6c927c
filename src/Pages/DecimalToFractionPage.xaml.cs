/*
 * Converts a decimal typed by the user into a fraction on a Xamarin.Forms page. Each text change
 * clears the previous answer and keeps input to 13 characters. The button handler parses the text
 * and shows whole numbers as they are. Other values go to Fraction.DecimalToFraction as a
 * magnitude, and the sign is put back on the numerator. The result is shown with an accuracy
 * percentage.
 */
using System;

using MathTools.MathFunctions;

using Xamarin.Forms;

namespace MathTools.Pages
{
	public partial class DecimalToFractionPage : ContentPage
	{



		public DecimalToFractionPage()
		{
			InitializeComponent();
			myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";
			DecimalToFractionButton.Clicked += Button_Clicked;
			DecimalEntry.TextChanged += DeleteAnswer;
			// Handlers run in subscription order, so the old answer is cleared before the length
			// check runs.
			DecimalEntry.TextChanged += UpdateNumber;

			RedrawPage();
		}

		private async void RedrawPage()
		{
			// Because the method is async void, the constructor returns at once; two seconds later
			// Page is hidden and shown again, then focus moves to the entry.
			await System.Threading.Tasks.Task.Delay(2000);
			Page.IsVisible = false;
			Page.IsVisible = true;
			DecimalEntry.Focus();

		}

		/// <summary>
		/// Holds the last accepted text, which is at most 13 characters and is used to undo longer
		/// input.
		/// </summary>
		string number = "";

		public void UpdateNumber(object sender, EventArgs e)
		{
			if (DecimalEntry.Text.Length > 13)
			{
				// Typing a 14th character restores the previous 13-character text; this assignment
				// raises TextChanged again and takes the else branch.
				DecimalEntry.Text = number;
			}
			else
			{
				number = DecimalEntry.Text;
			}
		}

		void DeleteAnswer(object sender, EventArgs e)
		{
			AnswerNumerator.Text = "";
			AnswerNumerator.IsVisible = false;
			Line.IsVisible = false;
			AnswerDenominator.Text = "";
			AnswerDenominator.IsVisible = false;
			Accuracy.Text = "";
			Accuracy.IsVisible = false;
		}

		void InvalidInput()
		{
			AnswerNumerator.Text = "Enter a Valid Number";
			AnswerNumerator.IsVisible = true;
			Line.IsVisible = false;
			AnswerDenominator.Text = "";
			AnswerDenominator.IsVisible = false;
			Accuracy.Text = "";
			Accuracy.IsVisible = false;

		}

		void Button_Clicked(object sender, EventArgs e)
		{
			string sDecimalNumber = DecimalEntry.Text;

			if (sDecimalNumber == null || String.Compare(sDecimalNumber, "", true) == 0)
			{
				DeleteAnswer(this, null);
				return;
			}


			try
			{
				double decimalNumber = Convert.ToDouble(sDecimalNumber);
				bool isNegative = false;

				// A remainder of zero catches whole numbers, such as 3 or -4, and shows them
				// without a line or denominator.
				if (decimalNumber % 1 == 0)
				{
					DeleteAnswer(this, null);
					AnswerNumerator.IsVisible = true;
					AnswerNumerator.Text = decimalNumber.ToString();
					return;
				}

				else if (decimalNumber < 0)
				{
					isNegative = true;
					// Only the magnitude is converted; for example, -0.5 becomes 0.5, and the sign
					// is restored on the numerator afterwards.
					decimalNumber *= -1;
				}

				Fraction fraction = new Fraction();

				var fractionAnswer = fraction.DecimalToFraction(decimalNumber);

				//setting back to normal;
				if (isNegative)
				{
					fractionAnswer[0] *= -1;
				}

				if(fraction.SquareRoot){
					Accuracy.IsVisible = true;
					Accuracy.Text = "Cannot find a satisfactory fraction for an irrational number";
					return;
				}

				AnswerNumerator.IsVisible = true;
				AnswerNumerator.Text = fractionAnswer[0].ToString();
				Line.IsVisible = true;
				AnswerDenominator.IsVisible = true;
				AnswerDenominator.Text = fractionAnswer[1].ToString();

				Accuracy.IsVisible = true;
				Accuracy.Text = GetAccuracy(fractionAnswer, decimalNumber) + "% Accurate";

			}
			catch (FormatException){
				InvalidInput();
			}
		}

		string GetAccuracy(System.Collections.Generic.List<long> fraction, double decimalNumber)
		{
			// The numerator may be negative while decimalNumber is positive, hence Abs. Dividing
			// the smaller value by the larger keeps the result at or below 100, for example 0.333
			// against 1/3 gives 99.9.
			double fractionNumber = Math.Abs((double)fraction[0]) / fraction[1];

			if (fractionNumber < decimalNumber)
			{
				return string.Format("{0:0.###########}", fractionNumber / decimalNumber * 100);
			}

			return string.Format("{0:0.###########}", decimalNumber / fractionNumber * 100);

		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			DecimalEntry.Focus();
		}
	}
}
