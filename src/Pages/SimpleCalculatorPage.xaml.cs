/*
 * A two-number calculator. Tapping an operator button copies its text into OperatorLabel, enlarges
 * that button and clears the answer. Calculate parses both fields as doubles and picks the
 * operation by comparing OperatorLabel's text with the operator signs. Editing either field also
 * clears the answer.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleCalculatorPage : ContentPage
    {
        public SimpleCalculatorPage()
        {
            InitializeComponent();
            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

            Add.Clicked += OperatorClicked;
            Subtract.Clicked += OperatorClicked;
            Multiply.Clicked += OperatorClicked;
            Divide.Clicked += OperatorClicked;

            CalculateButton.Clicked += CalculateButtonClicked;
            FirstNumber.TextChanged += DeleteAnswer;
            SecondNumber.TextChanged += DeleteAnswer;

            RedrawPage();
        }

        async void RedrawPage()
        {
            await Task.Delay(2000);
            Page.IsVisible = false;
            Page.IsVisible = true;
            FirstNumber.Focus();
        }

        /// <summary>
        /// The tapped operator goes into OperatorLabel, and its button grows to 68 as the
        /// selection marker, as on FractionArithmeticPage.
        /// </summary>
        void OperatorClicked(object sender, EventArgs e)
        {
            // The operation is picked later from this text alone, so each button's Text must match
            // one of the signs compared in CalculateButtonClicked.
            OperatorLabel.Text = ((Button)sender).Text;
            foreach (var button in new[] { Add, Subtract, Multiply, Divide })
                button.FontSize = button == sender ? 68 : 36;
            DeleteAnswer(this, null);
        }

        void DeleteAnswer(object sender, EventArgs e)
        {
            Answer.Text = "";
        }

        void InvalidInput()
        {
            Answer.Text = "Enter Numbers";
        }

        void CalculateButtonClicked(object sender, EventArgs e)
        {
            // Both values are read with the current culture's number format. A field holding no
            // number shows the prompt without computing anything.
            if (!double.TryParse(FirstNumber.Text, out double a) || !double.TryParse(SecondNumber.Text, out double b))
            {
                InvalidInput();
                return;
            }

            double solution;
            // The subtraction sign compared here is the minus sign U+2212, not a hyphen. Any text
            // other than the first three signs falls through to division.
            if (OperatorLabel.Text == "+")
                solution = a + b;
            else if (OperatorLabel.Text == "−")
                solution = a - b;
            else if (OperatorLabel.Text == "×")
                solution = a * b;
            else if (b == 0)
            {
                Answer.Text = "Can't Divide by 0";
                return;
            }
            else
                solution = a / b;

            // Up to seven decimals with trailing zeros dropped, as FractionToDecimalPage shows
            // its answer.
            Answer.Text = string.Format("{0:0.#######}", solution);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FirstNumber.Focus();
        }
    }
}
