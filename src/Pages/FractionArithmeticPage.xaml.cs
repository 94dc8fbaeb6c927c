/*
 * A two-fraction calculator page in which four entries supply the numerators and denominators, and
 * four buttons pick the operator. The chosen operator's symbol is stored in OperatorLabel, and the
 * selected button is shown larger. Any edit or operator change clears the shown answer. The
 * calculate handler parses the entries, rejects bad or zero input with a message, and then passes
 * the values to the matching Fraction method. The result is shown as a numerator, with a
 * denominator and dividing line only when the denominator is not 1.
 */
using System;
using System.Threading.Tasks;
using MathTools.MathFunctions;
using System.Collections.Generic;
using Xamarin.Forms;
using MarcTron.Plugin.Controls;
using Plugin.MtAdmob;

namespace MathTools.Pages
{
	public partial class FractionArithmeticPage : ContentPage
	{
		/// <summary>
		/// Last accepted text of each entry, used to undo an edit that makes the text longer than
		/// five characters.
		/// </summary>
		string number1, number2, number3, number4;

		public FractionArithmeticPage()
		{
			InitializeComponent();

			// Sets the ad unit that the banner control requests.
			myAds.AdsId = "ca-app-pub-0000000000000000/0000000000";

			Add.Clicked += AddClicked;
			Subtract.Clicked += SubtractClicked;
			Multiply.Clicked += MultiplyClicked;
			Divide.Clicked += DivideClicked;

			CalculateButton.Clicked += CalculateButtonClicked;

			// Each entry has two handlers: one clears the old answer and one enforces the length
			// limit.
			FirstFractionNumerator.TextChanged += DeleteAnswer;
			FirstFractionNumerator.TextChanged += UpdateNumber1;

			FirstFractionDenominator.TextChanged += DeleteAnswer;
			FirstFractionDenominator.TextChanged += UpdateNumber2;

			SecondFractionNumerator.TextChanged += DeleteAnswer;
			SecondFractionNumerator.TextChanged += UpdateNumber3;

			SecondFractionDenominator.TextChanged += DeleteAnswer;
			SecondFractionDenominator.TextChanged += UpdateNumber4;

			// Not awaited, so the constructor returns at once and this work runs about two seconds
			// later.
			RedrawPage();
		}

		async void RedrawPage()
		{
			await Task.Delay(2000);
			// Hides the element named Page and shows it again, then puts focus in the first
			// numerator.
			Page.IsVisible = false;
			Page.IsVisible = true;
			FirstFractionNumerator.Focus();
		}

		void DivideClicked(object sender, EventArgs e)
		{
			// Each operator handler stores its symbol, enlarges its own button to 68 against 36
			// for the others, and clears the answer. CalculateButtonClicked compares against these
			// exact symbols.
			OperatorLabel.Text = "÷";
			Add.FontSize = 36;
			Subtract.FontSize = 36;
			Multiply.FontSize = 36;
			Divide.FontSize = 68;
			DeleteAnswer(this, null);
		}

		void MultiplyClicked(object sender, EventArgs e)
		{
			OperatorLabel.Text = "×";
			Add.FontSize = 36;
			Subtract.FontSize = 36;
			Multiply.FontSize = 68;
			Divide.FontSize = 36;
			DeleteAnswer(this, null);
		}

		void SubtractClicked(object sender, EventArgs e)
		{
			OperatorLabel.Text = "−";
			Add.FontSize = 36;
			Subtract.FontSize = 68;
			Multiply.FontSize = 36;
			Divide.FontSize = 36;
			DeleteAnswer(this, null);
		}

		void AddClicked(object sender, EventArgs e)
		{
			OperatorLabel.Text = "+";
			Add.FontSize = 68;
			Subtract.FontSize = 36;
			Multiply.FontSize = 36;
			Divide.FontSize = 36;
			DeleteAnswer(this, null);
		}
		void UpdateNumber1(Object sender, TextChangedEventArgs e)
		{
			// Typing a sixth character restores the saved text. That assignment raises TextChanged
			// again, and the restored text is then within the limit, so it is stored again.
			if (FirstFractionNumerator.Text.Length > 5)
				FirstFractionNumerator.Text = number1;
			else
				number1 = FirstFractionNumerator.Text;

		}
		void UpdateNumber2(Object sender, TextChangedEventArgs e)
		{
			if (FirstFractionDenominator.Text.Length > 5)
				FirstFractionDenominator.Text = number2;
			else
				number2 = FirstFractionDenominator.Text;

		}
		void UpdateNumber3(Object sender, TextChangedEventArgs e)
		{
			if (SecondFractionNumerator.Text.Length > 5)
				SecondFractionNumerator.Text = number3;
			else
				number3 = SecondFractionNumerator.Text;

		}
		void UpdateNumber4(Object sender, TextChangedEventArgs e)
		{
			if (SecondFractionDenominator.Text.Length > 5)
				SecondFractionDenominator.Text = number4;
			else
				number4 = SecondFractionDenominator.Text;

		}
		/// <summary>
		/// Shared by the entries' TextChanged events and the operator buttons; it ignores its
		/// arguments, so a null EventArgs is fine.
		/// </summary>
		void DeleteAnswer(Object sender, EventArgs e)
		{
			AnswerNumerator.Text = "";
			AnswerDenominator.Text = "";
			Line.IsVisible = false;
		}

