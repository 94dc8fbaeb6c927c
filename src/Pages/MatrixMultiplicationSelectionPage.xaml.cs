using MathTools.MathFunctions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatrixMultiplicationSelectionPage : ContentPage
    {
        /// <summary>
        /// Stored copies of the last accepted entry texts; "" means the field is unfilled. Navigate
        /// reads only these, never the entries.
        /// </summary>
        private string firstNumber1 = "";
        private string firstNumber2 = "";
        private string secondNumber1 = "";
        private string secondNumber2 = "";

        /// <summary>
        /// On screen, FirstDemension1 × SecondDemension1 is the first matrix and FirstDemension2 ×
        /// SecondDemension2 is the second. So SecondDemension1 and FirstDemension2 are the two
        /// inner sizes, which must stay equal.
        /// </summary>
        public MatrixMultiplicationSelectionPage()
        {
            InitializeComponent();

            // update your numbers as things change
            FirstDemension1.TextChanged += UpdateFirstNumber1;
            FirstDemension2.TextChanged += UpdateFirstNumber2;
            SecondDemension1.TextChanged += UpdateSecondNumber1;
            SecondDemension2.TextChanged += UpdateSecondNumber2;

            CalculateButton.Clicked += Navigate;
        }

        /// <summary>
        /// Reverts the first entry to it's previous value if it has too many characters.
        /// If it is one of an assortment of invalid values, clears the entry.
        /// Otherwise stores the value and clears the prompt.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event that is being called.</param>
        public void UpdateFirstNumber1(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged again. The reverted text is at most one character,
            // so the re-entered call stores it and stops.
            if (FirstDemension1.Text.Length > 1)
            {
                FirstDemension1.Text = firstNumber1;
                return;
            }
            // A numeric keyboard can still type these characters, and zero is not a valid size.
            // Clearing re-enters this handler with "", which is then stored, so the field counts
            // as unfilled.
            if (FirstDemension1.Text == "-" || FirstDemension1.Text == "." || FirstDemension1.Text == "0")
            {
                FirstDemension1.Text = "";
                return;
            }
            // An empty entry also reaches this line, so deleting the digit resets the stored value
            // to "".
            firstNumber1 = FirstDemension1.Text;
            Prompt.Text = "";
        }

        /// <summary>
        /// Reverts the first entry to it's previous value if it has too many characters.
        /// If it is one of an assortment of invalid values, clears the entry.
        /// Otherwise stores the value, updates the matching entry of the second matrix
        /// and clears the prompt.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event that is being called.</param>
        public void UpdateFirstNumber2(object sender, EventArgs e)
        {
            if (FirstDemension2.Text.Length > 1)
            {
                FirstDemension2.Text = firstNumber2;
                return;
            }
            if (FirstDemension2.Text == "-" || FirstDemension2.Text == "." || FirstDemension2.Text == "0")
            {
                FirstDemension2.Text = "";
                return;
            }
            // The inner sizes are mirrored so that both always hold the same digit. Setting
            // SecondDemension1.Text runs UpdateSecondNumber1, which writes the same text back
            // here. Because the value is unchanged, the exchange ends after one round.
            firstNumber2 = FirstDemension2.Text;
            secondNumber1 = FirstDemension2.Text;
            SecondDemension1.Text = FirstDemension2.Text;
            Prompt.Text = "";
        }

        /// <summary>
        /// Reverts the second entry to it's previous value if it has too many characters.
        /// If it is one of an assortment of invalid values, clears the entry.
        /// Otherwise stores the value, updates the matching entry of the first matrix
        /// and clears the prompt.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event that is being called.</param>
        public void UpdateSecondNumber1(object sender, EventArgs e)
        {
            if (SecondDemension1.Text.Length > 1)
            {
                SecondDemension1.Text = secondNumber1;
                return;
            }
            if (SecondDemension1.Text == "-" || SecondDemension1.Text == "." || SecondDemension1.Text == "0")
            {
                SecondDemension1.Text = "";
                return;
            }
            // This mirrors UpdateFirstNumber2; either inner field may be edited first.
            secondNumber1 = SecondDemension1.Text;
            firstNumber2 = SecondDemension1.Text;
            FirstDemension2.Text = SecondDemension1.Text;
            Prompt.Text = "";
        }

        /// <summary>
        /// Reverts the second entry to it's previous value if it has too many characters.
        /// If it is one of an assortment of invalid values, clears the entry.
        /// Otherwise stores the value and clears the prompt.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event that is being called.</param>
        public void UpdateSecondNumber2(object sender, EventArgs e)
        {
            if (SecondDemension2.Text.Length > 1)
            {
                SecondDemension2.Text = secondNumber2;
                return;
            }
            if (SecondDemension2.Text == "-" || SecondDemension2.Text == "." || SecondDemension2.Text == "0")
            {
                SecondDemension2.Text = "";
                return;
            }
            secondNumber2 = SecondDemension2.Text;
            Prompt.Text = "";
        }

        /// <summary>
        /// If all fields are filled, navigates to the appropriate Multiplication page.
        /// Otherwise the prompt gives a message to fill the fields to continue.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event that is being called.</param>
        public void Navigate(object sender, EventArgs e)
        {
            // Each stored value is empty or a single digit from 1 to 9, so the conversions below
            // always get one non-zero digit.
            if (firstNumber1 != "" && firstNumber2 != "" && secondNumber1 != "" && secondNumber2 != "")
            {
                // B and C are both inner sizes and are always equal. For example, 2×3 times 3×4
                // gives A=2, B=3, C=3, N=4.
                int A = Numbers.toInt(firstNumber1);
                int B = Numbers.toInt(firstNumber2);
                int C = Numbers.toInt(secondNumber1);
                int N = Numbers.toInt(secondNumber2);
                Navigation.PushAsync(new MatrixMultiplicationPage(A, B, C, N));
            }
            else
            {
                Prompt.Text = "All four fields must be filled to continue.";
            }
        }
    }
}
