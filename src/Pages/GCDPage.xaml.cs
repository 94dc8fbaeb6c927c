/*
 * A GCD page for two whole numbers. Every edit clears the shown answer and then records the
 * field's text, so a field that grows past eighteen characters falls back to its last accepted
 * text. The button reads both fields as ulongs and shows PrimesAndFactors.GCD of them, or a prompt
 * when either value is zero or is not a whole number.
 */
using MathTools.MathFunctions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GCDPage : ContentPage
    {
        string number1 = "";
        string number2 = "";

        public GCDPage()
        {
            InitializeComponent();
            myAds.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

            // DeleteAnswer is subscribed before the update handlers, so every edit clears the
            // answer first, including the edit that puts the old text back.
            GCDButton.Clicked += ButtonClicked;
            FirstNumber.TextChanged += DeleteAnswer;
            SecondNumber.TextChanged += DeleteAnswer;
            FirstNumber.TextChanged += UpdateNumber1;
            SecondNumber.TextChanged += UpdateNumber2;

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
        /// Caps each field at eighteen digits, which always fit in a ulong, by putting back the
        /// last accepted text.
        /// </summary>
        public void UpdateNumber1(object sender, EventArgs e)
        {
            // Putting number1 back raises TextChanged again. That second call sees text of
            // eighteen characters or fewer and stores it again, so it cannot loop.
            if (FirstNumber.Text.Length > 18)
                FirstNumber.Text = number1;
            else
                number1 = FirstNumber.Text;
        }

        public void UpdateNumber2(object sender, EventArgs e)
        {
            if (SecondNumber.Text.Length > 18)
                SecondNumber.Text = number2;
            else
                number2 = SecondNumber.Text;
        }

        public void DeleteAnswer(object sender, EventArgs e)
        {
            GCDAnswer.Text = string.Empty;
        }

        void InvalidInput()
        {
            GCDAnswer.Text = "Enter Positive Integers";
        }

        public void ButtonClicked(object sender, EventArgs e)
        {
            // Text such as "-5", "2.5" or a value past ulong's range gives 0 here, so it is
            // refused along with the empty field.
            ulong a = Numbers.toULong(FirstNumber.Text);
            ulong b = Numbers.toULong(SecondNumber.Text);
            // toULong gives 0 for text that is not a whole number, so 0 and text are both refused.
            if (a < 1 || b < 1)
            {
                InvalidInput();
                return;
            }
            // For 12 and 18, Euclid's algorithm steps through (12, 18), (18, 12), (12, 6) and (6,
            // 0), so 6 is shown.
            GCDAnswer.Text = PrimesAndFactors.GCD(a, b).ToString();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FirstNumber.Focus();
        }
    }
}