		void InvalidInput()
		{
			AnswerNumerator.Text = "Enter Integers";
			AnswerDenominator.Text = "";
			Line.IsVisible = false;
		}

		void Zero()
		{
			AnswerNumerator.Text = "Can't Divide by 0";
			AnswerDenominator.Text = "";
			Line.IsVisible = false;
		}

		void CalculateButtonClicked(Object sender, EventArgs e)
		{
			string n1Text, n2Text, d1Text, d2Text;
			int n1, n2, d1, d2;

			n1Text = FirstFractionNumerator.Text;
			n2Text = SecondFractionNumerator.Text;
			d1Text = FirstFractionDenominator.Text;
			d2Text = SecondFractionDenominator.Text;
			// The result of toInt is checked below against the entry text and not used on its own.
			n1 = MathTools.MathFunctions.Numbers.toInt(n1Text);
			n2 = MathTools.MathFunctions.Numbers.toInt(n2Text);
			d1 = MathTools.MathFunctions.Numbers.toInt(d1Text);
			d2 = MathTools.MathFunctions.Numbers.toInt(d2Text);

			if (n1Text == null || n2Text == null || d1Text == null || d2Text == null)
			{
				InvalidInput();
				return;
			}
			// A parsed value of -1, -2 or -3 is kept only when the text is exactly that number.
			// For example, the text "-2" passes, while any other text that parses to -2 shows
			// "Enter Integers".
			if (n1 == -1 && String.Compare(n1Text, "-1", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (n1 == -2 && String.Compare(n1Text, "-2", true) != 0) {
				InvalidInput();
				return;
			}
			if (n1 == -3 && String.Compare(n1Text, "-3", true) != 0)
			{
				InvalidInput();
				return;
			}

			if (n2 == -1 && String.Compare(n2Text, "-1", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (n2 == -2 && String.Compare(n2Text, "-2", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (n2 == -3 && String.Compare(n2Text, "-3", true) != 0)
			{
				InvalidInput();
				return;
			}

			if (d1 == -1 && String.Compare(d1Text, "-1", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (d1 == -2 && String.Compare(d1Text, "-2", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (d1 == -3 && String.Compare(d1Text, "-3", true) != 0)
			{
				InvalidInput();
				return;
			}

			if (d2 == -1 && String.Compare(d2Text, "-1", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (d2 == -2 && String.Compare(d2Text, "-2", true) != 0)
			{
				InvalidInput();
				return;
			}
			if (d2 == -3 && String.Compare(d2Text, "-3", true) != 0)
			{
				InvalidInput();
				return;
			}
			// Zero denominators are checked only after all entries are known to be valid.
			if (d1 == 0 || d2 == 0)
			{
				Zero();
				return;
			}


			List<long> answer = new List<long>();

			if (String.Compare(OperatorLabel.Text, "+", true) == 0)
				answer = Fraction.AddFractions(n1, n2, d1, d2);
			else if (String.Compare(OperatorLabel.Text, "−", true) == 0)
				answer = Fraction.SubtractFractions(n1, n2, d1, d2);
			else if (String.Compare(OperatorLabel.Text, "×", true) == 0)
				answer = Fraction.MultiplyFractions(n1, n2, d1, d2);
			else if (String.Compare(OperatorLabel.Text, "÷", true) == 0)
			{
				// Division uses the reciprocal of the second fraction, so a zero second numerator,
				// as in 1/2 ÷ 0/3, is reported as dividing by zero.
				if (n2 == 0)
				{
					Zero();
					return;
				}
				answer = Fraction.DivideFractions(n1, n2, d1, d2);
			}

			// Index 0 of the returned list is shown as the numerator and index 1 as the
			// denominator.
			AnswerNumerator.Text = answer[0].ToString();
			// A denominator of 1 is shown as a whole number, so a result of 3 and 1 appears as "3"
			// with no line.
			if (answer[1] != 1)
			{
				AnswerDenominator.Text = answer[1].ToString();
				Line.IsVisible = true;
			}
			else
			{
				AnswerDenominator.Text = "";
				Line.IsVisible = false;
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			FirstFractionNumerator.Focus();
		}
	}
}
